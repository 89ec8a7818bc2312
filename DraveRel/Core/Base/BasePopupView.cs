/*
 * Provides a popup page base with three shared services: an app-store rating prompt, turning
 * thrown exceptions into user-facing alerts, and guarded navigation. The rating flow keeps its
 * state in persisted settings: a rated flag, a call counter and the app version last rated.
 * VerifyAppstoreRating updates these on every call, and RateApp checks them before showing an
 * alert and opening a store URL. HandleExceptionAlert sends an exception to one of two handlers
 * that differ mainly in their buttons: the retry handler offers Retry/Cancel and returns the
 * user's choice, the other offers OK. Both refill the message fields through SetErrorMessage
 * before choosing text by the exception's exact type.
 */
using Core.Exceptions;
using Core.Helpers;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Pages;
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Core.Base
{
    /// <summary>
    /// Popup pages inherit from this class to get the rating prompt, the exception alerts and
    /// single-push navigation.
    /// </summary>
    public class BasePopupView : PopupPage
    {
        /// <summary>
        /// Set to true by NavigateToNextPage before it pushes a page, and cleared in OnAppearing,
        /// so a second tap is ignored while a push is in progress.
        /// </summary>
        public bool IsExcecutingNavigation;

        /// <summary>
        /// Label of the single dismiss button used by every alert in HandleOkExceptions.
        /// </summary>
        readonly string okMessege = "OK";
        /// <summary>
        /// These message fields all start empty and are filled by SetErrorMessage at the start of
        /// each exception handler. Any alert shown before that call would have blank text.
        /// </summary>
        string networkFailed = "";
        string serverTimeOut = "";
        string opFailed = "";
        string alertmsg = "";
        string genericErrorMessage = "";
        string openItunes = "";
        string forbidden = "";
        string sasExpired = "";
        string versionExpired = "";
        /// <summary>
        /// SetErrorMessage does not assign this field, so it keeps its initial value as the
        /// InvalidVideoSizeException alert title.
        /// </summary>
        readonly string invalidVideo = "";
        string customMessage = "";
        string CancelMessege = "";
        string retryMessege = "";
        string timeOut = "";
        string noNetwork = "";
        string bookSlotErrorHeader = "";
        string unableToBookGigErrorHeader = "";
        string loginFailedErrorHeader = "";
        string profileLockedErrorHeader = "";
        string callSupportMessage = "";
        public BasePopupView() { }

        /// <summary>
        /// Runs each time the popup is shown again, including when the user returns to it from a
        /// pushed page.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Re-enables NavigateToNextPage. If a push threw earlier, the flag stays true until
            // this point.
            IsExcecutingNavigation = false;
        }

        /// <summary>
        /// Asks the user to rate the app and opens the store page on consent.
        /// </summary>
        public async Task RateApp(string title = "Rate our App", string androidmessages = "message",
                                  string iOSMessage = "message", string okAction = "Rate now",
                                  string cancelAction = "May be later")
        {
            try
            {
                string message = string.Empty;
                // Picks the message text for the current platform. Any platform other than Android
                // gets the iOS text.
                if (Device.RuntimePlatform == Device.Android)
                {
                    message = androidmessages;
                }
                else
                {
                    message = iOSMessage;
                }

                // VerifyAppstoreRating always runs first and updates the counters on every call.
                // The `&&` short-circuits, so the platform service's RateApp is called only when a
                // rating is still due, and a true result from it skips the alert.
                if (VerifyAppstoreRating() && !DependencyService.Get<INotificationDependancy>().RateApp())
                {
                    if (await DisplayAlert(title, message, okAction, cancelAction))
                    {
                        // Accepting records the rating against the current app version and resets
                        // the counter. VerifyAppstoreRating compares against these values on later
                        // calls.
                        Settings.applySettings("ratedInAppStore", "true");
                        Settings.applySettings("lastratedAppVersion", Api.AppVersion);
                        Settings.applySettings("ratedcount", "0");
                        // On a platform or app name that GetAppRatingStoreURL does not cover, the
                        // URL is empty and `new Uri` throws. The catch below then logs the error
                        // after the settings were already written.
                        Device.OpenUri(new Uri(GetAppRatingStoreURL()));
                        Logger.Log("Navigated to appstore", "Id :" + Common.GetUserUniqueId(), AppLogLevel.Warning,
                                   ErrorInducedIn.Mobile, false, "", false);
                        // Returns early so that only a declined prompt reaches the "Not Navigated"
                        // log below.
                        return;
                    }
                    Logger.Log("Not Navigated to appstore", "id :" + Common.GetUserUniqueId(), AppLogLevel.Warning,
                               ErrorInducedIn.Mobile, false, "", false);
                }
            }
            catch (Exception exception)
            {
                // Also catches a non-numeric "ratedcount" setting, which makes Convert.ToInt32 in
                // VerifyAppstoreRating throw.
                Logger.Log("RateApp", exception, AppLogLevel.Error, ErrorInducedIn.Mobile, false, "");
            }
        }

        /// <summary>
        /// Checks whether the user should be asked to rate the app.
        /// </summary>
        /// <returns><c>true</c> if the app has not been rated yet.</returns>
        bool VerifyAppstoreRating()
        {
            // Keeps the persisted counter and flag up to date and returns true while the rated
            // flag is "false". It writes settings even when it returns false.
            bool askForRating = false;
            // Seeds missing settings, so the Convert and Equals calls below never see null or
            // blank values.
            if (string.IsNullOrWhiteSpace(Settings.getSettings("ratedInAppStore")))
            {
                Settings.applySettings("ratedInAppStore", "false");
            }
            if (string.IsNullOrWhiteSpace(Settings.getSettings("ratedcount")))
            {
                Settings.applySettings("ratedcount", "0");
            }

            // Re-arms the prompt for a new version. After an accepted rating at version A the
            // counter goes 0→1→2→3. On a later call with the count at 3 and the app now at version
            // B, the counter resets to 0 and the flag to "false", so the user is asked again.
            // While still on version A, the counter just keeps growing and no prompt is shown.
            if (Convert.ToInt32(Settings.getSettings("ratedcount")) > 2
                && Settings.getSettings("lastratedAppVersion") != Api.AppVersion)
            {
                Settings.applySettings("ratedcount", "0");
                Settings.applySettings("ratedInAppStore", "false");
            }
            else
            {
                // Counts calls since the last reset. This is every call to RateApp, not only the
                // times the prompt was shown.
                int ratedCount = Convert.ToInt32(Settings.getSettings("ratedcount")) + 1;
                Settings.applySettings("ratedcount", ratedCount.ToString());
            }

            // Ordinal, case-sensitive comparison, so only the exact text "false" written by this
            // class triggers the prompt.
            if (Settings.getSettings("ratedInAppStore").Equals("false"))
            {
                askForRating = true;
            }
            return askForRating;
        }

        /// <summary>
        /// Gets the app rating store URL.
        /// </summary>
        /// <returns>The app rating store URL.</returns>
        string GetAppRatingStoreURL()
        {
            string storeUrl = "";
            // The URL is chosen by platform and by the app name reported by Logger. Only the
            // "Candidate" and "Client" names on iOS or Android match.
            if (Device.RuntimePlatform == Device.iOS && Logger.AppName == "Candidate")
            {
                storeUrl = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=1168029737&onlyLatestVersion=true&pageNumber=0&sortOrdering=1";
            }
            else if (Device.RuntimePlatform == Device.iOS && Logger.AppName == "Client")
            {
                storeUrl = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=1177925873&onlyLatestVersion=true&pageNumber=0&sortOrdering=1";
            }
            else
           if (Device.RuntimePlatform == Device.Android
           && Logger.AppName == $"{"Candidate"}")
            {
                storeUrl = "https://play.google.com/store/apps/details?id=com.evvatra.worker&hl=en";
            }
            else if (Device.RuntimePlatform == Device.Android
            && Logger.AppName == "Client")
            {
                storeUrl = "https://play.google.com/store/apps/details?id=com.evvatra.client&hl=en";
            }

            // Stays empty when no branch matches.
            return storeUrl;
        }
        /// <summary>
        /// Public entry point for pages. Returns true only when the user picks the affirmative
        /// button: Retry in the retry flow, or the Call Support choice on a locked account. Every
        /// other outcome returns false.
        /// </summary>
        public async Task<bool> HandleExceptionAlert(Exception exception, bool retryRequired = false,
                                                                  ErrorInducedIn errorInducedIn = ErrorInducedIn.Mobile,
                                                             string title = "")
        {
            bool status = false;
            if (retryRequired)
            {
                // Because the handlers' caller-info parameters are filled in at this call site,
                // any log they write names HandleExceptionAlert and this file rather than the page
                // that caught the exception.
                status = await HandleRetryExceptions(exception, errorInducedIn);
            }
            else
            {
                // The title parameter reaches only the ForgotPasswordInvalidUserException and
                // RemoveAccountPendingActionsException alerts.
                status = await HandleOkExceptions(exception, title, errorInducedIn);
            }
            return status;
        }

        /// <summary>
        /// Handles the retry exceptions.
        /// </summary>
        /// <returns>The retry exceptions.</returns>
        async Task<bool> HandleRetryExceptions(Exception exception,
                                                   ErrorInducedIn errorInducedIn,
                                                   [CallerMemberName] string memberName = "",
                                                   [CallerFilePath] string sourceFilePath = "",
                                                   [CallerLineNumber] int lineNumber = -1)
        {
            // Remains false for every branch that shows only a Cancel button or no alert at all.
            bool status = false;
            // Must run before any branch reads the message fields.
            SetErrorMessage();


            // Matching uses exact runtime types, so a subclass of a listed exception does not
            // match its parent's branch. It falls through to the inner-exception checks or the
            // final log.
            if (exception.GetType() == typeof(NetworkFailedException))
            {
                status = await DisplayAlert(alertmsg, networkFailed,
                                                      retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(NotConectedToAnyNetworkException))
            {
                status = await DisplayAlert(alertmsg, noNetwork,
                                                      retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(ServiceDownTimeException))
            {
                // For this type and some others, the server-supplied exception message is shown
                // instead of a fixed text.
                status = await DisplayAlert(alertmsg, exception.Message,
                                                      retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(HttpRequestException))
            {
                status = await DisplayAlert(alertmsg, customMessage,
                                                      retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(ServerTimeOutException))
            {
                status = await DisplayAlert(alertmsg, exception.Message,
                                                      retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(OperationFailedException))
            {
                // Operation failures and missing records both use the "Operation Failed" title
                // with the exception's own message.
                status = await DisplayAlert(opFailed, exception.Message,
                                                      retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(RecordNotFoundException))
            {
                status = await DisplayAlert(opFailed, exception.Message,
                                                      retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(TimeoutException))
            {
                status = await DisplayAlert(timeOut, exception.Message,
                                                      retryMessege, CancelMessege);
            }
            else if (exception.GetType() == typeof(UnauthorizedAccessException))
            {
                // Shows nothing. It broadcasts the "TokenExpired" message with an empty-string
                // sender for subscribers to handle re-authentication.
                MessagingCenter.Send(string.Empty, "TokenExpired");
            }
            else if (exception.GetType() == typeof(VersionNotFoundException))
            {
                // Waits until the single action sheet button is chosen or the sheet is dismissed.
                // Either way, the code goes on to open the URL.
                await DisplayActionSheet(versionExpired, null, null, openItunes);
                // The exception's message carries the store URL to open. An empty message is
                // logged by DeviceOpenUri instead of being opened.
                string storeUrl = exception.Message;
                DeviceOpenUri(storeUrl);
                // Only the retry flow broadcasts this message after opening the store.
                MessagingCenter.Send(String.Empty, "This version is no longer supported.");
            }
            else if (exception.GetType() == typeof(ForbiddenException))
            {
                // The alerts from here on have only a Cancel button, so they cannot offer a retry
                // and leave status false.
                await DisplayAlert(alertmsg, forbidden,
                                             CancelMessege);
            }
            else if (exception.GetType() == typeof(SasExpiryException))
            {
                await DisplayAlert(sasExpired, exception.Message, CancelMessege);
            }
            else if (exception.GetType() == typeof(ShiftsOverlappingException))
            {

                await DisplayAlert(opFailed, exception.Message, CancelMessege);
            }
            else if (exception.GetType() == typeof(AlreadyHiredForAnotherJobException))
            {

                await DisplayAlert(unableToBookGigErrorHeader, exception.Message, CancelMessege);
            }
            else if (exception.GetType() == typeof(PositionAlreadyClosedJobException))
            {

                await DisplayAlert(opFailed, exception.Message, CancelMessege);
            }
            else if (exception.GetType() == typeof(FailedToViewOfferException))
            {
                // avoid constant API request from updateunviewjoboffers
            }
            else if (exception.GetType() == typeof(SlotAlreadyFilledJobException))
            {
                await DisplayAlert(bookSlotErrorHeader, exception.Message, CancelMessege);
            }
            else if (exception.GetType() == typeof(DuplicateHireException))
            {
                await DisplayAlert(unableToBookGigErrorHeader, exception.Message, CancelMessege);
            }
            else if (exception.GetType() == typeof(AccountLockException))
            {
                // Uses a platform alert service instead of the page's DisplayAlert. Its boolean
                // result is returned, so a caller gets true when the user picks Call Support.
                status = await DependencyService.Get<IDisplayAlertDependencyService>().DisplayAlert(profileLockedErrorHeader, exception.Message, callSupportMessage, CancelMessege);
            }
            else if (exception.GetType() == typeof(InvalidCredentialsException))
            {
                await DisplayAlert(loginFailedErrorHeader, exception.Message, CancelMessege);
            }
            else if (exception.InnerException != null && exception.InnerException.GetType() == typeof(UnauthorizedAccessException))
            {
                // Inner-exception checks only run when the outer type matched nothing above. An
                // inner NotConectedToAnyNetworkException or ServiceDownTimeException is absorbed
                // here with no alert and no log.
                MessagingCenter.Send(string.Empty, "TokenExpired");
            }
            else if (exception.InnerException != null && exception.InnerException.GetType() == typeof(NotConectedToAnyNetworkException))
            {

            }
            else if (exception.InnerException != null && exception.InnerException.GetType() == typeof(ServiceDownTimeException))
            {

            }
            else if (exception.InnerException != null && exception.InnerException.GetType() == typeof(OperationFailedException))
            {
                await DisplayAlert(opFailed, exception.InnerException.Message,
                                             CancelMessege);
            }
            else
            {
                // Unmatched exceptions are only logged, with no alert. The caller-info values come
                // from the call in HandleExceptionAlert.
                Logger.Log("SWW", exception, AppLogLevel.Error, errorInducedIn,
                          false, "", memberName, sourceFilePath, lineNumber);
            }


            // False unless a two-button alert was answered affirmatively.
            return status;
        }

        /// <summary>
        /// Handles the ok exceptions.
        /// </summary>
        /// <returns>The ok exceptions.</returns>
        /// <param name="exception">Exception.</param>
        async Task<bool> HandleOkExceptions(Exception exception,
                                                string title, ErrorInducedIn errorInducedIn,
                                                [CallerMemberName] string memberName = "",
                                                        [CallerFilePath] string sourceFilePath = "",
                                                        [CallerLineNumber] int lineNumber = -1)
        {
            // Every branch except AccountLockException leaves this false, because single-button
            // alerts return no choice.
            bool status = false;
            // Must run before any branch reads the message fields.
            SetErrorMessage();
            // Same exact-type routing as HandleRetryExceptions, plus a few types the retry flow
            // does not handle, such as WebRequestFailedException and DataConflictException.
            if (exception.GetType() == typeof(NetworkFailedException))
            {
                await DisplayAlert(alertmsg, networkFailed, okMessege);
            }
            else if (exception.GetType() == typeof(NotConectedToAnyNetworkException))
            {
                await DisplayAlert(alertmsg, noNetwork, okMessege);
            }
            else if (exception.GetType() == typeof(ServiceDownTimeException))
            {
                await DisplayAlert(alertmsg, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(HttpRequestException))
            {
                await DisplayAlert(alertmsg, customMessage, okMessege);
            }
            else if (exception.GetType() == typeof(ServerTimeOutException))
            {
                // Unlike the retry flow, a server timeout shows the fixed serverTimeOut text, not
                // the exception's message.
                await DisplayAlert(alertmsg, serverTimeOut, okMessege);
            }
            else if (exception.GetType() == typeof(OperationFailedException))
            {
                await DisplayAlert(opFailed, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(WebRequestFailedException))
            {
                await DisplayAlert(opFailed, exception.Message, okMessege);
            }

            else if (exception.GetType() == typeof(RecordNotFoundException))
            {
                await DisplayAlert(opFailed, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(OrderCancelOrClosedException))
            {
                await DisplayAlert(opFailed, exception.Message, okMessege);
            }

            else if (exception.GetType() == typeof(DataConflictException))
            {
                await DisplayAlert(alertmsg, exception.Message, okMessege);
            }

            else if (exception.GetType() == typeof(ForgotPasswordInvalidUserException))
            {
                // The caller-supplied title is used here. If HandleExceptionAlert got no title, it
                // is empty.
                await DisplayAlert(title, exception.Message, okMessege);
            }

            else if (exception.GetType() == typeof(RemoveAccountPendingActionsException))
            {
                await DisplayAlert(title, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(UnauthorizedAccessException))
            {
                MessagingCenter.Send(string.Empty, "TokenExpired");
            }
            else if (exception.GetType() == typeof(VersionNotFoundException))
            {
                // Unlike the retry flow, this branch does not broadcast the unsupported-version
                // message after opening the store.
                await DisplayActionSheet(versionExpired, null, null, openItunes);
                string storeUrl = exception.Message;
                DeviceOpenUri(storeUrl);
            }
            else if (exception.GetType() == typeof(ForbiddenException))
            {
                await DisplayAlert(alertmsg, forbidden,
                                             okMessege);
            }
            else if (exception.GetType() == typeof(SasExpiryException))
            {
                await DisplayAlert(sasExpired, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(InvalidVideoSizeException))
            {
                await DisplayAlert(invalidVideo, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(ShiftsOverlappingException))
            {

                await DisplayAlert(opFailed, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(AlreadyHiredForAnotherJobException))
            {

                await DisplayAlert(unableToBookGigErrorHeader, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(PositionAlreadyClosedJobException))
            {

                await DisplayAlert(opFailed, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(FailedToViewOfferException))
            {
                // avoid constant API request from updateunviewjoboffers
            }
            
            else if (exception.GetType() == typeof(SlotAlreadyFilledJobException))
            {
                await DisplayAlert(bookSlotErrorHeader, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(DuplicateHireException))
            {
                await DisplayAlert(unableToBookGigErrorHeader, exception.Message, okMessege);
            }
            else if (exception.GetType() == typeof(AccountLockException))
            {
                // The second button is OK here instead of Cancel. The returned choice becomes this
                // method's result.
                status = await DependencyService.Get<IDisplayAlertDependencyService>().DisplayAlert(profileLockedErrorHeader, exception.Message, callSupportMessage, okMessege);
            }
            else if (exception.GetType() == typeof(InvalidCredentialsException))
            {
                await DisplayAlert(loginFailedErrorHeader, exception.Message, okMessege);
            }
            else if (exception.InnerException != null && exception.InnerException.GetType() == typeof(UnauthorizedAccessException))
            {
                MessagingCenter.Send(string.Empty, "TokenExpired");
            }
            else if (exception.InnerException != null && exception.InnerException.GetType() == typeof(NotConectedToAnyNetworkException))
            {

            }
            else if (exception.InnerException != null && exception.InnerException.GetType() == typeof(ServiceDownTimeException))
            {

            }
            else if (exception.InnerException != null && exception.InnerException.GetType() == typeof(OperationFailedException))
            {
                await DisplayAlert(opFailed, exception.InnerException.Message,
                                          okMessege);
            }

            else
            {
                // Fallback for any type not matched above. It only logs, with no alert.
                Logger.Log("SWW", exception, AppLogLevel.Error, errorInducedIn,
                           false, "", memberName, sourceFilePath, lineNumber);
            }
            // True only when the account-lock alert was answered with Call Support.
            return status;
        }


        /// <summary>
        /// Sets the error message.
        /// </summary>
        void SetErrorMessage()
        {
            // Reassigns the same literals on every call, so the handlers can rely on the fields
            // being set no matter which one runs first.
            timeOut = "Timeout";
            retryMessege = "Retry";
            CancelMessege = "Cancel";
            networkFailed = "We are temporarily unable to reach the server. Please retry after some time";
            serverTimeOut = "We are temporarily unable to reach the server. Please retry after some time";
            opFailed = "Operation Failed";
            // Generic alerts are shown with an empty title.
            alertmsg = string.Empty;
            forbidden = "Oops! It appears that you do not have sufficient privileges to complete this task";
            sasExpired = "Resources Expired";
            genericErrorMessage = "Something went wrong. Please try after some time.";
            openItunes = "Download new version of the app";
            versionExpired = "Version Expired!";
            customMessage = "We are temporarily unable to reach the server. Please retry after some time";
            noNetwork = "You are not connected to any active network.";
            bookSlotErrorHeader = "Unable to book";
            unableToBookGigErrorHeader = "Unable to Book Gig";
            loginFailedErrorHeader = "Login Failed";
            profileLockedErrorHeader = "Your Profile is Locked";
            callSupportMessage = "Call Support";
        }
        /// <summary>
        /// Device opens uri.
        /// </summary>
        /// <param name="storeUrl">Store URL.</param>
        public void DeviceOpenUri(string storeUrl)
        {
            // Blank or null input is logged as a server-caused error instead of being opened,
            // because the URL comes from a server exception message.
            if (!string.IsNullOrWhiteSpace(storeUrl))
            {
                // Trimmed first, so surrounding whitespace in the message does not break Uri
                // parsing. A malformed URL still throws to the caller.
                Device.OpenUri(new Uri(storeUrl.Trim()));
            }
            else
            {
                // Logs the method name as the message, with no URL text.
                Logger.Log("OpenUri", "DeviceOpenUri", AppLogLevel.Error,
             ErrorInducedIn.Server, false, "", false);
            }
        }
        /// <summary>
        /// Pushes a page at most once until this popup appears again. Later calls return without
        /// pushing while IsExcecutingNavigation is true.
        /// </summary>
        public async Task NavigateToNextPage(Page page)
        {
            try
            {
                if (!IsExcecutingNavigation)
                {
                    // The flag is set before awaiting, so a second call that arrives during the
                    // push sees it and does nothing.
                    IsExcecutingNavigation = true;
                    // Awaits the push, so a push failure is caught below instead of being lost.
                    await Navigation.PushAsync(page);
                }
            }
            catch (Exception exception)
            {
                // Push failures are logged as a warning and not rethrown, so callers always see
                // the task complete normally.
                Logger.Log("NavigateToNextPage",
                        exception,
                        AppLogLevel.Warning,
                        ErrorInducedIn.Client,
                        false, "");
            }
        }
    }
}
