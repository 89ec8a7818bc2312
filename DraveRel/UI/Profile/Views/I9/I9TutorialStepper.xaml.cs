/*
 * Shows a tutorial carousel whose final step is at position 3, with a page indicator and a button
 * that both follow the carousel position. Position changes from the carousel are copied into the
 * indicator on the main thread, and each change, plus every appearance of the page, decides
 * whether Next or Start is visible. Next moves the carousel forward one step, and Start either
 * returns to the previous page or opens the I9VerificationForm, depending on the constructor flag.
 * The layout margins and font size are written to page resources by the size-specific BasePage
 * overrides.
 */
using System;
using Core.Base;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9TutorialStepper : BasePage
    {
        /// <summary>
        /// Bottom margins and font sizes for each screen-size class, applied by the SetSmallSizes,
        /// SetMediumSizes and SetLargeSizes overrides.
        /// </summary>
        protected const double LargeCarrouselMargin = 100, LargeButtonMargin = 82, LargeButtonFontSize = 18,
            MediumCarrouselMargin = 80, MediumButtonMargin = 62, MediumButtonFontSize = 16,
            SmallCarrouselMargin = 45, SmallButtonMargin = 27, SmallButtonFontSize = 14;

        /// <summary>
        /// When true, Start pops back to the previous page instead of opening the verification
        /// form.
        /// </summary>
        private bool _fromI9Verification = false;

        /// <summary>
        /// Kept in a page resource under this key rather than in a field, and read and written
        /// through the BasePage helpers.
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


        protected override void SetSmallSizes()
        {
            CarrouselMargin = new Thickness(0, 0, 0, SmallCarrouselMargin);
            // The right margin stays 30 in every size class, and only the bottom margin changes.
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

        public I9TutorialStepper(bool fromI9Verification = false)
        {
            _fromI9Verification = fromI9Verification;

            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The indicator shares the carousel's items source, so it shows one entry per tutorial
            // page.
            CarousalIndicator.ItemsSource = i9TutorialPageCarousel.ItemsSource;
            i9TutorialPageCarousel.PositionSelected += (s, e) => UpdateIndicatorPosition(s, e);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Sets the button for the current position on each appearance, so the right button
            // shows before any PositionSelected event.
            UpdateRigthButtonAction(i9TutorialPageCarousel.Position);
        }

        void UpdateIndicatorPosition(object sender, SelectedPositionChangedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // SelectedPosition arrives as an object and is cast to int, and the indicator's
                // position then drives the button update.
                CarousalIndicator.Position = (int)e.SelectedPosition;
                UpdateRigthButtonAction(CarousalIndicator.Position);
            });
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back press, so back does not leave the
            // tutorial.
            return true;
        }

        void NextTutorialMove(object sender, EventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // Only positions 0 to 2 advance, so the position never passes 3. For example,
                    // position 2 becomes 3, and at 3 nothing happens.
                    if (i9TutorialPageCarousel.Position <= 2)
                    {
                        i9TutorialPageCarousel.Position++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("NextTutorialMove", ex, AppLogLevel.Error, ErrorInducedIn.Page);
                }
            });
        }

        void TutorialStart(object sender, EventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (_fromI9Verification)
                {
                    await NavigateBackToPreviousPage();
                }
                else
                {
                    // Otherwise it continues to the employee section of the I9 verification form.
                    await NavigateToNextPage(new I9VerificationForm(WorkFlowStepType.I9Verification, false, I9WorkFlows.EmployeeSection));
                }
            });
        }

        private void UpdateRigthButtonAction(int position)
        {
            // Position 3 is the last step, where Start replaces Next.
            if (position == 3)
            {
                BtnStartAction.IsVisible = true;
                BtnNextAction.IsVisible = false;
            }
            else
            {
                BtnNextAction.IsVisible = true;
                BtnStartAction.IsVisible = false;
            }
        }
    }
}
