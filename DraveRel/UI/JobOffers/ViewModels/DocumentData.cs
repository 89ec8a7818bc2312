/*
 * Plain data holder for a document's id, name and info, with no change notification.
 */
namespace DraveRel.UI.JobOffers.ViewModels
{
    public class DocumentData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Info { get; set; }
    }
}
