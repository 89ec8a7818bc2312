using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Helpers
{
    /// <summary>
    /// Shows an alert on the current main page from any thread.
    /// </summary>
    public static class AlertHelper
    {
        /// <summary>
        /// True once the user has closed the alert with its only button.
        /// </summary>
        public static async Task<bool> DisplayAlert(string title, string message, string cancel)
        {
            await Device.InvokeOnMainThreadAsync(() => Application.Current.MainPage.DisplayAlert(title, message, cancel));
            return true;
        }

        /// <summary>
        /// True when the user chose accept.
        /// </summary>
        public static Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            return Device.InvokeOnMainThreadAsync(() => Application.Current.MainPage.DisplayAlert(title, message, accept, cancel));
        }

        /// <summary>
        /// The one-button alert for a failure; the exception goes to the log.
        /// </summary>
        public static Task DisplayAlert(string title, string message, string cancel, Exception exception)
        {
            DraveRel.Core.Logger.Log(title, exception);
            return DisplayAlert(title, message, cancel);
        }
    }
}
