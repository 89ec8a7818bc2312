/*
 * Describes one identity document: its list type number, title, id and number, the issuing
 * authority's name and id, and an expiration date stored as text.
 */
namespace DraveRel.Models
{
    public class I9DocumentDetailsBO
    {
        public int ListType { get; set; }

        public string DocumentTitle { get; set; }

        public string DocumentId { get; set; }

        public string DocumentNumber { get; set; }

        public string IssuingAuthorityName { get; set; }

        public int IssuingAuthorityId { get; set; }

        public string ExpirationDate { get; set; }
    }
}
