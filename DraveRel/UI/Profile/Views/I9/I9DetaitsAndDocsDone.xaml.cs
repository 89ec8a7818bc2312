/*
 * Shows the page for a finished I-9 details-and-documents step, carrying the workflow step type it
 * was created with. One tap link opens the I-9 details form again with that same step type, and
 * another pushes a support page. Going back first removes any I-9 tutorial, I-9 verification or
 * background-check pages from the navigation stack, so returning skips them. The sizing overrides
 * write one of three font-and-margin sets into shared resources, which the font and margin
 * properties read and write by key.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.UI.JobOffers.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9DetaitsAndDocsDone : BasePage
	{
        /// <summary>
        /// Large set: fonts 28/24/18/16 from extra-big down to small, with a 116-unit top margin.
        /// </summary>
        protected const double LargeExtraBigFont = 28;
        protected const double LargeBigFont = 24;
        protected const double LargeMediumFont = 18;
        protected const double LargeSmallFont = 16;
        protected const double LargeTopContentMargin = 116;

        protected const double MediumExtraBigFont = 24;
        protected const double MediumBigFont = 20;
        protected const double MediumMediumFont = 15;
        protected const double MediumSmallFont = 14;
        protected const double MediumTopContentMargin = 85;

        protected const double SmallExtraBigFont = 22;
        protected const double SmallBigFont = 18;
        protected const double SmallMediumFont = 14;
        protected const double SmallSmallFont = 14;
        protected const double SmallTopContentMargin = 80;

        /// <summary>
        /// Not read or written anywhere in this page.
        /// </summary>
        private double CurrentHeight;

        /// <summary>
        /// Each size property reads and writes a resource under the key it names, not a backing
        /// field.
        /// </summary>
        protected double ExtraBigFont { get => GetDoubleValueFromResource("ExtraBigFont"); set => SetValueToResource("ExtraBigFont", value); }
        protected double BigFont { get => GetDoubleValueFromResource("BigFont"); set => SetValueToResource("BigFont", value); }
        protected double MediumFont { get => GetDoubleValueFromResource("MediumFont"); set => SetValueToResource("MediumFont", value); }
        protected double SmallFont { get => GetDoubleValueFromResource("SmallFont"); set => SetValueToResource("SmallFont", value); }
        protected Thickness ContentMargin { get => GetThicknessValueFromResource("ContentMargin"); set => SetValueToResource("ContentMargin", value); }

        public I9DetaitsAndDocsDone (WorkFlowStepType workFlowStepType)
		{
			InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            // Kept so that the details page opened from the change link receives the same step
            // type.
            WorkFlowStepType = workFlowStepType;
		}

        public WorkFlowStepType WorkFlowStepType { get; set; }

        async void TapGestureRecognizer_NeedChangeLabelTapped(object sender, System.EventArgs e)
        {
            await NavigateToNextPage(new i9FormDetails(true, WorkFlowStepType));
        }

        async void TapGestureRecognizer_HereLabelTapped(object sender, System.EventArgs e)
        {
            // Pushed straight onto the navigation stack, not through NavigateToNextPage.
            await Navigation.PushAsync(new SupportPage(false, "I9WhyForm", "W-2 Employment, I-9"));
        }

        async void GoBack(System.Object sender, System.EventArgs e)
        {
            await NavigateToPreviousPage();
        }

        async Task NavigateToPreviousPage()
        {
            var pages = new List<Page>();

            // Matches are collected first and removed afterwards, so the stack is not changed
            // while it is being enumerated.
            foreach (Page page in Navigation.NavigationStack)
            {
                if(page is I9TutorialStepper || page is I9VerificationForm || page is BackgroundCheckPage)
                {
                    pages.Add(page);
                }
            }

            foreach (var page in pages)
            {
                Navigation.RemovePage(page);
            }

            // Runs only after the matching pages are gone, so it cannot land on one of them.
            await NavigateBackToPreviousPage();
        }

        protected override void SetSmallSizes()
        {
            BigFont = SmallBigFont;
            MediumFont = SmallMediumFont;
            SmallFont = SmallSmallFont;
            ExtraBigFont = SmallExtraBigFont;
            // Only the top edge gets a margin; the left, right and bottom stay at 0.
            ContentMargin = new Thickness(0, SmallTopContentMargin, 0, 0);
        }

        protected override void SetMediumSizes()
        {
            BigFont = MediumBigFont;
            MediumFont = MediumMediumFont;
            // SmallSmallFont and MediumSmallFont are both 14, so the medium layout gets the same
            // small font either way.
            SmallFont = SmallSmallFont;
            ExtraBigFont = MediumExtraBigFont;
            ContentMargin = new Thickness(0, MediumTopContentMargin, 0, 0);
        }

        protected override void SetLargeSizes()
        {
            BigFont = LargeBigFont;
            MediumFont = LargeMediumFont;
            SmallFont = LargeSmallFont;
            ExtraBigFont = LargeExtraBigFont;
            // For example, the large layout gives a top margin of 116, against 85 for medium and
            // 80 for small.
            ContentMargin = new Thickness(0, LargeTopContentMargin, 0, 0);
        }
    }
}
