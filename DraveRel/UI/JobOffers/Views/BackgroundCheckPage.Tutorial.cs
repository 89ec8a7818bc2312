using DraveRel.Utilities;

namespace DraveRel.UI.JobOffers.Views
{
    public partial class BackgroundCheckPage
    {
        /// <summary>
        /// True for the background check statuses the page shows a tutorial view for; any other
        /// status goes straight to the consent form.
        /// </summary>
        public static bool TutorialAvailable(BackgroundCheckStatus backgroundCheckStatus)
        {
            switch (backgroundCheckStatus)
            {
                case BackgroundCheckStatus.NotStarted:
                case BackgroundCheckStatus.ClientPendingReview:
                case BackgroundCheckStatus.EvvatraPendingReview:
                case BackgroundCheckStatus.ClientPendingReviewSection2:
                case BackgroundCheckStatus.EvvatraPendingSubmit:
                case BackgroundCheckStatus.ClientPendingSubmit:
                case BackgroundCheckStatus.Inactive:
                    return true;
                default:
                    return false;
            }
        }
    }
}
