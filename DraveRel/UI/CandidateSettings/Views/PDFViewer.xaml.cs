/*
 * Displays a titled page whose web view shows either a remote document from a URL or supplied
 * HTML, with back and forward buttons for browsing inside it. Each constructor binds a new view
 * model, loads its content, then attaches a Navigating handler that hands mailto links to the
 * device's mail client. The isWebViewLoaded flag is cleared whenever the page appears or
 * disappears and is set when a navigation completes, and the mail handoff acts only while it is
 * set. On iOS the code uses the web view's history properties, and on other platforms its
 * function-based probes. The loading indicator is driven only on iOS.
 */
using System;
using System.Net;
using Core.Base;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.UI.CandidateSettings.ViewModels;
using DraveRel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.CandidateSettings.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PDFViewer : BaseView
    {
        /// <summary>
        /// Set only by the URL constructor and read by LoadPageContent.
        /// </summary>
        string _url;
        PDFViewerVM vm;
        HtmlWebViewSource _source;
        /// <summary>
        /// Gates OpenEmailClient.
        /// </summary>
        public bool isWebViewLoaded;

        public PDFViewer(string header, string url, bool isNavigationRequired = false)
        {
            // InitializeComponent must run first because the header label and web view it creates
            // are used right after.
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new PDFViewerVM();
            BindingContext = vm;
            vm.IsNavigationEnabled = isNavigationRequired;
            can_pdfviewer_header_label.Text = header;
            _url = url;
            LoadPageContent();
            SetURLClicked();
        }
        public PDFViewer(string header, HtmlWebViewSource source, bool isNavigationRequired = false)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new PDFViewerVM();
            BindingContext = vm;
            vm.IsNavigationEnabled = isNavigationRequired;
            can_pdfviewer_header_label.Text = header;
            // The HTML constructor leaves _url null, so LoadPageContent plays no part here.
            _source = source;
            LoadHtmlContentInWebViewer();
            SetURLClicked();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Each appearance starts as not loaded, so mail links are ignored until the next
            // navigation completes.
            isWebViewLoaded = false;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            isWebViewLoaded = false;
        }
        /// <summary>
        /// For iOS using ActivityIndicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void NavigatingWebView(object sender, WebNavigatedEventArgs e)
        {
            ShowActivityIndicator(true);
        }
        void NavigatedWebView(object sender, WebNavigatedEventArgs e)
        {
            ShowActivityIndicator(false);
            // Enables the mail handoff, then refreshes button visibility from the new history.
            isWebViewLoaded = true;
            SetBrowserBackForwardButton();
        }
        /// <summary>
        /// Back button clicked event handler
        /// </summary>
        /// <param name="sender">sender objext</param>
        /// <param name="e">Event object</param>
        void WorkerHandbookBackBtn_Clicked(object sender, System.EventArgs e)
        {
            NavigateBackToPreviousPage();
        }
        /// <summary>
        /// Shows the pdf using the URL
        /// </summary>
        void LoadPageContent()
        {
            // A null, empty or whitespace URL leaves the web view untouched.
            if(!string.IsNullOrWhiteSpace(_url))
            {
                cd_enmployee_handbook_pdfView.Source = _url;
                if (Device.RuntimePlatform == "Android")
                {
                    if(_url.Contains(".pdf"))
                    {
                        string url = System.Net.WebUtility.UrlEncode(_url);
                        cd_enmployee_handbook_pdfView.Source = string.Concat("https://drive.google.com/viewerng/viewer?embedded=true&url=", url.Trim());
                    }
                    else
                    {
                        cd_enmployee_handbook_pdfView.Source = _url.Trim();
                    }
                }
                else
                {
                    // On other platforms the trimmed string is parsed as a Uri and AbsoluteUri
                    // returns its escaped form, so a space becomes %20. A string that is not an
                    // absolute URI throws UriFormatException out of the constructor.
                    cd_enmployee_handbook_pdfView.Source = new Uri(_url.Trim()).AbsoluteUri;
                }
                ShowActivityIndicator(false);
            }
        }
        /// <summary>
        /// Opens mail links clicked in the webview in the email client
        /// </summary>
        void SetURLClicked()
        {
            cd_enmployee_handbook_pdfView.Navigating += (sender, e) =>
            {
                // The ordinal comparison is case-sensitive, so a link starting with "MAILTO" is
                // not intercepted.
                if (e != null && e.Url != null && e.Url.StartsWith("mailto", StringComparison.Ordinal))
                {
                    OpenEmailClient(e);
                }
            };
        }
        /// <summary>
        /// Sets Device.OpenUri(new Uri(mailURL))
        /// </summary>
        /// <param name="e">WebNavigatingEventArgs</param>
        void OpenEmailClient(WebNavigatingEventArgs e)
        {
            // Before any navigation has completed, nothing happens here and the web view handles
            // the mailto navigation itself.
            if (isWebViewLoaded)
            {
                try
                {
                    Device.OpenUri(new System.Uri(e.Url));
                    // Cancelling stops the web view from also loading the mailto URL. This line is
                    // reached only if OpenUri did not throw.
                    e.Cancel = true;
                    ShowActivityIndicator(false);
                }
                catch (Exception ex)
                {
                    // A malformed address makes the Uri constructor throw. The error is logged and
                    // the navigation is not cancelled.
                    Logger.Log("PDFViewer " + string.Format("Failed to open email client/ invalid email ID in webview: {0}", e.Url), ex, AppLogLevel.HIGH);
                }
            }
        }
        /// <summary>
        /// Loads the HTML content into the webview
        /// </summary>
        void LoadHtmlContentInWebViewer()
        {
            // Only non-empty HTML is loaded. Empty content leaves the view blank.
            if (_source.Html != null && _source.Html.Length > 0)
            {
                ShowActivityIndicator(false);
                cd_enmployee_handbook_pdfView.Source = _source;
            }
        }
        /// <summary>
        /// Back button clicked event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event object</param>
        void WebViewBackClicked(object sender, System.EventArgs e)
        {
            // iOS reads the CanGoBack property, while other platforms ask the custom view's
            // CanGoBackFunction. In both cases nothing happens when there is no history.
            if (Device.RuntimePlatform == "iOS")
            {
                if (cd_enmployee_handbook_pdfView.CanGoBack)
                {
                    cd_enmployee_handbook_pdfView.GoBack();
                }
            }
            else
            {
                if (cd_enmployee_handbook_pdfView.CanGoBackFunction.Invoke())
                {
                    cd_enmployee_handbook_pdfView.GoBack();
                }
            }
        }
        /// <summary>
        /// Forward button clicked event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event object</param>
        void WebViewForwardClicked(object sender, System.EventArgs e)
        {
            // Works like WebViewBackClicked, but for forward history.
            if (Device.RuntimePlatform == "iOS")
            {
                if (cd_enmployee_handbook_pdfView.CanGoForward)
                {
                    cd_enmployee_handbook_pdfView.GoForward();
                }
            }
            else
            {
                if (cd_enmployee_handbook_pdfView.CanGoForwardFunction.Invoke())
                {
                    cd_enmployee_handbook_pdfView.GoForward();
                }
            }
        }
        /// <summary>
        /// Shows Activity indicator if platform is ios
        /// </summary>
        /// <param name="isProgress">Progress status (true/false)</param>
        public void ShowActivityIndicator(bool isProgress)
        {
            // On other platforms the call is ignored, so vm.Loading keeps its value there.
            if (Device.RuntimePlatform == "iOS")
            {
                vm.Loading = isProgress;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                // The hardware back press first steps back through web history, and returning true
                // consumes it. Only when there is no history does the default page navigation run.
                if (cd_enmployee_handbook_pdfView.CanGoBackFunction.Invoke())
                {
                    cd_enmployee_handbook_pdfView.GoBack();
                    return true;
                }
                else
                {
                    return base.OnBackButtonPressed();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PDFViewer - OnBackButtonPressed", ex, AppLogLevel.HIGH, ErrorInducedIn.LIBRARY);
                // After a failure, returning false leaves the press to the system's default
                // handling.
                return false;
            }
        }

        void SetBrowserBackForwardButton()
        {
            // Runs after each completed navigation, so each button is hidden when there is no
            // history in its direction.
            if (Device.RuntimePlatform == "iOS")
            {
                btnGoBack.IsVisible = cd_enmployee_handbook_pdfView.CanGoBack;
                btnGoForward.IsVisible = cd_enmployee_handbook_pdfView.CanGoForward;
            }
            else
            {
                btnGoBack.IsVisible = cd_enmployee_handbook_pdfView.CanGoBackFunction.Invoke();
                btnGoForward.IsVisible = cd_enmployee_handbook_pdfView.CanGoForwardFunction.Invoke();
            }
        }
    }
}
