/*
 * Identifies a single document for deletion by its string id.
 */
namespace DraveRel.Models
{
    public class DocumentDeleteBO
    {
        public string DocumentId { get; set; }
    }
}
