/*
 * Holds List C form flags for no expiration and extra, an extra tooltip, and issuing authorities
 * in a list that starts empty rather than null.
 */
using System.Collections.Generic;
using DraveRel.Models.Response;

namespace DraveRel.Models
{
    public class I9ListCDocDataModel
    {
        public bool ListCNoExpirationDate { get; set; }

        public bool ListCExtra { get; set; }

        public string ListCExtraTooltip { get; set; }

        public IList<I9GenericDocValidationResponse> ListCIssuingAuthorities { get; set; } =
            new List<I9GenericDocValidationResponse>();
    }
}
