/*
 * Describes one document validation rule: a code, display text, a regex pattern for the value and
 * the error message that goes with it.
 */
namespace DraveRel.Models.Response
{
    public class I9GenericDocValidationResponse
    {
        public string Code { get; set; }
        public string Text { get; set; }
        public string RegexFormat { get; set; }
        public string ErrorMessage { get; set; }
        
    }
}
