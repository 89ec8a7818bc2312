/*
 * Shows a popup where the user picks a checkout time and enters a tip, then returns both to an
 * awaiting caller. ShowDialog creates the page, and OpenPopup pushes it and waits on a
 * TaskCompletionSource that Checkout_Confirm_Clicked completes once the tip text passes
 * validation. The tip entry is kept prefixed with the userCurrencyCode setting. EntryTextChanged
 * filters each edit, Tip_lbl_Clicked swaps the display label for the entry, and Handle_Unfocused
 * swaps back and copies the text into the label.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Core;
using Core.Base;
using DraveRel.Core;
using DraveRel.Helpers;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftCheckoutPopup : BasePopupView
    {
        /// <summary>
        /// Created on each OpenPopup call and cleared after the result is delivered, so a later
        /// confirm skips TrySetResult through the null-conditional call.
        /// </summary>
        TaskCompletionSource<ShiftCheckoutTime> _TaskCompletion;
        public ShiftCheckoutPopup()
        {
            InitializeComponent();
            cand_checkout_time_picker.Time = DateTime.Now.TimeOfDay;
            currenyWithSymbol_lbl.Text = Settings.getSettings("userCurrencyCode") + "0";
            EntryForTip.IsVisible = false;
            // Prefixes any XAML-supplied text with the currency code, so an empty entry starts as
            // just the code.
            EntryForTip.Text = string.Format("{0}{1}", Settings.getSettings("userCurrencyCode"), EntryForTip.Text);
            EntryForTip.TextChanged += (sender, e) =>
            {
                EntryTextChanged(sender, e);
            };
        }

        /// <summary>
        /// Set only when a tip parses successfully, so it stays 0 when the entry is empty or holds
        /// only the code.
        /// </summary>
        float tipRecieved;

        public static async Task<ShiftCheckoutTime> ShowDialog()
        {
            var popup = new ShiftCheckoutPopup();
            return await popup.OpenPopup();
        }

        async Task<ShiftCheckoutTime> OpenPopup()
        {
            _TaskCompletion = new TaskCompletionSource<ShiftCheckoutTime>();
            try
            {
                // If the push throws, the error is logged and the method still waits on the same
                // task.
                await Navigation.PushPopupAsync(this);

            }
            catch (Exception e)
            {
                Logger.Log("OpenPopup", e, DraveRel.Utilities.AppLogLevel.Fatal, DraveRel.Utilities.ErrorInducedIn.DraveRel_Candidate);
            }
            // Resumes only when the confirm handler sets the result.
            return await _TaskCompletion.Task;
        }

        void Checkout_TimePicker_Handle_Clicked(object sender, EventArgs e)
        {
            cand_checkout_time_picker.Focus();
            cand_checkout_time_picker.RaisedOpenDialog();
        }

        void Checkout_TimePicker_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var now = DateTime.Now.Date;
            // Adds the picker's TimeSpan to today's midnight so it can be formatted as a clock
            // time, for example 14:05 becomes "2:05 PM". This handler runs for every property
            // change on the picker, not only for Time.
            var selectedTime = now.Add(cand_checkout_time_picker.Time);
            checout_time_lbl.Text = selectedTime.ToString("h:mm tt");
        }

        void Handle_Unfocused(object sender, FocusEventArgs e)
        {
            EntryForTip.IsVisible = false;
            if (!string.IsNullOrEmpty(EntryForTip.Text) && !EntryForTip.Text.Contains(Settings.getSettings("userCurrencyCode")))
            {
                EntryForTip.Text = string.Format("{0}{1}", Settings.getSettings("userCurrencyCode"), EntryForTip.Text);
            }
            // An empty entry, or a single character that contains the code, counts as no tip and
            // shows as the code followed by "0".
            if (string.IsNullOrEmpty(EntryForTip.Text) || (EntryForTip.Text.Contains(Settings.getSettings("userCurrencyCode")) && EntryForTip.Text.Length == 1))
            {
                currenyWithSymbol_lbl.Text = Settings.getSettings("userCurrencyCode") + "0";
            }
            else
            {
                currenyWithSymbol_lbl.Text = EntryForTip.Text;
            }
            currenyWithSymbol_lbl.IsVisible = true;
        }

        void Tip_lbl_Clicked(object sender, EventArgs e)
        {
            currenyWithSymbol_lbl.IsVisible = false;
            EntryForTip.IsVisible = true;
            EntryForTip.Focus();
            EntryForTip.SelectionLength = EntryForTip.Text.Length;
            EntryForTip.SelectionLength = 0;
        }

        async void Checkout_Confirm_Clicked(object sender, EventArgs e)
        {
            try
            {
                string amountTip = "0";
                bool isInvalid = false;
                // After the code is stripped and the text trimmed, "12.5" matches the pattern and
                // parses to 12.5. Text with several dots also matches, but float.Parse then
                // throws, the outer catch logs it and the popup stays open.
                if (!String.IsNullOrEmpty(EntryForTip.Text) && EntryForTip.Text != Settings.getSettings("userCurrencyCode"))
                {
                    amountTip = EntryForTip.Text.Replace(Settings.getSettings("userCurrencyCode"), string.Empty);
                    amountTip = amountTip.Trim();
                    System.Text.RegularExpressions.Regex validateRegEx = new System.Text.RegularExpressions.Regex("^[0-9.]+$");
                    if (!validateRegEx.IsMatch(amountTip))
                    {
                        isInvalid = true;
                    }
                    else
                    {
                        // Parsed with the invariant culture so the dot is always the decimal separator.
                        tipRecieved = float.Parse(amountTip, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                // Returns without completing the task, so the popup stays open for correction.
                if (isInvalid)
                {
                    await DisplayAlert(string.Empty, Localize.GetString("res_cand_shifts_invalidTip"), Localize.GetString("res_can_ok"));
                    return;
                }
                // The result is set before the popup is popped so the caller receives the values.
                // Clearing the field afterwards stops a second confirm from completing the task
                // again.
                _TaskCompletion?.TrySetResult(new ShiftCheckoutTime { CheckoutTime = cand_checkout_time_picker.Time, TipRecieved = tipRecieved });
                _TaskCompletion = null;
                await Navigation.PopPopupAsync();
            }
            catch (Exception exc)
            {
                Logger.Log("Checkout_Confirm_Clicked", exc, DraveRel.Utilities.AppLogLevel.Fatal, DraveRel.Utilities.ErrorInducedIn.DraveRel_Candidate);
            }
        }

        public void EntryTextChanged(object obj, TextChangedEventArgs e)
        {
            try
            {
                // The userCurrencyCode setting is stripped before matching and prepended after.
                var currencyCode = Settings.getSettings("userCurrencyCode");
                var replaceText = e.NewTextValue.Replace(currencyCode, "");
                // Allows up to two integer digits and up to three decimals, including an empty
                // value. For example "12.5" and "" are kept, while "123" is rejected.
                if (System.Text.RegularExpressions.Regex.IsMatch(replaceText, @"^[0-9]{0,2}(\.[0-9]{0,3})?$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    EntryForTip.Text = currencyCode + replaceText;
                }
                else
                {
                    // A rejected edit reverts to the previous text, with commas changed to dots.
                    EntryForTip.Text = e.OldTextValue.Replace(',', '.');
                }
            }
            catch (Exception exc)
            {
                Logger.Log("Capturing Tip:", exc, DraveRel.Utilities.AppLogLevel.Info, DraveRel.Utilities.ErrorInducedIn.None);
            }
        }
    }
}
