/*
 * Code-behind for a questionnaire page that scales its text and top margin to the screen-size tier
 * chosen by the base page, and opens the interview scheduler. Sizes are written into named
 * resource entries, so markup bound to those keys picks them up. The schedule handler loads
 * holidays for the coming three months before navigating, with a busy flag on while it runs.
 */
using System;
using System.Linq.Expressions;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.UI.JobOffers.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.SkillAssessment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionnaireFlow : BasePage
    {
        #region Font Size protected variables   
        /// <summary>
        /// Per-tier values for Large, Medium and Small; each SetXSizes override copies one tier
        /// into the resource-backed properties below.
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

        /// <summary>
        /// Each size property reads and writes the resource entry under its own key rather than a
        /// field, so a change reaches every element bound to that key.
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
        private double CurrentHeight;

        public QuestionnaireFlow()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void SetSmallSizes()
        {
            BigFont = SmallBigFont;
            MediumFont = SmallMediumFont;
            SmallFont = SmallSmallFont;
            ExtraBigFont = SmallExtraBigFont;
            // Only the top inset varies by tier; left, right and bottom stay zero.
            ContentMargin = new Thickness(0, SmallTopContentMargin, 0, 0);
        }

        protected override void SetMediumSizes()
        {
            BigFont = MediumBigFont;
            MediumFont = MediumMediumFont;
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
            ContentMargin = new Thickness(0, LargeTopContentMargin, 0, 0);
        }
        private bool showBusyIndicator;
        public bool ShowBusyIndicator
        {
            get => showBusyIndicator;
            set
            {
                // Raises a change notification only on a real change, so setting the same value
                // twice does not re-notify bindings.
                if (showBusyIndicator != value)
                {
                    showBusyIndicator = value;
                    OnPropertyChanged();
                } 
            }
        }
        /// <summary>
        /// An async void event handler, so every exception is caught here; otherwise it would
        /// escape to the UI thread.
        /// </summary>
        private async void Handle_ScheduleClicked(object sender, EventArgs e)
        {
            try
            {
                 ShowBusyIndicator = true;
                // The range starts tomorrow and keeps the current time of day. The end is three
                // months later minus one day: a start on the 11th gives an end on the 10th three
                // months on.
                var startDate = new DateTimeOffset (DateTime.Now.AddDays(1));
                var endDate = new DateTimeOffset (startDate.DateTime.AddMonths(3).AddDays(-1));
                // Holidays must finish loading before navigation; if loading throws, the
                // scheduling page is never opened.
                await ProfileService.Instance().LoadHolidays(startDate, endDate);
                await NavigateToNextPage(new ScheduleInterviewPage());
                ShowBusyIndicator = false;
            }
            catch (Exception ex)
            {
                Logger.Log("QuestionnaireFlow - Handle schedule clicked", ex);
                // Clears the busy flag on failure as well, so the indicator does not stay visible.
                ShowBusyIndicator = false;
            }

        
        }
    }
}
