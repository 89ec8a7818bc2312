/*
 * Shows a check-out page about a location mismatch, with the title and description chosen by the
 * reason passed in.
 */
using DraveRel.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckOutLocationMismatchPage : ContentPage
    {
        public CheckOutLocationMismatchPage(LocationMismatchReasonEnum mismatchReason)
        {
            InitializeComponent();

            // Only DeniedPermissions replaces both texts; any other reason keeps whatever
            // InitializeComponent loaded.
            if (mismatchReason == LocationMismatchReasonEnum.DeniedPermissions)
            {
                LocationMismatchReasonTitle.Text = "Location permissions were denied";

                LocationMismatchReasonDescription.Text = "Please allow location permissions in settings to avoid this survey in the future\n\n" +
                                                         "In order to avoid pay issues, complete the fields " +
                                                         "below and submit for review";
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the back button cannot leave this
            // page.
            return true;
        }
    }
}
