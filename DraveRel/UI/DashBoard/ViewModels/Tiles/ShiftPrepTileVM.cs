using System;
using System.Windows.Input;
using Core.Base;
using DraveRel.Core;
using DraveRel.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.ViewModels.Tiles
{
    /// <summary>
    /// View model for the shift-prep tile: what the next confirmed shift pays, how many hours are
    /// left before it starts, when it starts, and directions to its venue.
    /// </summary>
    public class ShiftPrepTileVM : BaseViewModel
    {
        private string _hoursLeft;

        public ShiftPrepTileVM(MyShiftDetails currentShift)
        {
            CurrentShift = currentShift;
            GetDirectionsCommand = new Command(async () => await GetDirections());
            Refresh();
        }

        public MyShiftDetails CurrentShift { get; set; }

        public ICommand GetDirectionsCommand { get; }

        /// <summary>
        /// Whole amounts show without decimals, as on the RSVP tile: 45 shows "$45", 45.5 "$45.50".
        /// </summary>
        public string TotalEarning { get; set; }

        public string ShiftStartTime { get; set; }

        public string HoursLeft { get => _hoursLeft; set => SetObservableProperty(ref _hoursLeft, value); }

        public void Refresh()
        {
            if (CurrentShift == null)
            {
                return;
            }

            TotalEarning = "$" + CurrentShift.TotalEarning.ToString(CurrentShift.TotalEarning % 1 == 0 ? string.Empty : "N2");
            ShiftStartTime = CurrentShift.PlannedCheckInTime.ToShortTimeString().ToLowerInvariant();
            HoursLeft = Math.Floor((CurrentShift.PlannedCheckInTime - DateTime.Now).TotalHours).ToString();
        }

        private async System.Threading.Tasks.Task GetDirections()
        {
            var venue = CurrentShift?.VenueAddress;
            if (venue == null)
            {
                return;
            }

            try
            {
                await Launcher.OpenAsync($"geo:{venue.latitude},{venue.longitude}?q={Uri.EscapeDataString(venue.locationName ?? string.Empty)}");
            }
            catch (Exception ex)
            {
                Logger.Log("ShiftPrep tile - directions", ex);
            }
        }
    }
}
