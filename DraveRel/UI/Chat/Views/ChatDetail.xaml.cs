/*
 * Shows one chat conversation. The constructor builds a ChatDetailVM from the dialog model, makes
 * it the binding context and gives its send command to the chat entry. Inactive dialogs get their
 * input dimmed and locked. Both ways back, the tapped back control and the hardware back button,
 * unsubscribe the view model's events before the page is left. Tapping an image message opens a
 * photo preview.
 */
using DraveRel.Candidate.Models;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Chat.ViewModels;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using DraveRel.Converter;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.Utilities;

namespace DraveRel.UI.Chat.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatDetail : ContentPage
    {
        ChatDetailVM ViewModel;

        public ChatDetail(ChatDialogModel model)
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // The binding context is set before InitializeComponent, so XAML bindings resolve
            // against this view model while the page is built.
            BindingContext = ViewModel = new ChatDetailVM(model);

            InitializeComponent();

            ChatEntry.IsEnabled = true;
            ChatEntry.SendMessageCommand = ViewModel.SendMessageCommand;

            // An inactive dialog (IsActive false) passes true here and locks the page.
            DisableControls(!model.IsActive);
        }

        // Here we have to do the popAsync of the page
        async void GoBackTapped(object sender, System.EventArgs e)
        {
            ViewModel.UnSubscribeEvent();
            await Navigation.PopAsync();
        }

        protected override bool OnBackButtonPressed()
        {
            // Unsubscribe events before to dispose the viewmodel
            ViewModel.UnSubscribeEvent();
            return base.OnBackButtonPressed();
        }

        async void SupportHelpTapped(object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new SupportPage(false, "ChatDetail", false));
        }

        void DisableControls(bool disable)
        {
            // Passing false changes nothing, so controls are never re-enabled here.
            if (disable)
            {
                // disable the entry and the listview
                ChatEntry.Opacity = 0.6;
                lst_messages_chatdetail.Opacity = 0.6;
                ProfileCircle.BackgroundColor = Colors.Gray85;
                DisableLeyend.IsVisible = true;
                ChatEntry.IsEnabled = false;
            }
        }


        private void MessageImageViewCellImageMessagePressedEventHandler(object sender, ChatMessageCellViewEventArgs e)
        {
            // The preview push is queued onto the main thread because navigation touches the UI.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Navigation.PushAsync(new ChatPhotoPreview(e.ImageData));
            });
        }
    }
}
