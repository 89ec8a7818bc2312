/*
 * Shows a carousel of tutorial steps once a questionnaire is done, with a dot indicator and one
 * right-hand button that acts as Next or Got it. The constructor builds a QuestionnaireAllSetVM
 * from the scheduled date and copies its interview date and phone labels into the first carousel
 * view. Each carousel position change moves the indicator and re-picks which button flag is set.
 * Got it removes interview and questionnaire pages from the navigation stack before going back.
 */
using System;
using System.Linq;
using Core.Base;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.UI.JobOffers.Views;
using DraveRel.UI.Profile.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.SkillAssessment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionnaireAllSetStepper : BasePage
    {
        //Margins
        protected const double LargeCarrouselMargin = 100;
        protected const double LargeButtonMargin = 82;

        //Font sizes
        protected const double LargeButtonFontSize = 18;

        //Margins
        protected const double MediumCarrouselMargin = 80;
        protected const double MediumButtonMargin = 62;

        //Font sizes
        protected const double MediumButtonFontSize = 16;

        //Margins
        protected const double SmallCarrouselMargin = 45;
        protected const double SmallButtonMargin = 27;

        //Font sizes
        protected const double SmallButtonFontSize = 14;

        /// <summary>
        /// Stored as a page resource under "CarrouselMargin", so the getter reads back whatever the
        /// size methods last wrote.
        /// </summary>
        protected Thickness CarrouselMargin
        {
            get => GetThicknessValueFromResource("CarrouselMargin");
            set => SetValueToResource("CarrouselMargin", value);
        }

        protected Thickness ButtonMargin
        {
            get => GetThicknessValueFromResource("ButtonMargin");
            set => SetValueToResource("ButtonMargin", value);
        }

        protected double ButtonFontSize
        {
            get => GetDoubleValueFromResource("ButtonFontSize");
            set => SetValueToResource("ButtonFontSize", value);
        }

        /// <summary>
        /// Backing field for one of two button-mode flags; UpdateRigthButtonAction keeps exactly
        /// one of them true.
        /// </summary>
        private bool _gotItAction;

        public bool GotItAction
        {
            get => _gotItAction;
            set
            {
                _gotItAction = value;
                // Raises a change notice so bindings on this flag can update the button.
                OnPropertyChanged(nameof(GotItAction));
            }
        }

        private bool _nextAction;

        public bool NextAction
        {
            get => _nextAction;
            set
            {
                _nextAction = value;
                OnPropertyChanged(nameof(NextAction));
            }
        }

        bool _fromI9Verification = false;
        QuestionnaireAllSetVM _vm;

        /// <summary>
        /// The bottom margins and font size come from the Small constants. For example, the button
        /// gets Thickness(0, 0, 30, 27): a fixed right margin of 30 and a bottom margin of 27.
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

        public QuestionnaireAllSetStepper(DateTime scheduleDateTime)
        {
            // Must run before the carousel and indicator are used, since both are created by the
            // XAML.
            InitializeComponent();
            GotItAction = false;

            NavigationPage.SetHasNavigationBar(this, false);

            // The indicator shares the carousel's item list, so it shows one dot per step.
            CarousalIndicator.ItemsSource = QuestionnaireAllSetPageCarousel.ItemsSource;

            // The view model has to exist before SetViewContent, which reads its labels.
            _vm = new QuestionnaireAllSetVM(scheduleDateTime, this);

            SetViewContent();

            QuestionnaireAllSetPageCarousel.PositionSelected += (sender, e) =>
            {
                UpdateIndicatorPosition(sender, e);
            };
        }

        private QuestionnaireAllSetStep1 _AllSetView;

        private void SetViewContent()
        {
            // This expects the carousel items to be a ContentView array whose first entry is
            // QuestionnaireAllSetStep1. Any other shape throws a cast exception in the
            // constructor.
            var views = (ContentView[])QuestionnaireAllSetPageCarousel.ItemsSource;
            _AllSetView = (QuestionnaireAllSetStep1)views[0];
            _AllSetView.SetContentValues(_vm.InterviewDateLabel, _vm.InterviewPhoneNumberLabel);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            UpdateRigthButtonAction(QuestionnaireAllSetPageCarousel.Position);
            // The binding context is reassigned every time the page appears.
            _AllSetView.BindingContext = _vm;
        }

        private void UpdateIndicatorPosition(object sender, SelectedPositionChangedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // SelectedPosition arrives as an object and is cast to int before the indicator is
                // moved.
                CarousalIndicator.Position = (int)e.SelectedPosition;
                UpdateRigthButtonAction(CarousalIndicator.Position);
            });
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back press, so the page isn't popped that way.
            return true;
        }

        private void NextTutorialMove(object sender, System.EventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(() =>
           {
               try
               {

                   // The carousel only advances from positions 0 through 2. For example, 2 becomes
                   // 3, but at 3 or later nothing happens.
                   if (QuestionnaireAllSetPageCarousel.Position <= 2)
                   {
                       QuestionnaireAllSetPageCarousel.Position += 1;
                   }

               }
               catch (Exception ex)
               {
                   Logger.Log(nameof(NextTutorialMove), ex);
               }
           });
        }

        private async void TutorialGotIt(object sender, EventArgs e)
        {

            try
            {
                // ToList copies the stack, so pages can be removed while looping over it.
                foreach (var navigationPage in Navigation.NavigationStack.ToList())
                {
                    // The check uses exact type equality, so subclasses of these pages are not
                    // removed.
                    if (navigationPage.GetType() == typeof(AutonomousInterviewPage) || navigationPage.GetType() == typeof(ScheduleInterviewPage) || navigationPage.GetType() == typeof(QuestionnaireFlow))
                    {
                        Navigation.RemovePage(navigationPage);
                    }
                }
                await NavigateBackToPreviousPage();
            }
            catch (Exception ex)
            {
                // The method is async void, so this catch is the only place a failure from removal
                // or navigation is handled.
                Logger.Log("QuestionnaireSubmittedStepper screen - Handle got it clicked", ex);
            }
        }

        private void UpdateRigthButtonAction(int position)
        {
            // Only position 1 turns on Got it. Positions 0, 2 and any others turn on Next.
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
    }
}
