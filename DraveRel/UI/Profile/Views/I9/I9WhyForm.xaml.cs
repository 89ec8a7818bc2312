/*
 * Page without a navigation bar whose description-label tap handler pushes a support page onto the
 * navigation stack.
 */
using System;
using CandidateProfile = DraveRel.UI.Profile;
using DraveRel.Utilities;
using Syncfusion.SfRating.XForms;
using Xamarin.Forms;
using DraveRel.UI.CandidateSettings.Views;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9WhyForm : BaseI9Tutorial
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public I9WhyForm()
        {
            InitializeComponent();

            //  remove navigation bar
            NavigationPage.SetHasNavigationBar(this, false);
        }

        void TapGestureRecognizer_DescriptionLabelTapped(System.Object sender, System.EventArgs e)
        {
            // The push is queued on the UI thread, so the handler returns before navigation
            // finishes.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // The arguments pass this page's name and a topic title.
                await Navigation.PushAsync(new SupportPage(false, "I9WhyForm", "W-2 Employment, I-9"));
            });
        }
    }
}
