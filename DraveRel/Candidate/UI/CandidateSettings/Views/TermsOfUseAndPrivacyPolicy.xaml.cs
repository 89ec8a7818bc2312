/*
 * Shows a Terms of Use or Privacy Policy document in a web view and, during onboarding or
 * registration, records the candidate's acceptance of the terms and submits their profile. The
 * constructor picks the layout and document type from the screen name, then queues the document
 * load on the main thread. The submit button runs SubmitProfile, which either hands off to
 * onboarding or checks the terms checkbox, saves consents, submits through the view model and
 * optionally uploads a saved profile photo. After a successful submit, the page routes the user
 * through a notification opt-in page or straight to the dashboard or job matches, depending on
 * device notification state.
 */
using Core.Base;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core;
using DraveRel.Utilities;
using DraveRel.Core.DependencyServices;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Core.CustomControls;
using DraveRel.Candidate.Models;
using System.Collections.Generic;
using DraveRel.UI.Profile.Views;
using System.Text.RegularExpressions;

namespace DraveRel.Candidate.UI.CandidateSettings.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsOfUseAndPrivacyPolicy : BaseView
    {
        TermsOfUseAndPrivacyPolicyVM vm;
        /// <summary>
        /// Keeps the submit handler as a field so the same delegate instance that was attached to
        /// the button's Clicked event stays reachable.
        /// </summary>
        EventHandler submitButtonClicked;
        DocumentRequest doc;
        bool isPrivacy = false;
        /// <summary>
        /// Set by CandidateSubmitClicked and read right after it in SubmitProfile to stop the flow
        /// when the server returned an error message.
        /// </summary>
        bool submitSucceeded = false;
        TermsOfUseAndPrivacyPolicyScreenName screenName;
        readonly string uncheckedImage = "\ue836";
        readonly string checkedImage = "\ue86c";
        #region Registration
        public TermsOfUseAndPrivacyPolicy(TermsOfUseAndPrivacyPolicyScreenName screenName, string userType = null)
        {
            this.screenName = screenName;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            SetClickandTapEvents();
            doc = new DocumentRequest();
            // The view model must exist before LoadConsentDocumentAsync runs, because that method
            // reads cached documents through it.
            BindingContext = vm = new TermsOfUseAndPrivacyPolicyVM(userType);
            if (Device.RuntimePlatform == "Android")
            {
                candi_TC_back.HeightRequest = 35;
                candi_settings_About_notificationBtn.Margin = new Thickness(0, -10, 0, 0);
            }
            SetUI(screenName);
            // isPrivacy is set here, before the queued load below runs, so
            // LoadConsentDocumentAsync picks the privacy document rather than the terms.
            if (screenName == TermsOfUseAndPrivacyPolicyScreenName.PrivacyPolicy)
                isPrivacy = true;
            Device.BeginInvokeOnMainThread(async () => 
            {
                await LoadConsentDocumentAsync();
            });
           
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if(screenName == TermsOfUseAndPrivacyPolicyScreenName.PrivacyPolicy)
            {
                candi_settings_About_headingLabel_About.Text = Localize.GetString("res_candi_settings_PrivacyPolicy_headingLabel_PrivacyPolicy") ;
                // Shrinks long localized headings: a length of 26 to 29 gives size 15, and a
                // length of 31 or more gives 12.5. Lengths of 25 or less, and exactly 30, keep the
                // XAML font size.
                if (candi_settings_About_headingLabel_About.Text.Length > 25 && candi_settings_About_headingLabel_About.Text.Length < 30)
                {
                    candi_settings_About_headingLabel_About.FontSize = 15;
                }
                else if (candi_settings_About_headingLabel_About.Text.Length > 30)
                {
                    candi_settings_About_headingLabel_About.FontSize = 12.5;
                }
                if (Device.RuntimePlatform == "iOS")
                {
                    candi_settings_About_headingLabel_About.HeightRequest = 18;
                }
                else
                {
                    candi_settings_About_headingLabel_About.HeightRequest = 25;
                }
            }
            else
            {
                candi_settings_About_headingLabel_About.Text = Localize.GetString("res_candi_jobOffers_TC_headingLabel_TC");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        /// <summary>
        /// Disables the submit and back controls while a request is running, so the flow cannot be
        /// started twice or left midway. StopActivityIndicator reverses every change.
        /// </summary>
        public void RunActivityIndicator()
        {
            cand_profile_uploadPhoto_submitBtn.IsEnabled = false;
            can_joboffers_emailSupport_backBtnImage.IsEnabled = false;
            candi_TC_back.IsEnabled = false;
            candi_CP_activityIndicator.IsEnabled = true;
            candi_CP_activityIndicator.IsVisible = true;
            candi_CP_activityIndicator.IsRunning = true;
        }

        public void StopActivityIndicator()
        {
            cand_profile_uploadPhoto_submitBtn.IsEnabled = true;
            can_joboffers_emailSupport_backBtnImage.IsEnabled = true;
            candi_TC_back.IsEnabled = true;
            candi_CP_activityIndicator.IsVisible = false;
            candi_CP_activityIndicator.IsEnabled = false;
            candi_CP_activityIndicator.IsRunning = false;
        }
        public void SetUIForRegistration()
        {
            // In registration mode, the web view spans one row, which leaves room in the grid for
            // the checkbox and submit controls.
            Grid.SetRowSpan(candi__TC__webviewGrid, 1);
        }
        public void SetUIForNonRegistration()
        {
            // Plain viewing modes (TermsOfUse, PrivacyPolicy) let the web view span three rows.
            // Every other screen name takes the registration layout.
            Grid.SetRowSpan(candi__TC__webviewGrid, 3);
        }
        public void SetUI(TermsOfUseAndPrivacyPolicyScreenName screenName)
        {
            if (screenName == TermsOfUseAndPrivacyPolicyScreenName.TermsOfUse || screenName == TermsOfUseAndPrivacyPolicyScreenName.PrivacyPolicy)
            {
                SetUIForNonRegistration();
            }
            else
            {
                SetUIForRegistration();
            }
        }

        private async Task SubmitProfile()
        {
            // Onboarding has its own flow and skips the photo and checkbox handling below.
            if (screenName == TermsOfUseAndPrivacyPolicyScreenName.CandidateOnboarding)
            {
                await CandidateOnboarding();
                return;
            }
            DateTime initialTime = DateTime.Now;
            cand_profile_uploadPhoto_submitBtn.IsEnabled = false;
            try
            {
                // The terms-accepted check guards both paths, with and without a saved photo.
                if (DependencyService.Get<IsaveToDisk>().IfFileExists("profileimage.jpeg"))
                {
                    if (!arb_AcceptTerms.Checked)
                    {
                        await DisplayAlert(string.Empty, Localize.GetString("res_cand_profile_uploadPhoto_tcPopup"), Localize.GetString("res_can_ok"));//please accept terms & conditions
                        cand_profile_uploadPhoto_submitBtn.IsEnabled = true;
                        return;
                    }
                    RunActivityIndicator();
                    SetProfilePhotoDetails();
                    await CandidateSubmitClicked();
                    // On failure, CandidateSubmitClicked has already shown the server message. The
                    // finally block still re-enables the controls.
                    if (!submitSucceeded) return;
                    // The photo upload runs in the background without being awaited, so navigation
                    // is not held up by it. Exceptions from the upload do not reach the catch
                    // blocks below.
                    _ = Task.Run(async () => { await vm.Upload(doc); });
                    await NavigationToNextPage();
                    // Logs the elapsed time from initialTime, captured before the checkbox prompt,
                    // to the end of navigation.
                    global::Core.Common.LogTimeTakenEndToEnd("Profile registration with photo", initialTime);
                }
                else
                {
                    if (!arb_AcceptTerms.Checked)
                    {
                        await DisplayAlert(string.Empty, Localize.GetString("res_cand_profile_uploadPhoto_tcPopup"), Localize.GetString("res_can_ok"));//please accept terms & conditions
                        cand_profile_uploadPhoto_submitBtn.IsEnabled = true;
                        return;
                    }
                    RunActivityIndicator();
                    await CandidateSubmitClicked();
                    if (!submitSucceeded) return;
                    await NavigationToNextPage();
                    StopActivityIndicator();
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Treats an unauthorized response as an expired session and sends the user back to
                // the welcome page.
                await DisplayAlert(Localize.GetString("res_cand_alert"), Localize.GetString("res_can_sessionexpiry_message"), Localize.GetString("res_cand_ok"));
                App.SetWelcomePage();
            }
            catch (Exception e)
            {
                Logger.Log("UploadPhoto", "App In background: " + App.IsAppInBackground + e);
                await HandleExceptionAlert(e, errorInducedIn: ErrorInducedIn.Client);
            }
            finally
            {
                StopActivityIndicator();
            }
        }

        /// <summary>
        /// Builds a single-page ProfilePhoto document from the view model's image page. The page is
        /// tagged with a ".jpeg" extension attribute, matching the saved file name.
        /// </summary>
        private void SetProfilePhotoDetails()
        {
            doc.document = new Document();
            doc.document.documentType = DocumentType.ProfilePhoto.ToString();
            doc.document.mediaType = MediaType.Image.ToString();
            DocumentPage dc = vm.SetImage();
            dc.documentPageAttributesList = new Dictionary<string, string>();
            doc.document.documentPages = new List<DocumentPage>();
            dc.documentPageAttributesList.Add("extension", ".jpeg");
            doc.document.documentPages.Add(dc);
        }

        private async Task CandidateOnboarding()
        {
            try
            {
                RunActivityIndicator();
                // Consents are queued on the view model before the onboarding call, so they go out
                // with that request.
                SaveConsentDocuments();
                await vm.CandidateOnboarding();
                StopActivityIndicator();
                // After onboarding, the flow continues to the OTP screen.
                await NavigateToNextPage(new OTPSingleScreen());
            }
            catch (Exception e)
            {
                StopActivityIndicator();
                Logger.Log("UploadPhoto", "CandidateOnboarding" + App.IsAppInBackground + e);
                await HandleExceptionAlert(e, errorInducedIn: ErrorInducedIn.Client);
            }
        }
        private async Task CandidateSubmitClicked()
        {
            SaveConsentDocuments();
            string result = await vm.Submit();
            // An empty or null result from the view model means success. Any other text is an
            // error message for the user.
            submitSucceeded = string.IsNullOrEmpty(result);
            if (!string.IsNullOrEmpty(result))
            {
                await DisplayAlert(string.Empty, result, Localize.GetString("res_cand_ok"));
                StopActivityIndicator();
            }
            else { Helpers.Settings.applySettings("isAlreadyLoggedIn", "1"); }
        }

        private void SaveConsentDocuments()
        {
            List<UserConsents> lst = new List<UserConsents>();
            ConsentDocuments consentDocuments = new ConsentDocuments();
            // Only the CandidateTerms consent is recorded, even when the page was opened for the
            // privacy policy. If no such document is cached, nothing is saved.
            consentDocuments = vm.GetConsentDocuments("CandidateTerms");
            if (consentDocuments != null)
            {
                UserConsents userConsents = new UserConsents();
                userConsents.documentId = consentDocuments.documentId;
                // Whether the consent is accepted mirrors the checkbox state.
                if (arb_AcceptTerms.Checked)
                {
                    userConsents.isAccepted = true;
                }
                else { userConsents.isAccepted = false; }
                lst.Add(userConsents);
                vm.SaveUserConsent(lst);
            }
        }

        public async void NavigationToNextPageWithNoNotification()
        {
            try
            {
                DependencyService.Get<INotificationDependancy>().EnablePushNotifications("TermsOfUse.NavigationToNextPageWithNoNotification");
                // Both applied job order and group ids must be non-zero to open job matches.
                // Otherwise the dashboard is shown.
                if (vm.AppliedJobOrderId() != 0 && vm.AppliedGroupId() != 0)
                {
                    await vm.LoadDashBoardData();
                    App.SetMasterDetailPage(typeof(JobOffers.Views.JobMatches));
                }
                else
                {
                    App.ActiveDashBoard();
                }
            }
            catch (Exception e)
            {
                Logger.Log("UploadPhoto", "NavigationToNextPageWithNoNotification" + e);
                await HandleExceptionAlert(e, errorInducedIn: ErrorInducedIn.Client);
            }
        }
        public async Task NavigationToNextPage()
        {
            if (Device.RuntimePlatform == "Android")
            {
                // Android asks whether notifications are enabled, while iOS asks whether
                // permission was ever requested. Only the NotDetermined state on iOS leads to the
                // opt-in page.
                if (!DependencyService.Get<INotificationDependancy>().CheckNotificationStatusInDevice())
                {
                    await NavigateToNextPage(new NotificationOptIn());
                }
                else
                {
                    // This async void call is not awaited, so the cache clear below can run before
                    // this navigation finishes.
                    NavigationToNextPageWithNoNotification();
                }
            }
            else
            {
                if (await DependencyService.Get<INotificationDependancy>().CheckNotificationStatusIniOS() == NotificationStatusType.NotDetermined)
                {
                    await NavigateToNextPage(new NotificationOptIn());
                }
                else
                {
                    NavigationToNextPageWithNoNotification();
                }
            }
            // Clears the cached consent documents once either navigation path has been started.
            vm.ClearConsentDocsfromCache();
        }

        #endregion

        public async Task LoadConsentDocumentAsync()
        {
            var documentType = isPrivacy == true ? "CandidatePrivacyPolicy" : "CandidateTerms";
            // A cached HTML body is preferred. When none is cached, the web view loads the
            // document URL directly, or an empty source if there is no metadata.
            var htmlResponse = await vm.LoadConsentDocFromCache(documentType);
            // The indicator shown here is hidden by the Navigated handler in the URL case, or
            // after the fixed delay below in the HTML case.
            HandleIndicatorVisibility(true);
            ConsentDocuments docUrlDetail = vm.GetConsentDocuments(documentType);
            if (String.IsNullOrEmpty(htmlResponse) == true)
            {
                candidate_WebViewer.Source = docUrlDetail != null ? docUrlDetail.documentUrl : "";
            }
            else
            {
                var htmlsource = new HtmlWebViewSource();
                if (docUrlDetail != null)
                {
                    // The regex keeps only the scheme, any user info and the host of the document
                    // URL, dropping port, path and query. Relative links inside the cached HTML
                    // then resolve against that site.
                    htmlsource.BaseUrl = Regex.Match(docUrlDetail.documentUrl, @"^(?:https?:\/\/)?(?:[^@\/\n]+@)?(?:www\.)?([^:\/\n]+)").Value;
                }
                htmlsource.Html = htmlResponse;
                candidate_WebViewer.Source = htmlsource;
                // The indicator stays up for a fixed two seconds rather than waiting for a
                // navigation event.
                await Task.Delay(2000);
                HandleIndicatorVisibility(false);
            }
        }
        /// <summary>
        /// Webview's method to cancel external links from opening in webview
        /// </summary>
        private void Candidate_WebViewer_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // Only navigations away from the current source are inspected. The initial load of the
            // document itself passes through.
            if (e.Url.ToString() != Convert.ToString(candidate_WebViewer.Source))
            {
                // One specific site address and mailto links are opened outside the app, and the
                // in-view navigation is cancelled. All other links continue inside the web view.
                if (e.Url == "https://careers.example/" || e.Url.StartsWith("mailto", StringComparison.Ordinal))
                {
                    _ = Xamarin.Essentials.Launcher.OpenAsync(e.Url);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Webview's method to hide the activity indicator once the page has loaded
        /// </summary>
        private void Candidate_WebViewer_Navigated(object sender, WebNavigatedEventArgs e)
        {
            HandleIndicatorVisibility(false);
        }
        public void SetClickandTapEvents()
        {
            // Handlers are attached once from the constructor. Calling this again would attach
            // duplicate handlers.
            candi_TC_back.Clicked += async (sender, e) =>
            {
                await GoBackToSettings();
            };
            submitButtonClicked = async (sender, e) =>
            {
                await SubmitProfile();
            };
            cand_profile_uploadPhoto_submitBtn.Clicked += submitButtonClicked;
        }
        public async Task GoBackToSettings()
        {
            await NavigateBackToPreviousPage();
        }

        /// <summary>
        /// Toggles only the running and visible states, leaving IsEnabled to RunActivityIndicator
        /// and StopActivityIndicator.
        /// </summary>
        private void HandleIndicatorVisibility(bool isIndicatingActivity)
        {
            candi_CP_activityIndicator.IsRunning = isIndicatingActivity;
            candi_CP_activityIndicator.IsVisible = isIndicatingActivity;
        }

    }
}
