/*
 * Maps a LinkedIn email reply: an array of Item elements, each with a handle string, a primary
 * flag, a type and a handlex SubItem that holds the email address, plus two single-character
 * string constants.
 */
namespace DraveRel.ServiceModels
{
    public class LinkedinEmailResponse
    {
        public const string ReplaceOldChar = "~";
        public const string ReplaceNewChar = "x";

        public Item[] elements { get; set; }
    }
    public class Item
    {
        public string handle { get; set; }
        public bool primary { get; set; }
        public string type { get; set; }
        public SubItem handlex { get; set; }
    }

    public class SubItem
    {
        public string emailAddress { get; set; }
    }
}
