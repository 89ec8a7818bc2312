/*
 * Full-screen carousel page shown after a questionnaire is submitted. Its page indicator follows
 * the carousel position, and the right-hand button switches between a Next and a Got it action
 * through two change-notifying flags. The size-tier overrides write margins and font size into
 * named page resources. Got it removes any interview and questionnaire pages from the navigation
 * stack and then navigates back. The hardware back press is swallowed, so Got it is the way out.
 */
using System;
using System.Linq;
using Core.Base;
using DraveRel.Core;

using Xamarin.Forms;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.UI.Profile.Views.SkillAssessment;

namespace DraveRel.UI.Profile.Views.SkillAssessment
{
    public partial class QuestionnaireSubmittedStepper : BasePage
    {
        /// <summary>
        /// Bottom margins and font sizes for each size tier; the button's right margin is a fixed
        /// 30 in every tier.
        /// </summary>
        protected const double LargeCarrouselMargin = 100;
        protected const double LargeButtonMargin = 82;
        protected const double LargeButtonFontSize = 18;

        protected const double MediumCarrouselMargin = 80;
        protected const double MediumButtonMargin = 62;
        protected const double MediumButtonFontSize = 16;

        protected const double SmallCarrouselMargin = 45;
        protected const double SmallButtonMargin = 27;
        protected const double SmallButtonFontSize = 14;

        bool _gotItAction;
        bool _nextAction;

        /// <summary>
        /// Stored in the "CarrouselMargin" resource entry rather than a field, so elements that
        /// reference that resource see the value the size tier sets.
        /// </summary>
        protected Thickness CarrouselMargin
        {
            get { return GetThicknessValueFromResource("CarrouselMargin"); }
            set { SetValueToResource("CarrouselMargin", value); }
        }

        protected Thickness ButtonMargin
        {
            get { return GetThicknessValueFromResource("ButtonMargin"); }
            set { SetValueToResource("ButtonMargin", value); }
        }

        protected double ButtonFontSize
        {
            get { return GetDoubleValueFromResource("ButtonFontSize"); }
            set { SetValueToResource("ButtonFontSize", value); }
        }

        /// <summary>
        /// Raises a change notification so bindings on the page update; UpdateRigthButtonAction
        /// always sets this and NextAction to opposite values.
        /// </summary>
        public bool GotItAction
        {
            get { return _gotItAction; }
            set
            {
                _gotItAction = value;
                OnPropertyChanged("GotItAction");
            }
        }

        public bool NextAction
        {
            get { return _nextAction; }
            set
            {
                _nextAction = value;
                OnPropertyChanged("NextAction");
            }
        }

        /// <summary>
        /// Only the bottom margins and the font size differ between tiers: for example, the small
        /// tier gives the carousel a bottom margin of 45 and the button (0, 0, 30, 27) at size 14.
        /// </summary>
        protected override void SetSmallSizes()
        {
            CarrouselMargin = new Thickness(0, 0, 0, SmallCarrouselMargin);
            ButtonMargin = new Thickness(0, 0, 30, SmallButtonMargin);
            ButtonFontSize = SmallButtonFontSize;
        }

        protected override void SetMediumSizes()
        {
            CarrouselMargin = new Thickness(0, 0, 0, MediumCarrouselMargin);
            ButtonMargin = new Thickness(0, 0, 30, MediumButtonMargin);
            ButtonFontSize = MediumButtonFontSize;
        }

        protected override void SetLargeSizes()
        {
            CarrouselMargin = new Thickness(0, 0, 0, LargeCarrouselMargin);
            ButtonMargin = new Thickness(0, 0, 30, LargeButtonMargin);
            ButtonFontSize = LargeButtonFontSize;
        }

        public QuestionnaireSubmittedStepper()
        {
            InitializeComponent();
            GotItAction = false;
            // NextAction keeps its default false here until OnAppearing or a position change sets
            // it.
            NavigationPage.SetHasNavigationBar(this, false);
            // Must follow InitializeComponent, which creates both controls; sharing the items
            // source keeps the indicator's dot count equal to the carousel's page count.
            CarousalIndicator.ItemsSource = QuestionnaireSubmittedPageCarousel.ItemsSource;
            QuestionnaireSubmittedPageCarousel.PositionSelected += (sender, e) =>
            {
                UpdateIndicatorPosition(sender, e);
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Sets the button state for the page already showing, without waiting for a selection
            // event.
            UpdateRigthButtonAction(QuestionnaireSubmittedPageCarousel.Position);
        }

        private void UpdateIndicatorPosition(object sender, SelectedPositionChangedEventArgs e)
        {
            // Runs on the main thread because it sets control properties; the button state is then
            // read from the indicator position just assigned.
            Device.BeginInvokeOnMainThread(() =>
            {
                CarousalIndicator.Position = (int)e.SelectedPosition;
                UpdateRigthButtonAction(CarousalIndicator.Position);
            });
        }

        /// <summary>
        /// Returning true consumes the hardware back press, so the page cannot be left this way.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        private void NextTutorialMove(Object sender, EventArgs e)
        {
            try
            {
                // Advances one page; from position 0 it moves to 1, where UpdateRigthButtonAction
                // switches the button to Got it.
                if (QuestionnaireSubmittedPageCarousel.Position <= 2)
                {
                    SetCarouselPosition(QuestionnaireSubmittedPageCarousel.Position + 1);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("NextTutorialMove", ex, Utilities.AppLogLevel.Information, Utilities.ErrorInducedIn.Xamarin);
            }
        }

        async private void TutorialGotIt(Object sender, EventArgs e)
        {
            try
            {

                // Iterates a ToList snapshot because RemovePage changes the live stack during the
                // loop; the pages are removed before the back navigation runs.
                foreach (var item in Navigation.NavigationStack.ToList())
                    if (item.GetType() == typeof(AutonomousInterviewPage)
                        || item.GetType() == typeof(UI.JobOffers.Views.ScheduleInterviewPage)
                        || item.GetType() == typeof(QuestionnaireFlow))
                        Navigation.RemovePage(item);
                await NavigateBackToPreviousPage();

            }
            catch (Exception ex)
            {
                Logger.Log("QuestionnaireSubmittedStepper screen - Handle got it clicked", ex, Utilities.AppLogLevel.Information, Utilities.ErrorInducedIn.Xamarin);
            }
        }

        private void UpdateRigthButtonAction(int position)
        {
            // Only position 1 shows Got it; every other position, including 0, shows Next.
            if (position == 1)
            {
                GotItAction = true;
                NextAction = false;
            }
            else
            {
                NextAction = true;
                GotItAction = false;
            }
        }

        private void SetCarouselPosition(int position)
        {
            QuestionnaireSubmittedPageCarousel.Position = position;
        }
    }
}
