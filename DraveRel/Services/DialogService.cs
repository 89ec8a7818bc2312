/*
 * Logs the exception first when one is given, then hands back the main page's alert task without
 * awaiting it, so each caller awaits the user's choice itself.
 */
using System;
using System.Threading.Tasks;
using DraveRel.Core;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.Services
{
    /// <summary>
    /// Shows alerts on the current main page; an exception passed along is logged before the alert.
    /// </summary>
    public class DialogService : Interfaces.IDialogService
    {
        public Task<bool> DisplayAlert(string title, string message, string acceptText, string cancelText, Exception exception = null)
        {
            LogException(exception);
            // Resolves to true when acceptText is tapped and false for cancelText;
            // Application.Current.MainPage must be set before the call.
            return Application.Current.MainPage.DisplayAlert(title, message, acceptText, cancelText);
        }

        public Task DisplayAlert(string title, string message, string acceptText, Exception exception = null)
        {
            LogException(exception);
            return Application.Current.MainPage.DisplayAlert(title, message, acceptText);
        }

        private static void LogException(Exception exception)
        {
            if (exception != null)
            {
                Logger.Log(nameof(DialogService), exception, AppLogLevel.Error);
            }
        }
    }
}
