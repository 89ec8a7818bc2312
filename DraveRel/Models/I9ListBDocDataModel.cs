/*
 * Holds List B form flags for no expiration and extra, an extra tooltip and issuing authorities, a
 * list that starts null until it is assigned.
 */
using System.Collections.Generic;
using DraveRel.Models.Response;

namespace DraveRel.Models
{
    public class I9ListBDocDataModel
    {
        public bool ListBNoExpirationDate { get; set; }

        public bool ListBExtra { get; set; }

        public string ListBExtraTooltip { get; set; }

        public IList<I9GenericDocValidationResponse> ListBIssuingAuthorities { get; set; }
    }
}
