/*
 * Shows the screen that follows a submitted skill questionnaire and sizes its text and top spacing
 * to one of three preset sets. The size-set overrides write font sizes and a top margin through
 * the base page's resource helpers, under keys equal to the property names. One tap pushes the job
 * matches page. The other removes the interview and questionnaire start pages from the stack and
 * goes back, raising a busy flag for the duration. Errors on that return path are logged and not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.Core;
using Core.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;

namespace DraveRel.UI.Profile.Views.SkillAssessment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionnaireSubmitted : BasePage
    {

        /// <summary>
        /// Each size set pairs four font sizes with a top margin: large uses 28/24/18/16 and 105,
        /// medium 24/20/16/14 and 75, small 22/18/16/14 and 70.
        /// </summary>
        protected const double LargeExtraBigFont = 28;
        protected const double LargeBigFont = 24;
        protected const double LargeMediumFont = 18;
        protected const double LargeSmallFont = 16;

        protected const double LargeTopContentMargin = 105;


        protected const double MediumExtraBigFont = 24;
        protected const double MediumBigFont = 20;
        protected const double MediumMediumFont = 16;
        protected const double MediumSmallFont = 14;


        protected const double MediumTopContentMargin = 75;

        protected const double SmallExtraBigFont = 22;
        protected const double SmallBigFont = 18;
        protected const double SmallMediumFont = 16;
        protected const double SmallSmallFont = 14;

        protected const double SmallTopContentMargin = 70;

        private double CurrentHeight;

        /// <summary>
        /// The getter and setter go through the base page's resource store under the key
        /// "ExtraBigFont", so the value lives there and not in a field; the other sizing properties
        /// follow the same pattern.
        /// </summary>
        protected double ExtraBigFont
        {
            set => SetValueToResource(nameof(ExtraBigFont), value);
            get => GetDoubleValueFromResource(nameof(ExtraBigFont));
        }


        protected double BigFont
        {
            set => SetValueToResource(nameof(BigFont), value);
            get => GetDoubleValueFromResource(nameof(BigFont));
        }
        protected double MediumFont
        {
            set => SetValueToResource(nameof(MediumFont), value);
            get => GetDoubleValueFromResource(nameof(MediumFont));
        }
        protected double SmallFont
        {
            set => SetValueToResource(nameof(SmallFont), value);
            get => GetDoubleValueFromResource(nameof(SmallFont));
        }

        protected Thickness ContentMargin
        {
            set => SetValueToResource(nameof(ContentMargin), value);
            get => GetThicknessValueFromResource(nameof(ContentMargin));
        }

        public QuestionnaireSubmitted()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// For example, the small set gives BigFont 18 and a Thickness of (0, 70, 0, 0), so only
        /// the top edge gets a margin.
        /// </summary>
        protected override void SetSmallSizes()
        {
            BigFont = SmallBigFont;
            MediumFont = SmallMediumFont;
            SmallFont = SmallSmallFont;
            ExtraBigFont = SmallExtraBigFont;

            ContentMargin = new Thickness(0, SmallTopContentMargin, 0, 0);
        }


        protected override void SetMediumSizes()
        {
            BigFont = MediumBigFont;
            MediumFont = MediumMediumFont;
            SmallFont = MediumSmallFont;
            ExtraBigFont = MediumExtraBigFont;

            ContentMargin = new Thickness(0, MediumTopContentMargin, 0, 0);
        }

        protected override void SetLargeSizes()
        {
            BigFont = LargeBigFont;
            MediumFont = LargeMediumFont;
            SmallFont = LargeSmallFont;
            ExtraBigFont = LargeExtraBigFont;

            ContentMargin = new Thickness(0, LargeTopContentMargin, 0, 0);
        }

        /// <summary>
        /// Each tap pushes a newly built JobMatches page on top of this one.
        /// </summary>
        async void TapGestureRecognizer_GotoJobMatches(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Candidate.UI.JobOffers.Views.JobMatches());
        }

        /// <summary>
        /// Uses the same removal and back path as GotItClicked.
        /// </summary>
        async void GoBack(object sender, EventArgs e)
        {
            await GotItClicked();
        }

        bool showBusyIndicator;
        /// <summary>
        /// PropertyChanged is raised only when the value actually changes, so setting the same
        /// value twice notifies once.
        /// </summary>
        public bool ShowBusyIndicator
        {
            get => showBusyIndicator;
            set
            {
                if (showBusyIndicator != value)
                {
                    showBusyIndicator = value;
                    OnPropertyChanged(nameof(ShowBusyIndicator));
                }
            }
        }

        async Task GotItClicked()
        {
            try
            {
                ShowBusyIndicator = true;

                // The page types are removed before navigating back, so the back step that follows
                // does not return to the interview or questionnaire start pages.
                var pages = new List<Type>();
                pages.Add(typeof(AutonomousInterviewPage));
                pages.Add(typeof(QuestionnaireStart));
                RemovePagesFromStack(pages);
                await NavigateBackToPreviousPage();

                ShowBusyIndicator = false;
            }
            catch (Exception ex)
            {
                // The exception is logged at error level and swallowed, so GoBack completes
                // normally even when navigation fails.
                Logger.Log("QuestionnaireSubmitted - Go to CompliancePage", ex, Utilities.AppLogLevel.Error, Utilities.ErrorInducedIn.User);
            }
        }
    }
}
