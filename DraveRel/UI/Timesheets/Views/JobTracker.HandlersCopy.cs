/*
 * Handles the job tracker page's taps and size changes by casting the binding context to
 * BaseViewModel or TimeSheetJobTrackerViewModel and calling into it. Back taps set IsBackTapped
 * briefly, then either clear a pending swipe or pop the page. The call button dials the contact or
 * falls back to an employer dialog. The chat button, when online, pops the page and may open the
 * main menu's Chat tab.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using Core.Data.Entity;
using DraveRel.UI.CandidateProfile.ViewModels;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JobTracker : BaseView
    {
        async void GoBack(Object sender, EventArgs args)
        {
            (BindingContext as BaseViewModel).IsBackTapped = true;
            // IsBackTapped stays true for 250 ms before it is reset.
            await Task.Delay(250);
            (BindingContext as BaseViewModel).IsBackTapped = false;
            // A pending swipe consumes this back tap, so the page stays open until the next tap.
            if ((BindingContext as TimeSheetJobTrackerViewModel).IsSwipe)
            {
                (BindingContext as TimeSheetJobTrackerViewModel).IsSwipe = false;
                return;
            }
            await (BindingContext as BaseViewModel).BaseNavigation.PopAsync();
        }

        public void HelpClicked (object sender,EventArgs e)
        {
            (BindingContext as TimeSheetJobTrackerViewModel).ShowHelpCard();
        }
        /// <summary>
        /// Clearing the selection lets a later tap on the same row raise ItemSelected again.
        /// </summary>
        void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

      

        async void Handle_ViewSummary_Clicked(object sender, System.EventArgs e)
        {
            await (BindingContext as TimeSheetJobTrackerViewModel).NavigatetoSummary();
        }

     
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Recomputes the client name height only when the page's height changes.
            if (propertyName == VisualElement.HeightProperty.PropertyName)
                (BindingContext as BaseViewModel).CalculateClientNameHeight();
        }

        async void Call_Handle_Clicked(object sender, System.EventArgs e)
        {
            var phoneNo = (BindingContext as TimeSheetJobTrackerViewModel).CandidateProfileResult.Contact;
            // The number is appended to "tel:" unformatted; a null contact shows the employer call
            // dialog instead.
            if (phoneNo != null)
            {
                var uri = new Uri("tel:" + phoneNo);
                Device.OpenUri(uri);
            }
            else
            {
                await (BindingContext as TimeSheetJobTrackerViewModel)._shifts.CallDialogToEmployer();
            }
        }

        async void Chat_Handle_Clicked(object sender, EventArgs e)
        {
            if(Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                // From My Shift, the page pops, the main menu restarts and switches to the Chat
                // tab; otherwise the page only pops.
                if((BindingContext as TimeSheetJobTrackerViewModel).IsFromMyShift == true)
                {
                    await (BindingContext as BaseViewModel).BaseNavigation.PopAsync();
                    MainMenuScreen.Instance.StartPage();
                    await (MainMenuScreen.Instance.CurrentPage as MainMenuScreen).SwitchTabs<MainMenuViewModel>(Screen.Chat);
                }
                else
                {
                    await (BindingContext as BaseViewModel).BaseNavigation.PopAsync();
                }
            }
            else
            {
               // With no internet access, an error alert is shown and the page stays open.
               await DisplayAlert(Constants.ErrorText, Constants.NoInternetText,Constants.ErrotOkText);
            }

        }
    }
}
