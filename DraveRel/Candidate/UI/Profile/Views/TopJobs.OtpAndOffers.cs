/*
 * Runs the candidate top-jobs page: a four-box one-time-code entry, a stack of job offer cards, a
 * language picker, and a slide-up pop-up that switches between the mobile number, code and sign-in
 * option screens. Typed digits go through the codeBox1–4 text-changed handlers, which keep one
 * digit per box and move focus forward or back; typing into the fourth box calls
 * NextTapped(false), while ValidateOtp spreads a received code over the boxes and calls
 * NextTapped(true) itself. The isErrorMessageDisplayed flag, shared by ValidateOTPFields and
 * ClearErrorBlocks, makes every keystroke re-check the boxes once an error is shown. Button
 * handlers are kept in fields so DeRegisterActions can detach the same delegates on
 * OnDisappearing, and CreateStack wires the offer cards back to Apply and DeclineOffer.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core;
using Core.Base;
using DraveRel.Business;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.UI;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Common = Core.Common;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class TopJobs : BaseView
    {
        /// <summary>
        /// Fills the boxes from a received code and submits it, keeping autoUpdatingOtp true for
        /// the whole run and setting it back to false on success and on every failure path. A code
        /// of exactly four characters such as "1234" becomes "1", "2", "3", "4" in boxes one to
        /// four; any other length leaves the boxes untouched, but NextTapped(true) is still called.
        /// </summary>
        private async void ValidateOtp(OtpEventargs e)
        {
            try
            {
                autoUpdatingOtp = true;
                if (!string.IsNullOrEmpty(e.Otp) && e.Otp.Length == 4)
                {
                    // Blanking all four boxes before writing the digits means no box keeps a
                    // character from an earlier code.
                    codeBox1.Text = string.Empty;
                    codeBox2.Text = string.Empty;
                    codeBox3.Text = string.Empty;
                    codeBox4.Text = string.Empty;
                    codeBox1.Text = e.Otp.Substring(0, 1);
                    codeBox2.Text = e.Otp.Substring(1, 1);
                    codeBox3.Text = e.Otp.Substring(2, 1);
                    codeBox4.Text = e.Otp.Substring(3, 1);
                }
                try
                {
                    await NextTapped(true);
                    autoUpdatingOtp = false;
                }
                catch (Exception ex)
                {
                    autoUpdatingOtp = false;
                    Logger.Log("otpScreen Auto load", ex, AppLogLevel.Error);
                }
            }
            catch (Exception e1)
            {
                autoUpdatingOtp = false;
            }
        }

        private void SetDefaultColorforEntries()
        {
            cand_profile_createprofile_mobileNumberEntryBoxView.Color = ResourceManager.Instance.GetColor("verditer");
        }

        //OTP Screen
        public void TextChangeBoxOne(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (isErrorMessageDisplayed)
                {
                    ValidateOTPFields();
                }

                // A single character is kept only if it is a digit, and focus moves to box two
                // only when that box is still empty, so correcting a digit does not skip past a
                // filled box.
                if (codeBox1.Text != null && codeBox1.Text.Length == 1)
                {
                    if (!ValidateRegex(codeBox1.Text))
                        codeBox1.Text = "";

                    if (codeBox2.Text != null && codeBox2.Text.Length == 0)
                    {
                        codeBox2.Focus();
                    }
                }
                else if (codeBox1.Text != null && codeBox1.Text.Length > 1)
                {
                    codeBox1.Text = codeBox1.Text.Substring(0, 1);
                    codeBox2.Focus();
                }
                else
                {
                    // An empty box keeps focus on itself, because box one is the first in the row.
                    OTPCodeBoxFocus(codeBox1);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("OTP screen BoxOne", ex);
            }
        }

        public void TextChangeBoxTwo(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (isErrorMessageDisplayed)
                {
                    ValidateOTPFields();
                }
                if (codeBox2.Text != null && codeBox2.Text.Length == 1)
                {
                    if (!ValidateRegex(codeBox2.Text))
                        codeBox2.Text = "";

                    if (codeBox3.Text != null && codeBox3.Text.Length == 0)
                    {
                        codeBox3.Focus();
                    }
                }
                else if (codeBox2.Text != null && codeBox2.Text.Length > 1)
                {
                    codeBox2.Text = codeBox2.Text.Substring(0, 1);
                    codeBox3.Focus();
                }
                else
                {
                    // An emptied second box sends focus back to box one, so deleting steps
                    // backwards through the row.
                    OTPCodeBoxFocus(codeBox1);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("OTP screen BoxTwo", ex);
            }
        }

        public void TextChangeBoxThree(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (isErrorMessageDisplayed)
                {
                    ValidateOTPFields();
                }
                if (codeBox3.Text != null && codeBox3.Text.Length == 1)
                {
                    if (!ValidateRegex(codeBox3.Text))
                        codeBox3.Text = "";
                    if (codeBox4.Text != null && codeBox4.Text.Length == 0)
                    {
                        codeBox4.Focus();
                    }
                }
                else if (codeBox3.Text.Length > 1)
                {
                    codeBox3.Text = codeBox3.Text.Substring(0, 1);
                    codeBox4.Focus();
                }
                else if (!String.IsNullOrWhiteSpace(codeBox1.Text))
                {
                    OTPCodeBoxFocus(codeBox2);
                }
                else
                {
                    OTPCodeBoxFocus(codeBox1);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("OTP screen BoxThree", ex);
            }
        }

        public async void TextChangeBoxFour(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (isErrorMessageDisplayed)
                {
                    ValidateOTPFields();
                }
                // A valid last digit closes the keyboard and submits the code at once. A non-digit
                // is cleared and nothing is submitted.
                if (codeBox4.Text != null && codeBox4.Text.Length == 1)
                {
                    if (!ValidateRegex(codeBox4.Text))
                        codeBox4.Text = "";
                    else
                    {
                        codeBox4.Unfocus();
                        await NextTapped(false);
                    }
                }
                else if (codeBox4.Text != null && codeBox4.Text.Length > 1)
                {
                    codeBox4.Text = codeBox4.Text.Substring(0, 1);
                    codeBox4.Unfocus();
                    await NextTapped(false);
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(codeBox1.Text) && !string.IsNullOrWhiteSpace(codeBox2.Text) &&
                        !string.IsNullOrWhiteSpace(codeBox2.Text))
                    {
                        OTPCodeBoxFocus(codeBox3);
                    }
                    else
                    {
                        OTPCodeBoxFocus(codeBox1);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("OTP screen BoxFour", ex);
            }
        }


        /// <summary>
        /// The pattern only tests the first character, so for the one-character strings the
        /// handlers pass in it works as a digit test: "7" passes and "a" fails.
        /// </summary>
        bool ValidateRegex(string otpInput)
        {
            Regex regex = new Regex("^[0-9]");

            if (regex.IsMatch(otpInput))
                return true;

            return false;
        }



        /// <summary>
        /// The focus call is posted to the main thread queue, so it runs after the current
        /// text-change handling has finished instead of inside it.
        /// </summary>
        public void OTPCodeBoxFocus(MyEntryNoBorder codeBox)
        {
            Device.BeginInvokeOnMainThread(() => { codeBox.Focus(); });
        }

        /// <summary>
        /// Resets the error display first, then succeeds only when every box holds exactly one
        /// character. Otherwise it shows the error label, turns the separator red under each blank
        /// box and leaves the others in the normal colour. For example, "1", "", "3", "" marks
        /// boxes two and four. It sets the flag that makes later keystrokes call this method again.
        /// </summary>
        bool ValidateOTPFields()
        {
            ClearErrorBlocks();
            if (codeBox1.Text.Length == 1 && codeBox2.Text.Length == 1 && codeBox3.Text.Length == 1 && codeBox4.Text.Length == 1)
            {
                isErrorMessageDisplayed = false;
                return true;
            }

            cand_profile_otpscreen_errorLabel.IsVisible = true;
            cand_profile_otp1separator.Color = string.IsNullOrWhiteSpace(codeBox1.Text)
                ? Color.Red
                : ResourceManager.Instance.GetColor("zircon");
            cand_profile_otp2separator.Color = string.IsNullOrWhiteSpace(codeBox2.Text)
                ? Color.Red
                : ResourceManager.Instance.GetColor("zircon");
            cand_profile_otp3separator.Color = string.IsNullOrWhiteSpace(codeBox3.Text)
                ? Color.Red
                : ResourceManager.Instance.GetColor("zircon");
            cand_profile_otp4separator.Color = string.IsNullOrWhiteSpace(codeBox4.Text)
                ? Color.Red
                : ResourceManager.Instance.GetColor("zircon");

            isErrorMessageDisplayed = true;
            return false;
        }

        //otpscreen
        void ClearErrorBlocks()
        {
            cand_profile_otpscreen_errorLabel.IsVisible = false;
            cand_profile_otp1separator.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_otp2separator.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_otp3separator.Color = ResourceManager.Instance.GetColor("zircon");
            cand_profile_otp4separator.Color = ResourceManager.Instance.GetColor("zircon");
            isErrorMessageDisplayed = false;
        }

        private void HideActivityIndicator()
        {
            can_profile_virtualJobs_activityIndicator.IsRunning = false;
            can_profile_virtualJobs_activityIndicator.IsVisible = false;
        }

        /// <summary>
        /// Each lambda is stored in a field so the exact same delegate can be removed later; an
        /// inline lambda could not be unsubscribed. The login and sign-up buttons both open the
        /// mobile number entry pop-up through SignUp.
        /// </summary>
        void RegisterActions()
        {
            backButtonClicked = (s, e) => { GoBack(); };
            cand_profile_virtualJobs_backBtn.Clicked += backButtonClicked;

            loginButtonClick = async (s, e) =>
            {
                await SignUp();
            };
            cand_profile_virtualJobs_loginBtn.Clicked += loginButtonClick;

            signUpClick = async (s, e) =>
            {
                await SignUp();
            };
            cand_profile_virtualJobs_signUpBtn.Clicked += signUpClick;

            editnumberClick = async (s, e) =>
            {
                await NavigateToEditNumberScreen();
            };
            cand_profile_otpscreen_editnumberBtn.Clicked += editnumberClick;

            otpresendClick = async (s, e) =>
            {
                await ResendCode();
            };
            cand_profile_otpscreen_resendBtn.Clicked += otpresendClick;
        }

        /// <summary>
        /// Detaches every handler that RegisterActions attached. The sign-in page exists only after
        /// SetSignInOptionPage has run, hence the null check before removing its exception
        /// callback.
        /// </summary>
        void DeRegisterActions()
        {
            cand_profile_virtualJobs_backBtn.Clicked -= backButtonClicked;
            cand_profile_virtualJobs_loginBtn.Clicked -= loginButtonClick;
            cand_profile_virtualJobs_signUpBtn.Clicked -= signUpClick;
            cand_profile_otpscreen_editnumberBtn.Clicked -= editnumberClick;
            cand_profile_otpscreen_resendBtn.Clicked -= otpresendClick;
            if (signInPage != null)
            {
                signInPage.ExceptionCallback -= SignInPage_ExceptionCallback;
            }
        }

        /// <summary>
        /// The handlers stay detached until RegisterActions runs again, so taps made while the page
        /// is hidden do nothing.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            DeRegisterActions();
        }

        /// <summary>
        /// Returning true tells Xamarin.Forms the back press has been handled, so the default pop
        /// does not happen and GoBack decides where to go.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            GoBack();
            return true;
        }

        /// <summary>
        /// When this page is the only one on the navigation stack there is nothing to pop, so the
        /// welcome screen is opened in its place.
        /// </summary>
        async void GoBack()
        {
            if (Navigation.NavigationStack.Count > 1)
            {
                await NavigateBackToPreviousPage();
            }
            else
            {
                await NavigateToNextPage(new WelcomeScreen());
            }
        }

        /// <summary>
        /// Records the ids of the card at the given index so the job can be used after sign-in,
        /// then opens the login sign-in options. Errors are only logged, including an index that is
        /// out of range.
        /// </summary>
        async Task Apply(int index)
        {
            try
            {
                jobstack.EnableLearnmore = true;
                JobCardsData offer = jobstack.ListOfCards[index];
                ProfileService.Instance()
                    .SaveSelectedJobDetails(offer.jobOrderId, offer.groupId, offer.RoleId);
                await PopulateSignInOptionScreen("navigation_login");
            }
            catch (Exception ex)
            {
                Logger.Log("TopJobs_Apply", ex, AppLogLevel.Error, ErrorInducedIn.Candidate);
            }
        }

        async Task SignUp()
        {
            await PopulateMobilenumberEntryScreen();
        }

        /// <summary>
        /// An index past the end of the list means the cards are out of step with the display, so
        /// the stack data is reloaded from the view model and nothing is removed.
        /// </summary>
        async Task DeclineOffer(int index)
        {
            if (jobstack.ListOfCards != null && jobstack.ListOfCards.Count <= index)
            {
                jobstack = vmobj.GetJobCardsData(null);
                return;
            }

            JobCardsData offer = jobstack.ListOfCards[index];
            try
            {
                // The connectivity check runs before the card is removed, so without a connection
                // the card stays and the error alert is shown instead.
                Common.CheckInternetIsAvailable();
                jobstack.ListOfCards.Remove(jobstack.ListOfCards[index]);

                // On Android the displayed stack is removed from the container and rebuilt from
                // the shortened list; on other platforms the stack removes its top card itself.
                if (Device.RuntimePlatform == Device.Android)
                {
                    if (cand_profile_virtualJobs_CardStackContainer.Children.Count > 0)
                    {
                        cand_profile_virtualJobs_CardStackContainer.Children.RemoveAt(0);
                    }

                    CreateStack(jobstack);
                }
                else
                {
                    jobstack.RemoveCardFromJobOfferStackView();
                }

                // Switches to the empty-offers layout once the last card has been declined.
                if (jobstack.ListOfCards.Count > 0)
                {
                    EmptyOffersLayout.IsVisible = false;
                    JobOffersLayout.IsVisible = true;
                }
                else
                {
                    JobOffersLayout.IsVisible = false;
                    EmptyOffersLayout.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Top jobs", ex);
                await HandleExceptionAlert(ex);
            }
        }

        /// <summary>
        /// Sizes the card stack to the screen, sets its localized texts, and routes the apply
        /// action to Apply and the other card action to DeclineOffer, both with the card index. The
        /// container is cleared first, so only one stack occupies cell 0,0. If setup fails, the
        /// empty-offers layout is shown instead.
        /// </summary>
        void CreateStack(JobOffersStack stcCardViewer)
        {
            try
            {
                stcCardViewer.HorizontalOptions = LayoutOptions.CenterAndExpand;
                stcCardViewer.VerticalOptions = LayoutOptions.StartAndExpand;
                stcCardViewer.ScreenHeight = App.ScreenHeight;
                stcCardViewer.ScreenWidth = App.ScreenWidth;

                stcCardViewer.LearnMoreButtonText = Localize.GetString("res_can_profile_virtualjobs_apply", string.Empty);

                stcCardViewer.TitleMsg = Localize.GetString("res_can_profile_virtualJobs_jobOfferMsg", string.Empty);
                stcCardViewer.RegisterActionLearnMore(async (obj) => { await Apply(obj); });
                stcCardViewer.RegisterAction(async (obj) => { await DeclineOffer(obj); });
                cand_profile_virtualJobs_CardStackContainer.Children.Clear();
                cand_profile_virtualJobs_CardStackContainer.Children.Add(stcCardViewer, 0, 0);
            }
            catch (Exception e)
            {
                HideActivityIndicator();
                EmptyOffersLayout.IsVisible = true;
                JobOffersLayout.IsVisible = false;
                Logger.Log("create stack", e, AppLogLevel.Error, ErrorInducedIn.Xamarin);
            }
        }

        /// <summary>
        /// Builds a fresh stack from the view model and hands it to CreateStack, replacing whatever
        /// stack is shown.
        /// </summary>
        void UpdateUI()
        {
            jobstack = vmobj.CreateStack();
            CreateStack(jobstack);
        }

        /// <summary>
        /// Any non-empty language list shows the picker button and fills the picker. The login
        /// button then gets a negative right margin to sit beside the picker button, and on screens
        /// shorter than 600 units its font drops to 12. An empty list hides the picker button, and
        /// a null list changes nothing.
        /// </summary>
        void SetLanguageSelection()
        {
            try
            {
                List<string> supportedLanguages = vmobj.GetSupportedLanguages();
                if (supportedLanguages != null)
                {
                    if (supportedLanguages.Count >= 1)
                    {
                        cand_profile_select_languageBtnImg.IsVisible = true;
                        cand_profile_select_languageBtn.IsVisible = true;
                        cand_supportLanguages.ItemsSource = supportedLanguages;
                        cand_profile_select_languageBtn.Clicked += RightBarButton_Clicked;
                        cand_profile_virtualJobs_loginBtn.Margin = new Thickness(0, 0, -15, 0);
                        if (App.ScreenHeight < 600)
                        {
                            cand_profile_virtualJobs_loginBtn.FontSize = 12;
                        }
                    }
                    else
                    {
                        cand_profile_select_languageBtnImg.IsVisible = false;
                        cand_profile_select_languageBtn.IsVisible = false;
                        cand_profile_virtualJobs_loginBtn.Margin = new Thickness(0, 0, 12, 0);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log("SetLanguageSelection", e, AppLogLevel.Error, ErrorInducedIn.XamarinTest);
            }
        }

        /// <summary>
        /// Runs when the picker closes. It applies the selected index, clears the flag so the next
        /// tap can open the picker again, and then asks the view model to set the page.
        /// </summary>
        void UnfocusedItem(object sender, FocusEventArgs e)
        {
            MyPicker mypicker = sender as MyPicker;
            vmobj.SetLanguage(mypicker.SelectedIndex);
            selectLanguageClicked = false;
            vmobj.SetPage();
        }

        /// <summary>
        /// Focusing the picker opens it, and the flag stops repeated taps from reopening it until
        /// UnfocusedItem clears the flag.
        /// </summary>
        void RightBarButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (!selectLanguageClicked)
                {
                    cand_supportLanguages.Focus();
                    selectLanguageClicked = true;
                }
            }
            catch (Exception ex)
            {
                selectLanguageClicked = true;
                Logger.Log("RightBarButton_Clicked", ex, AppLogLevel.Error, ErrorInducedIn.XamarinTest);
            }
        }

        /// <summary>
        /// Slides the pop-up down by one screen height over 500 ms, then hides it and resets it to
        /// the mobile number screen with an empty number and loading off, so the next opening
        /// starts from that screen.
        /// </summary>
        async Task HideMobilenumberEntryScreen()
        {
            await PopUpScreen.TranslateTo(0, App.ScreenHeight, 500, Easing.Linear);
            PopUpScreen.IsVisible = false;
            PopupHeading.Text = Localize.GetString("res_cand_reg_mobilenumber_Popupheading", "");
            MobilenumberScreen.IsVisible = true;
            OTPnumberScreen.IsVisible = false;
            SignInOptionScreen.IsVisible = false;
            signInPage.IsPageVisible = false;
            vmobj.MobileNumber = string.Empty;
            vmobj.Loading = false;
        }

        /// <summary>
        /// The pop-up is made visible before it moves so the 500 ms slide up is seen. It shows
        /// whichever inner screen was last left visible.
        /// </summary>
        async Task PopulateMobilenumberEntryScreen()
        {
            PopUpScreen.IsVisible = true;
            await PopUpScreen.TranslateTo(0, 0, 500, Easing.Linear);
        }

        /// <summary>
        /// Replaces signInPage with a new SignInOptions, hosts its content in the container, and
        /// copies its binding context so that the bindings inside the content still resolve.
        /// </summary>
        void SetSignInOptionPage(string page, UserSource user = UserSource.UserJob)
        {
            signInPage = new SignInOptions(page, user);
            signInOption_contentView.Children.Clear();
            signInOption_contentView.Children.Add(signInPage.Content);
            signInOption_contentView.BindingContext = signInPage.BindingContext;
        }

        /// <summary>
        /// "navigation_login" always rebuilds the sign-in page. "navigation_register" rebuilds it
        /// only when the heading still shows the login header, that is when the current page was
        /// built for login. Any other value keeps the current page and heading. In every case the
        /// pop-up is then switched to the sign-in option screen and slid up over 500 ms.
        /// </summary>
        async Task PopulateSignInOptionScreen(string page)
        {
            if (page == "navigation_login")
            {
                SetSignInOptionPage(page, UserSource.UserJob);

                PopupHeading.Text = Localize.GetString("res_can_profile_login_loginheader", "");
            }

            else if (page == "navigation_register")
            {
                if (PopupHeading.Text ==
                    Localize.GetString("res_can_profile_login_loginheader", ""))
                {
                    SetSignInOptionPage(page, UserSource.UserJob);
                }

                PopupHeading.Text = Localize.GetString("res_cand_reg_mobilenumber_Popupheading", "");
            }

            PopUpScreen.IsVisible = false;
            MobilenumberScreen.IsVisible = false;
            OTPnumberScreen.IsVisible = false;
            SignInOptionScreen.IsVisible = true;
            signInPage.IsPageVisible = true;
            PopUpScreen.IsVisible = true;
            await PopUpScreen.TranslateTo(0, 0, 500, Easing.Linear);
        }
    }
}
