/*
 * Collects List A form data: a no-expiration flag, placeholders and expiration texts for a first
 * and a second document, title lists for the second and third documents, and issuing authority
 * lists for all three.
 */
using System.Collections.Generic;
using DraveRel.Models.Response;

namespace DraveRel.Models
{
    public class I9ListADocDataModel
    {
        public bool ListANoExpirationDate { get; set; }

        public string ListADocumentNumberPlaceholder { get; set; }

        public string ListADocumentNumberPlaceholder2 { get; set; }

        public string ListAExpirationDate { get; set; }

        public string ListAExpirationDate2 { get; set; }

        public IList<I9ListADoc2Or3TitleModel> ListADocumentTitles2 { get; set; }

        public List<I9ListADoc2Or3TitleModel> ListADocumentTitles3 { get; set; }

        /// <summary>
        /// All three issuing authority lists start empty, while both title lists start null until
        /// they are assigned.
        /// </summary>
        public List<I9GenericDocValidationResponse> ListAIssuingAuthorities { get; set; } =
            new List<I9GenericDocValidationResponse>();

        public List<I9GenericDocValidationResponse> ListAIssuingAuthorities2 { get; set; } =
            new List<I9GenericDocValidationResponse>();

        public List<I9GenericDocValidationResponse> ListAIssuingAuthorities3 { get; set; } =
            new List<I9GenericDocValidationResponse>();
    }
}
