/*
 * Runs a web sign-in by pushing a popup page whose WebView loads the sign-in URL, then waits on a
 * TaskCompletionSource for the outcome. SignInAsync creates that source and a fresh state and
 * nonce before opening the popup. A redirect to the app's custom scheme reaches Callback, which
 * parses the account and completes the task, and closing the popup completes it with a null
 * account.
 */
using System;
using DraveRel.DependencyServiceInterfaces;
using System.Threading.Tasks;

using Xamarin.Forms;

using Rg.Plugins.Popup.Pages;
using DraveRel.Models;
using Rg.Plugins.Popup.Extensions;
using DraveRel.Utilities;
using DraveRel.Core;

namespace DraveRel.UI.Profile.Views.SocialSignin.AppleSignIn.Services
{
    public class WebAppleSignInService : IAppleSignInWebService, IAppleSignInService
    {
        public bool IsAvailable => true;

        WebView _webView;
        PopupPage _popup;
        string currentState, currentNonce;

        /// <summary>
        /// Shared by SignInAsync, Callback and OnDisappearing, and replaced on each SignInAsync
        /// call, so only the latest attempt can be completed.
        /// </summary>
        TaskCompletionSource<(AppleAccount, bool)> tcsAccount;

        void SetupPopup(string url)
        {
            _webView = new WebView
            {
                Source = new UrlWebViewSource { Url = url }
            };
            _webView.Navigating += HandleReturnUrl;
            _popup = new PopupPage
            {
                Content = _webView
            };
            _popup.Disappearing += OnDisappearing;

        }

        void OnDisappearing(object sender, EventArgs e)
        {
            _webView.Navigating -= HandleReturnUrl;
            // Runs both when the user dismisses the popup and after HandleReturnUrl pops it. In
            // the second case the task is already complete, so this has no effect and the true
            // flag is returned only on dismissal.
            tcsAccount.TrySetResult((null, true));
        }

        async void HandleReturnUrl(object sender, WebNavigatingEventArgs e)
        {
            var url = e.Url;
            // Other navigations are left alone, so the WebView keeps loading pages.
            if (url.StartsWith("evvatra://"))
            {
                Callback(url);
                await _popup.Navigation.PopPopupAsync();
            }
        }

        async Task OpenBrowser(string url)
        {
            SetupPopup(url);
            await _popup.Navigation.PushPopupAsync(_popup, true);
        }



        public bool Callback(string url)
        {
            Logger.Log("WebAppleSignInService", "url: " + url?.Split('?', '#')[0], AppLogLevel.Verbose, ErrorInducedIn.viaSignUp);
            if (!url.StartsWith("evvatra://"))
            {
                return false;
            }

            // Parsing happens only while the current attempt is pending. A redirect arriving after
            // completion, or before any SignInAsync call, goes straight to the fallback below.
            if (tcsAccount != null && !tcsAccount.Task.IsCompleted)
            {
                try
                {
                    var account = WebAppleAccount.FromUrl(url);
                    Logger.Log("WebAppleSignInService", "account: " + account.Name, AppLogLevel.Verbose, ErrorInducedIn.viaSignUp);
                    if (!account.IdToken.Nonce.Equals(currentNonce))
                    {
                        tcsAccount.TrySetException(new InvalidOperationException("Invalid or non-matching nonce returned"));
                    }

                    tcsAccount.TrySetResult((account, false));
                }
                catch (Exception e)
                {
                    Logger.Log("WebAppleSignInService", "exception: " + e.Message, AppLogLevel.Verbose, ErrorInducedIn.viaSignUp);
                    tcsAccount.TrySetException(e);
                }
            }
            // If nothing above completed the task, it finishes with a null account and a false
            // flag. After a successful parse this call does nothing.
            tcsAccount?.TrySetResult((null, false));

            return false;
        }

        public async Task<(AppleAccount, bool)> SignInAsync()
        {
            tcsAccount = new TaskCompletionSource<(AppleAccount, bool)>();

            // Regenerated for each attempt, and Callback compares the token's nonce claim against
            // currentNonce.
            currentState = Util.GenerateState();
            currentNonce = Util.GenerateNonce();

            var url = "https://prod-t2-api.evvatra.example/auth/apple?state=" + currentState + "&nonce=" + currentNonce;

            Logger.Log("WebAppleSignInService", "Apple Sign in url: " + url, AppLogLevel.Verbose, ErrorInducedIn.viaSignUp);

            // Returns once the popup is shown. The result comes later, when Callback or
            // OnDisappearing completes tcsAccount.
            await OpenBrowser(url);

            return await tcsAccount.Task;
        }
    }
}
