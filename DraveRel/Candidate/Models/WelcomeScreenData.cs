/*
 * Holds a welcome message's description, id and image name.
 */
namespace DraveRel.Candidate.Models
{
    public class WelcomeScreenData
    {
        public string MessageDescription { get; set; }

        public string MessageID { get; set; }

        public string ImageName { get; set; }
    }
}
