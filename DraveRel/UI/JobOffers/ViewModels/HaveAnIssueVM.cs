/*
 * Issue view model that runs its configuration-based UI setup once, at construction.
 */
using Core.Base;

namespace DraveRel.UI.JobOffers.ViewModels
{
    public class HaveAnIssueVM : BaseViewModel
    {
        public HaveAnIssueVM()
        {
            SetUIBasedOnConfig();
        }
    }
}
