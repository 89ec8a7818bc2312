/*
 * Holds a message and module name plus one ModuleAttributes entry giving an id, type and value,
 * all as strings.
 */
namespace DraveRel.Candidate.Models
{
    public class EmailDetails
    {
        public ModuleAttributes moduleAttributes { get; set; }
        public string message { get; set; }
        public string modulename { get; set; }
    }

    public class ModuleAttributes
    {
        public string Id { get; set; }

        public string Type { get; set; }

        public string Value { get; set; }
    }
}
