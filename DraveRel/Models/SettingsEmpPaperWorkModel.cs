/*
 * Describes one paperwork document in settings by name, URL and id, with a flag marking it
 * protected.
 */
namespace DraveRel.Models
{
    public class SettingsEmpPaperWorkModel
    {
        public string DocumentName { get; set; }

        public string DocumentUrl { get; set; }

        public string DocumentId { get; set; }

        public bool IsProtected { get; set; }
    }
}
