/*
 * Request body reporting viewed offers, each entry pairing an offerId with the DateTimeOffset at
 * which it was viewed.
 */
using System;
using System.Collections.Generic;
namespace DraveRel.ServiceModels
{
    public class CandidateViewedOffersRequest
    {
        public List<ViewedOffers> viewedOffers { get; set; }
        public class ViewedOffers
        {
            public int offerId { get; set; }
            public DateTimeOffset viewedDate { get; set; }
        }
    }
}
