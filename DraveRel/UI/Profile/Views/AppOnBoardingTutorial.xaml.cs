/*
 * A full-screen onboarding walkthrough page that builds two localized slides and binds the same
 * list to both a carousel and its indicator, keeping the indicator in step with swipes. A
 * close-image tap handler is attached on each appearance and detached on disappearance, using the
 * same stored recognizer and handler. Tapping close pops the page. The hardware back button is
 * consumed, so the close image is the way out.
 */
using System;
using System.Collections.Generic;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppOnBoardingTutorial : global::Core.Base.BaseView
    {
        DraveRel.Candidate.UI.Profile.ViewModels.UploadPhotoVM _vm;
        TapGestureRecognizer tapOnCloseImgGesture;
        EventHandler CloseTappedEventHandler;
        public AppOnBoardingTutorial()
        {

            InitializeComponent();

            // The close image starts enabled. Handle_Close disables it while popping and
            // re-enables it only if the pop throws.
            cand_apponboarding_closeImg.IsEnabled = true;


            this.BackgroundImage = "backgroundWave.png";
            NavigationPage.SetHasNavigationBar(this, false);
           
            // Assign ViewModel
            BindingContext = _vm = new UploadPhotoVM();
            // One list instance feeds both controls, so the indicator's item count always matches
            // the number of slides.
            var itemList = new List<WalkthroughPage>()
                    {
                        new WalkthroughPage(){BackgroundImage = "wave2.png",PageTitle = Localize.GetString("res_can_onboarding_tutorial_title_page1"), SubHeading = Localize.GetString("res_can_onboarding_tutorial_subheading_page1"), BodyImage= "walkthroughPage1.png", BodyText = Localize.GetString("res_can_onboarding_tutorial_content_page1")},
                        new WalkthroughPage(){BackgroundImage = "wave3.png",PageTitle = Localize.GetString("res_can_onboarding_tutorial_title_page3"), SubHeading = Localize.GetString("res_can_onboarding_tutorial_subheading_page3"), BodyImage= "walkthroughPage3.png", BodyText = Localize.GetString("res_can_onboarding_tutorial_content_page3")}
                    };


            this.AppOnboardingCarousel.ItemsSource = itemList;
            this.CarousalIndicator.ItemsSource = itemList;
            // Every carousel position change is forwarded to UpdateIndicatorPosition so the
            // indicator follows the visible slide.
            AppOnboardingCarousel.PositionSelected += (sender, e) => UpdateIndicatorPosition(sender, e);

            
        }

        protected override void OnAppearing()
        {
            try
            {

                base.OnAppearing();
                // App.mdpage may be null, so the gesture is only turned off when it exists.
                if (App.mdpage != null)
                {
                    App.mdpage.IsGestureEnabled = false;
                }
                // The recognizer and handler are kept in fields so OnDisappearing removes these
                // exact instances. This keeps repeated appearances from stacking handlers.
                tapOnCloseImgGesture = new TapGestureRecognizer();
                CloseTappedEventHandler = new EventHandler(Handle_Close);
                tapOnCloseImgGesture.Tapped += CloseTappedEventHandler;
                cand_apponboarding_closeImg.GestureRecognizers.Add(tapOnCloseImgGesture);
            }
            catch (Exception ex)
            {
                Logger.Log("AppOnBoardingTutorial", ex, AppLogLevel.Error);
            }
        }


        private void UpdateIndicatorPosition(object sender, SelectedPositionChangedEventArgs e)
        {
            // The indicator position is set on the main thread because it changes a UI control.
            // SelectedPosition is cast to int, so slide 1 maps to index 1.
            Device.BeginInvokeOnMainThread(() =>
            {
                this.CarousalIndicator.Position = (int)e.SelectedPosition;
            });
        }

        async void Handle_Close(object sender, EventArgs e)
        {
            try
            {
                // Disabling before the await stops a quick second tap from starting another pop.
                cand_apponboarding_closeImg.IsEnabled = false;
                await Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                cand_apponboarding_closeImg.IsEnabled = true;
                Logger.Log("HandleClose AppOnboardingTutorial popup", ex, AppLogLevel.Error, ErrorInducedIn.Navigation);
            }
        }



        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the page stays open.
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // This depends on OnAppearing having already created both fields.
            tapOnCloseImgGesture.Tapped -= CloseTappedEventHandler;
            cand_apponboarding_closeImg.GestureRecognizers.Remove(tapOnCloseImgGesture);
        }

        private void gdr(object sender, SelectedPositionChangedEventArgs e)
        {
            UpdateIndicatorPosition(sender, e);
        }
    }

    
}
