using DraveRel.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    /// <summary>
    /// Job tracker survey for a check-in away from the job site or without location permission;
    /// the caller sets the job tracker view model as its binding context.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckInLocationMismatchPage : ContentPage
    {
        public CheckInLocationMismatchPage(LocationMismatchReasonEnum mismatchReason)
        {
            InitializeComponent();

            if (mismatchReason == LocationMismatchReasonEnum.DeniedPermissions)
            {
                LocationMismatchReasonTitle.Text = "Location permissions were denied";
                LocationMismatchReasonDescription.Text = "Please allow location permissions in settings to avoid this survey in the future\n\n" +
                                                         "In order to avoid pay issues, complete the fields below and submit for review";
            }
        }

        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
