/*
 * Shows a popup listing the given point details through a view model built from them. The close
 * image's tap handler is attached when the popup appears and detached when it disappears; a tap
 * pops the top popup, and a failed close is logged and the image re-enabled.
 */
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.UI.Profile.ViewModels;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HowToEarnPointsPopUp : Rg.Plugins.Popup.Pages.PopupPage
    {
        HowToEarnPointsVM vm;
        TapGestureRecognizer tapOnCloseImgGesture;
        EventHandler CloseTappedEventHandler;
        public HowToEarnPointsPopUp(ObservableCollection<PointDetails> pointDetails)
        {
            InitializeComponent();
            vm = new HowToEarnPointsVM(pointDetails);
            this.BindingContext = vm;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A new recognizer is built on each appearance and removed in OnDisappearing, so
            // showing the popup again does not stack tap handlers.
            tapOnCloseImgGesture = new TapGestureRecognizer();
            CloseTappedEventHandler = new EventHandler(Handle_Close);
            tapOnCloseImgGesture.Tapped += CloseTappedEventHandler;
            howToEarn_Close.GestureRecognizers.Add(tapOnCloseImgGesture);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            tapOnCloseImgGesture.Tapped -= CloseTappedEventHandler;
            howToEarn_Close.GestureRecognizers.Remove(tapOnCloseImgGesture);
        }

        private async void Handle_Close(object sender, EventArgs e)
        {
            try
            {
                // Disabling first stops a second tap from popping another popup while this one
                // closes.
                howToEarn_Close.IsEnabled = false;
                await PopupNavigation.Instance.PopAsync().ConfigureAwait(true);
            }
            catch (Exception ex)
            {
                // Re-enabling lets the user retry the close.
                howToEarn_Close.IsEnabled = true;
                Logger.Log("HandleClose HowToEarnPoints popup", ex);
            }
        }
    }
}
