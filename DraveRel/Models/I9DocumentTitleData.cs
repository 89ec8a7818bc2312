/*
 * Shared title fields for a document: a code, display text, a regex format string and an error
 * message.
 */
namespace DraveRel.Models
{
    public class I9DocumentTitleData
    {
        public string Code { get; set; }

        public string Text { get; set; }

        public string RegexFormat { get; set; }

        public string ErrorMessage { get; set; }
    }
}
