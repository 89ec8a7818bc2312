/*
 * Pairs a deep-link URL string with free-text additional notes.
 */
namespace DraveRel.Models
{
    public class AssigmentDetails
    {
        public string DeepLinkURL { get; set; }

        public string AdditionalNotes { get; set; }
    }
}
