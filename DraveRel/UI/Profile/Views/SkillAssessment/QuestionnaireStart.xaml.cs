/*
 * A Xamarin.Forms page that opens a skill-assessment questionnaire for the tag and step ids given
 * to its constructor. The start handler loads the interview questionnaire and the submitted
 * questions through ProfileService, then pushes an AutonomousInterviewPage with the same two ids.
 * The back handler first drops every QuestionnaireSubmittedStepper page from the navigation stack,
 * then navigates back. Overrides of the base page's small, medium and large size hooks write font
 * sizes and a top content margin into page resources.
 */
using DraveRel.Core;
using System;
using DraveRel.Candidate.Business;
using System.Collections.Generic;
using DraveRel.Candidate.UI.JobOffers.Views;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.Views.SkillAssessment
{
    public partial class QuestionnaireStart : global::Core.Base.BasePage
    {
        /// <summary>
        /// Set only by the constructor and used only to build the next page; no checks are made
        /// here for null or empty values.
        /// </summary>
        string TagId { get; set; }
        string StepId { get; set; }
        public QuestionnaireStart(string tagId, string stepId)
        {
            InitializeComponent();
            // The navigation bar is hidden, so leaving the page goes through GoBack.
            NavigationPage.SetHasNavigationBar(this, false);
            TagId = tagId;
            StepId = stepId;
        }

        private async void GoBack(object sender, EventArgs e)
        {
            await NavigateToPreviousPage();
        }

        private async System.Threading.Tasks.Task NavigateToPreviousPage()
        {
            // Matching pages go into a separate list first so the navigation stack is not changed
            // while it is being enumerated.
            var pagesToRemove = new List<Xamarin.Forms.Page>();
            foreach (var page in Navigation.NavigationStack)
            {
                // The `as` check also matches subclasses of QuestionnaireSubmittedStepper, and it
                // matches each instance when there are several.
                if (page as QuestionnaireSubmittedStepper != null)
                    pagesToRemove.Add(page);
            }
            foreach (var page in pagesToRemove)
            {
                Navigation.RemovePage(page);
            }

            // The stepper pages are already gone by this point, so the back navigation cannot land
            // on one of them.
            await NavigateBackToPreviousPage();
        }

        #region Text Styling

        #region Constants

        /// <summary>
        /// Each size bucket has its own set of values. For example, the small set uses 14 for both
        /// the medium and the small font, and 80 for the top margin.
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
        #endregion

        #region Styling Properties
        /// <summary>
        /// Each of these properties reads and writes a page resource under the key that matches its
        /// name, so its value is stored in the resources and not in a field.
        /// </summary>
        protected double ExtraBigFont
        {
            get => GetDoubleValueFromResource("ExtraBigFont");
            set => SetValueToResource("ExtraBigFont", value);
        }
        protected double BigFont
        {
            get => GetDoubleValueFromResource("BigFont");
            set => SetValueToResource("BigFont", value);
        }
        protected double MediumFont
        {
            get => GetDoubleValueFromResource("MediumFont");
            set => SetValueToResource("MediumFont", value);
        }
        protected double SmallFont
        {
            get => GetDoubleValueFromResource("SmallFont");
            set => SetValueToResource("SmallFont", value);
        }
        protected Thickness ContentMargin
        {
            get => GetThicknessValueFromResource("ContentMargin");
            set => SetValueToResource("ContentMargin", value);
        }
        #endregion

        protected override void SetSmallSizes()
        {
            BigFont = SmallBigFont;
            MediumFont = SmallMediumFont;
            SmallFont = SmallSmallFont;
            ExtraBigFont = SmallExtraBigFont;
            // Only the top edge gets a margin. Thickness(0, 80, 0, 0) pushes the content 80 units
            // down, and the sides and bottom stay at 0.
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
        #endregion

        #region Bindings
        bool showBusyIndicator = false;
        public bool ShowBusyIndicator
        {
            get => showBusyIndicator;
            set
            {
                // PropertyChanged is raised only when the value really changes. Setting the same
                // value again does nothing.
                if (showBusyIndicator != value)
                {
                    showBusyIndicator = value;
                    OnPropertyChanged("ShowBusyIndicator");
                }
            }
        }
        #endregion
        double CurrentHeight { get; set; }
        private async void Handle_StartClicked(object sender, EventArgs e)
        {
            try
            {
                // The indicator is set before any await, so it stays visible through both loads
                // and the page push.
                ShowBusyIndicator = true;
                await ProfileService.Instance().GetInterviewQuestionnaire();
                await ProfileService.Instance().GetAllSubmittedQuestionsFromCache();
                // This is reached only after both loads finish. If either load throws, navigation
                // is skipped and control goes to the catch block.
                await NavigateToNextPage(new AutonomousInterviewPage(TagId, StepId));
                ShowBusyIndicator = false;
            }
            catch (Exception exc)
            {
                // The exception is logged and not rethrown, because an async void handler has no
                // caller that could observe it.
                ShowBusyIndicator = false;
                Logger.Log("QuestionnaireStart - Handle schedule clicked", exc);
            }
        }
    }
}
