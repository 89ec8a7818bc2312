/*
 * Shows a processing screen in the background check tutorial. The screen's action button label
 * depends on the workflow step passed to the constructor. Its help tap opens a candidate web page
 * outside the app.
 */
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views.BackgroundCheckTutorial
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProcessingView : BackgroundCheckTutorialView
    {
        private const string CandidateUrl = "https://candidate.checkr.com/";
        private string _actionButtonText;

        public ProcessingView(WorkFlowStepType i9WorkFlowStepType)
        {
            InitializeComponent();
            // Binding to itself lets the XAML bind to this view's properties, including
            // ActionButtonText.
            BindingContext = this;
            SetDefaultFonts();
            // This runs after BindingContext is set, so the label change notifies the bound
            // button.
            SetButtonText(i9WorkFlowStepType);
        }

        private void SetButtonText(WorkFlowStepType i9WorkFlowStepType)
        {
            // For example, MeetFriend selects the meet-your-friend string, and any step other than
            // the two listed falls back to the got-it string.
            switch (i9WorkFlowStepType)
            {
                case WorkFlowStepType.BackgroundCheckProcessing:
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

        public string ActionButtonText
        {
            get { return _actionButtonText; }
            set
            {
                // Setting an equal value returns early and raises no change notification.
                if (_actionButtonText == value)
                    return;

                _actionButtonText = value;
                OnPropertyChanged(nameof(ActionButtonText));
            }
        }

        private async void Help_Tapped(object sender, EventArgs e)
        {
            // External mode opens the page in the device's browser instead of inside the app.
            await Browser.OpenAsync(CandidateUrl, BrowserLaunchMode.External);
        }
    }
}
