/*
 * Shows the closing screen of an RSVP flow, choosing its image, header and text by whether the
 * RSVP was confirmed, and keeps the hardware back button from leaving the page.
 */
using System;
using DraveRel.Models;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RsvpCompletionPage : global::Core.Base.BaseView
    {
        public RsvpCompletionPage(bool isRsvpConfirmed = false, ShiftOverviewTileDetailsModel shiftDetails = null)
        {
            InitializeComponent();
            BindingContext = new RsvpCompletionPageViewModel();

            if (isRsvpConfirmed)
            {
                // A null shiftDetails or start time makes the whole chain null, so the message
                // without a time is shown; otherwise 14:05 becomes "2:05 pm".
                var time = shiftDetails?.PlannedActionStartTime?.ToString("h:mm tt").ToLowerInvariant();

                PageImage.Source = "Success.svg";
                PageHeader.Text = "Shift RSVP confirmed";
                PageDescription.Text = string.IsNullOrWhiteSpace(time) ? "Thank you for confirming! We're looking forward to seeing you for your shift" :
                    $"Thank you for confirming! We're looking forward to seeing you for your shift at {time}";
            }
            else
            {
                // This branch also runs for a parameterless call, since isRsvpConfirmed defaults
                // to false.
                PageImage.Source = "success_gray.svg";
                PageHeader.Text = "All shifts rejected";
                PageDescription.Text = "You've successfully RSVP'd no for all shifts with this employer. These shifts will no longer appear in \"My Shifts\"";
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so it never pops this page.
            return true;
        }
    }
}
