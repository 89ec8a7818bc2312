/*
 * A single string key and value pair for a user consent attribute.
 */
namespace DraveRel.Models
{
    public class UserConsentAttributeBO
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
