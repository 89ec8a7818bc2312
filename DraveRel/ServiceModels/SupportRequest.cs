using DraveRel.Utilities;

namespace DraveRel.ServiceModels
{
    /// <summary>
    /// The FAQ section id and the resolution state are sent together.
    /// </summary>
    public class SupportRequest
    {
        /// <summary>
        /// Id of selected card view object
        /// </summary>
        public int faqSectionId { get; set; }
        public SupportStatus isResolved { get; set; }
    }
}
