/*
 * Shows a background-check processing screen whose action button label depends on the workflow
 * step type it is built with, and opens a candidate help page in the system browser when help is
 * tapped. The view binds to itself, so XAML reads ActionButtonText and gets change notifications
 * from its setter.
 */
using System.Runtime.CompilerServices;
using DraveRel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views.BackgroundCheckTutorial
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProccesingView : BackgroundCheckTutorialView
    {
        private const string CandidateUrl = "https://candidate.checkr.com/";
        private string _actionButtonText;

        public ProccesingView(WorkFlowStepType i9WorkFlowStepType)
        {
            InitializeComponent();
            // Self-binding comes before SetButtonText, so the label assignment raises a change the
            // bound XAML already listens to.
            BindingContext = this;
            SetDefaultFonts();
            SetButtonText(i9WorkFlowStepType);
        }

        private void SetButtonText(WorkFlowStepType i9WorkFlowStepType)
        {
            // Only the I9 splash and MeetFriend steps get their own labels; every other step type
            // uses the generic acknowledgement text.
            switch (i9WorkFlowStepType)
            {
                case WorkFlowStepType.BackgroundCheckProcessingI9TopSplash:
                    ActionButtonText = Localize.GetString("res_cand_background_check_processing_complete_i9");
                    break;
                case WorkFlowStepType.MeetFriend:
                    ActionButtonText = Localize.GetString("res_cand_background_check_processing_meet_your_friend");
                    break;
                default:
                    ActionButtonText = Localize.GetString("res_cand_background_check_processing_got_it");
                    break;
            }
        }

        public string ActionButtonText {
            get => _actionButtonText;
            set
            {
                // Skipping equal values avoids raising redundant change events.
                if (_actionButtonText == value)
                    return;

                _actionButtonText = value;
                // With no argument, the caller's member name, ActionButtonText, is reported.
                OnPropertyChanged();
            }
        }

        private async void Help_Tapped(object sender, System.EventArgs e)
        {
            await Browser.OpenAsync(CandidateUrl, BrowserLaunchMode.SystemPreferred);
        }
    }
}
