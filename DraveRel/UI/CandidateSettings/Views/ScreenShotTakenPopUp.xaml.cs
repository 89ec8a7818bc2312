/*
 * Shows a captured screenshot in a popup and lets the user send or discard it. The constructor
 * gives the bytes to ScreenshotTakenVM as the binding context and keeps the screen name. Send
 * checks the network, greys out the send button and makes it ignore input while the view model
 * uploads, then closes the popup. Cancel starts a background call with an empty byte array, an
 * empty name and false, then closes without waiting for that call.
 */
using System;
using System.Threading.Tasks;
using Core;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Utilities;
using Xamarin.Forms;
using DraveRel.UI.CandidateSettings.ViewModels;

namespace DraveRel.UI.CandidateSettings.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScreenShotTakenPopUp : PopupPage
    {
        string screenName;
        byte[] bytes;
        ScreenshotTakenVM vm;

        public ScreenShotTakenPopUp(string screenName, byte[] bytes)
        {
            InitializeComponent();
            BindingContext = vm = new ScreenshotTakenVM(bytes);
            this.screenName = screenName;
            this.bytes = bytes;
 
            // The button starts black and accepting input; the send handler changes both so
            // repeated taps cannot start another upload while one runs.
            can_sendscreenshotBtn.BackgroundColor = Colors.BlackColor;
            can_sendscreenshotBtn.InputTransparent = false;
        }

        private async void Handle_Send_Screenshot_Button_Click(object sender, EventArgs args)
        {
            try
            {
                // When offline, only an alert is shown; the popup stays open and the button stays
                // usable.
                if (!Common.CheckDeviceIsConnectedToNetwork())
                {
                    await DisplayAlert(string.Empty, Localize.GetString("res_can_noactiveNetwork_exception"), Localize.GetString("res_cand_ok"));
                    return;
                }
                vm.IsLoading = true;
                can_sendscreenshotBtn.BackgroundColor = Colors.GrayColor;
                can_sendscreenshotBtn.InputTransparent = true;
                // A false result shows no alert, and the popup still closes.
                if (await vm.UploadScreenshot(screenName))
                {
                    await DisplayAlert(string.Empty, Localize.GetString("res_screenshot_send_successfully_text"), Localize.GetString("res_cand_ok"));
                }
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                vm.IsLoading = false;
            }
            catch (Exception e)
            {
                Logger.Log(nameof(Handle_Send_Screenshot_Button_Click), e);
                // Errors are logged and the popup is closed just as on the normal path.
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                vm.IsLoading = false;
            }
        }

        private async void Handle_Cancel_Button_Click(object sender, EventArgs args)
        {
            try
            {
                CancelScreenshot();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            }
            catch (Exception e)
            {
                Logger.Log(nameof(Handle_Cancel_Button_Click), e);
            }
        }

        void CancelScreenshot()
        {
            try
            {
                // The task is not awaited, so this catch only sees errors raised while starting
                // it, not those from the upload itself.
                Task.Run(async () => 
                {
                    await ProfileService.Instance().UploadScreenshot(new byte[0] { }, string.Empty, false);
                });
            }
            catch (Exception e)
            {
                Logger.Log(nameof(CancelScreenshot), e);
            }
        }
    }
}
