/*
 * Lets a user ask for a password-reset link by email, then blocks resending while a countdown
 * runs. Typing in the email entry enables the send button through the view model's email check,
 * and leaving the entry checks again and may disable it. Pressing the button calls the view
 * model's request and shows an alert naming the address. On success, the button is replaced by a
 * clock and a per-second countdown label, and the button comes back when the count reaches zero. A
 * region exception switches the server domain and retries, while an invalid-user exception logs
 * the user out and opens the welcome page for login.
 */
using System;
using System.Threading.Tasks;
using Core;
using Core.Base;
using DraveRel.Candidate;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Utilities;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.Candidate.ServiceModels;

namespace DraveRel.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeepLinkForgetPassword : BaseView
    {
        /// <summary>
        /// View model set as the BindingContext in the constructor; it supplies LoginEmail, the
        /// email check, the reset request and logout.
        /// </summary>
        DeepLinkForgetPasswordVM vm;

        /// <summary>
        /// Seconds left in the resend countdown; ShowTimerForDeepLink sets it to 59 and the timer
        /// callback counts it down.
        /// </summary>
        int delay;
        /// <summary>
        /// Region-switch retries made for the current request; it is reset to 0 after a successful
        /// request, so a later press gets fresh retries.
        /// </summary>
        int retrycount;
        /// <summary>
        /// Created anew for each countdown and removed from the button grid when the count ends.
        /// </summary>
        CustomLabel timerText;

        public DeepLinkForgetPassword()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Handlers are attached after InitializeComponent because they hook into the named
            // controls it creates.
            SetClickAndTapEvents();

            // Stays hidden until a link has been sent, when RequestUrlForDeepLink makes it
            // visible.
            cli_profile_deeplink_fp_message_grid.IsVisible = false;
            BindingContext = vm = new DeepLinkForgetPasswordVM();

            // On Android only, the tickmark margin is zeroed and its font size is set to 27.
            if (Device.RuntimePlatform == "Android")
            {
                cand_profile_forgetpassword_tickmark.Margin = new Thickness(0, 0, 0, 0);
                cand_profile_forgetpassword_tickmark.FontSize = 27;
            }
        }

        public void EnableActivityIndicator()
        {
            // Started when a link request begins in RequestUrlForDeepLink.
            cand_profile_forgetpassword_deepLink_activityInd.IsRunning = true;
            cand_profile_forgetpassword_deepLink_activityInd.IsEnabled = true;
        }

        public void DisableActivityIndicator()
        {
            cand_profile_forgetpassword_deepLink_activityInd.IsRunning = false;
            cand_profile_forgetpassword_deepLink_activityInd.IsEnabled = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The email entry gets focus each time the page appears, not only the first time.
            cand_profile_Deeplink_fp_email_Entry.Focus();
            return;
        }

        public void SetClickAndTapEvents()
        {
            cand_profile_Deeplinkf_fp_backBtn.Clicked += async (sender, e) =>
            {
                await GoBack();
            };

            cand_profile_DeepLink_forgetpassword_linkBtn.Clicked += async (sender, e) =>
            {

                await RequestUrlForDeepLink();

            };

            // Typing can only turn the button on; turning it off happens only when focus leaves
            // the entry.
            cand_profile_Deeplink_fp_email_Entry.TextChanged += (sender, e) =>
            {
                CheckEnableOrDisabletickmark();
            };

            cand_profile_Deeplink_fp_email_Entry.Unfocused += (sender, e) =>
            {
                DisableSubmitButton();
            };
        }

        void DisableSubmitButton()
        {
            // The button and the tickmark change together: a valid, non-empty email enables the
            // button and sets the tickmark text, and anything else disables the button and clears
            // the tickmark.
            if ((vm.IsValidEmail()) && cand_profile_Deeplink_fp_email_Entry.Text.Length > 0)
            {
                cand_profile_DeepLink_forgetpassword_linkBtn.IsEnabled = true;
                cand_profile_forgetpassword_tickmark.Text = "\uE876";
            }
            else
            {
                cand_profile_DeepLink_forgetpassword_linkBtn.IsEnabled = false;
                cand_profile_forgetpassword_tickmark.Text = null;
            }
        }

        /// <summary>
        /// Unlike DisableSubmitButton, this never disables the button or clears the tickmark, so an
        /// earlier enabled state lasts through edits until the entry loses focus.
        /// </summary>
        public void CheckEnableOrDisabletickmark()
        {
            if (vm.IsValidEmail())
            {
                cand_profile_DeepLink_forgetpassword_linkBtn.IsEnabled = true;
                cand_profile_forgetpassword_tickmark.Text = "\uE876";
            }
        }

        public async Task GoBack()
        {
            await NavigateBackToPreviousPage();
        }

        public async Task GoToPopUpMessage()
        {
            // The message body is the sent-mail text, then LoginEmail, then the tap-it text,
            // joined by single spaces.
            await DisplayAlert(Localize.GetString("res_can_checkmsg_msg"), Localize.GetString("res_can_sentmail_msg") + " " + vm.LoginEmail + " " + Localize.GetString("res_can_tapIt"), Localize.GetString("res_can_ok"));
        }

        public async Task RequestUrlForDeepLink()
        {
            EnableActivityIndicator();
            // Validity is read before the request is awaited, so the branch taken after a
            // successful request depends on the email as it was when the button was pressed.
            var isvalidemail = vm.IsValidEmail();

            try
            {
                // A false result re-enables the button, stops the indicator and returns without
                // showing the countdown.
                var vr = await vm.DeepLinkForgetPassword();

                if (vr == true)
                {
                    // Clearing the count here lets a later press retry region errors again.
                    retrycount = 0;
                    DisableActivityIndicator();

                    if (isvalidemail == true)
                    {
                        await GoToPopUpMessage();
                        // send link again button must be visible with right icon so we changed the operations in this control.
                        cand_profile_forgetpassword_tickmark.Text = "\uE876";
                        cand_profile_DeepLink_forgetpassword_linkBtn.Text = Localize.GetString("res_can_profile_sendlinkagainbtn");
                    }
                    else
                    {
                        await DisplayAlert(Localize.GetString("res_can_invaliduser "), Localize.GetString("res_can_entervalidemail"), Localize.GetString("res_can_ok"));
                        Logger.Log("DeeplinkForgotPassword", "Email validation failed for the emailid: " + vm.LoginEmail, AppLogLevel.Debug, ErrorInducedIn.Nothing, false, String.Empty, false, nameof(RequestUrlForDeepLink));
                    }

                }
                else
                {
                    cand_profile_DeepLink_forgetpassword_linkBtn.IsEnabled = true;
                    DisableActivityIndicator();
                    return;
                }

                // Reached only on success, so the countdown starts once a link was sent.
                cli_profile_deeplink_fp_message_grid.IsVisible = true;
                cli_profile_forgetPasswordredesign_pswdGrid_btngrid.IsVisible = true;
                cand_profile_DeepLink_forgetpassword_linkBtn.IsVisible = true;
                ShowTimerForDeepLink();
            }
            catch (global::Core.InvalidRegionException invalidUserEx)
            {
                // The response carried by the exception supplies the country code that points
                // DataService at that country's domain before this method calls itself again.
                // Starting from 0, at most two retries happen: the count goes 0 to 1 to 2, and a
                // third region error is caught with no further call.
                if (retrycount < 2)
                {
                    string isocountryCode = ((ForgetPasswordWithLinkResponse)invalidUserEx.CountryDetails).isocountryCode;
                    DataService.Instance().SetServerDomainForCountry(isocountryCode);
                    retrycount++;
                    await RequestUrlForDeepLink();
                }
            }
            catch (ForgotPasswordInvalidUserException invalidUserEx)
            {
                // For an invalid user, the indicator stops before the alert, and then the user is
                // logged out and taken to the login welcome page.
                DisableActivityIndicator();
                await HandleExceptionAlert(invalidUserEx, false, ErrorInducedIn.BFF, Localize.GetString("res_can_checkForgotpasswordSocial_msg"));
                await GoToWelcomePageAndPopupLogin();
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                DisableActivityIndicator();
            }
        }

        public async Task GoToWelcomePageAndPopupLogin()
        {
            // Nothing happens when App.mdpage is null, so no logout or navigation takes place.
            if (App.mdpage != null)
            {
                try
                {
                    // Swipe gestures on App.mdpage stay off during logout and navigation; the
                    // finally block turns them back on whether or not an exception was thrown.
                    App.mdpage.IsGestureEnabled = false;
                    await vm.LogOut();
                    App.SetWelcomeForLogin("navigation_login", UserSource.Email);
                }
                catch (Exception ex)
                {
                    App.mdpage.IsGestureEnabled = true;
                    Logger.Log("Forgot password invalid user navigate to login", ex, AppLogLevel.Debug, ErrorInducedIn.BFF, false);
                    await HandleExceptionAlert(ex);
                }
                finally
                {
                    App.mdpage.IsGestureEnabled = true;
                }
            }
        }

        public void ShowTimerForDeepLink()
        {
            // While the countdown shows, row 7 uses auto height; when it ends, the row goes back
            // to star sizing with a weight of 8.
            MainGrid.RowDefinitions[7].Height = new GridLength(8, GridUnitType.Auto);

            if (Device.RuntimePlatform == Device.iOS)
            {
                // The bottom-row change applies only on iOS when App.ScreenHeight equals 812, and
                // ReSetiPhoneXBottomTextAlignment undoes it when the count ends.
                if (App.ScreenHeight.Equals(812))
                    SetiPhoneXBottomTextAlignment();
            }

            cand_profile_DeepLink_forgetpassword_linkBtn.IsVisible = false;
            cli_profile_forgetPasswordredesign_pswdGrid_btngrid.BackgroundColor = Color.White;

            // The label first shows 59. Each one-second tick subtracts one and reformats the text,
            // so after 59 ticks it shows 0. The 60th tick finds delay at 0, restores the layout
            // and returns false.
            delay = 59;
            timerText = new CustomLabel();

            timerText.Text = string.Format(Localize.GetString("res_can_profile_resetlinkmsg"), delay);
            timerText.TextColor = Colors.BlackColor;
            timerText.HorizontalOptions = LayoutOptions.Start;
            timerText.HorizontalTextAlignment = TextAlignment.Start;
            timerText.VerticalOptions = LayoutOptions.Center;
            timerText.VerticalTextAlignment = TextAlignment.Center;
            timerText.FontFamily = "Avenir Next";
            timerText.FontSize = 15;
            timerText.LineBreakMode = LineBreakMode.WordWrap;

            cli_profile_forgetPasswordredesign_pswdGrid_btngrid.Children.Add(timerText, 2, 1);

            // The timer callback captures img, so this same instance can be removed when the count
            // ends.
            var img = new FFImageLoading.Svg.Forms.SvgCachedImage
            {
                HeightRequest = 15,
                WidthRequest = 15,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Source = "clock.svg"
            };
            cli_profile_forgetPasswordredesign_pswdGrid_btngrid.Children.Add(img, 1, 1);

            // Returning true from the callback keeps Device.StartTimer ticking, and returning
            // false stops it.
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                if (delay != 0)
                {
                    cand_profile_DeepLink_forgetpassword_linkBtn.IsVisible = false;
                    delay -= 1;
                    timerText.Text = string.Format(Localize.GetString("res_can_profile_resetlinkmsg"), delay);
                    return true;
                }
                else if (delay == 0)
                {
                    MainGrid.RowDefinitions[7].Height = new GridLength(8, GridUnitType.Star);

                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        if (App.ScreenHeight.Equals(812))
                        {
                            ReSetiPhoneXBottomTextAlignment();
                        }
                    }

                    // Both countdown views come out of the button grid before the button is put
                    // back.
                    cli_profile_forgetPasswordredesign_pswdGrid_btngrid.Children.Remove(timerText);
                    cli_profile_forgetPasswordredesign_pswdGrid_btngrid.Children.Remove(img);

                    cand_profile_DeepLink_forgetpassword_linkBtn.IsVisible = true;
                    // The button returns to the button grid spanning columns 0 to 2 and rows 0 to
                    // 2, at full width, with the resend text. CheckEnableOrDisabletickmark then
                    // enables it if the email is still valid.
                    cli_profile_forgetPasswordredesign_pswdGrid_btngrid.Children.Add(cand_profile_DeepLink_forgetpassword_linkBtn, 0, 3, 0, 3);
                    cand_profile_DeepLink_forgetpassword_linkBtn.HorizontalOptions = LayoutOptions.FillAndExpand;

                    cand_profile_DeepLink_forgetpassword_linkBtn.BorderRadius = 0;

                    cand_profile_DeepLink_forgetpassword_linkBtn.Text = Localize.GetString("res_can_profile_sendlinkagainbtn");
                    CheckEnableOrDisabletickmark();
                    return false;
                }
                return true;
            });
        }

        void SetiPhoneXBottomTextAlignment()
        {
            // Row 5 shrinks from 12 to 10 star units and row 8 gets 2 units, which a white Grid
            // fills. The reset method puts row 5 back to 12 and row 8 back to 0.
            MainGrid.RowDefinitions[5].Height = new GridLength(10, GridUnitType.Star);
            MainGrid.RowDefinitions[8].Height = new GridLength(2, GridUnitType.Star);

            var whiteBackground = new Grid
            {
                BackgroundColor = Color.White
            };
            MainGrid.Children.Add(whiteBackground, 0, 8);
        }

        void ReSetiPhoneXBottomTextAlignment()
        {
            MainGrid.RowDefinitions[5].Height = new GridLength(12, GridUnitType.Star);
            MainGrid.RowDefinitions[8].Height = new GridLength(0, GridUnitType.Star);
        }
    }
}
