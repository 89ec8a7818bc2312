/*
 * One consent document: id, URL, type, mandatory flag, language id and a user type string.
 */
namespace DraveRel.Candidate.Models
{
	public class ConsentDocuments
	{
        public int documentId { get; set; }
        public string documentUrl { get; set; }
        public string documentType { get; set; }
        public bool isMandatory { get; set; }
        public int languageId { get; set; }
        public string userType { get; set; }
    }
}
