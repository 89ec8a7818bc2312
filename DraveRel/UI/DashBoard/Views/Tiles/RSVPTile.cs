/*
 * Builds the RSVP tile in code over an RSVPTileVM that is also its binding context. The tile holds
 * two stacked layouts, and only one of them shows: the ask layout with the shift's details and the
 * RSVP buttons, or the thanks layout once the view model reports the RSVP confirmed. ShowState
 * sets their visibility directly instead of through a binding, so it runs at construction and
 * again after IllBeThere's confirmation call completes. The IRSVPEvents members pass the work to
 * the view model or to the shared shift-opening helper.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Models;
using DraveRel.UI.DashBoard.ViewModels.Tiles;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    /// <summary>
    /// Asks the candidate to answer for a shift starting within a day ("I'll be there" or "Can't
    /// make it"), and thanks them once the shift is confirmed.
    /// </summary>
    public class RSVPTile : BaseRSVPTile, IRSVPEvents, IInitable
    {
        readonly RSVPTileVM vm;
        readonly int? _timesheetId;
        readonly StackLayout askLayout;
        readonly StackLayout thanksLayout;

        /// <summary>
        /// Example: a shift with timesheet 42 gives "RSVPTile - 42"; without shift details the id
        /// part is empty.
        /// </summary>
        public override string Identifier => $"{nameof(RSVPTile)} - {_timesheetId}";

        /// <summary>
        /// Null when the detail is not a NavigationPage or its top page is not a BaseView;
        /// OpenShift then returns without navigating.
        /// </summary>
        BaseView currentPage => (App.mdpage?.Detail as NavigationPage)?.CurrentPage as BaseView;

        public RSVPTile(MyShiftDetails shiftDetails)
        {
            _timesheetId = shiftDetails?.TimesheetId;
            BindingContext = vm = new RSVPTileVM(this, shiftDetails);

            var showShift = new TapGestureRecognizer();
            showShift.SetBinding(TapGestureRecognizer.CommandProperty, nameof(RSVPTileVM.NavigateToShiftCommand));
            var shiftTitle = TileLabel(nameof(RSVPTileVM.ShiftTitle), "lblRSVPShiftTitle");
            shiftTitle.GestureRecognizers.Add(showShift);

            askLayout = new StackLayout
            {
                Children =
                {
                    TileLabel(nameof(RSVPTileVM.ShiftStartsIn), "lblRSVPShiftStartsIn"),
                    shiftTitle,
                    TileLabel(nameof(RSVPTileVM.ShiftDate), "lblRSVPShiftDate"),
                    TileLabel(nameof(RSVPTileVM.ShiftHour), "lblRSVPShiftHour"),
                    TileLabel(nameof(RSVPTileVM.PayAmount), "lblRSVPPayAmount"),
                    new RSVPButtons()
                }
            };
            // The whole ask layout, including its buttons, is disabled while IsUIUnlocked is
            // false.
            askLayout.SetBinding(IsEnabledProperty, nameof(RSVPTileVM.IsUIUnlocked));
            thanksLayout = new StackLayout
            {
                Children =
                {
                    TileLabel(nameof(RSVPTileVM.ThankMessage), "lblRSVPThankMessage"),
                    TileLabel(nameof(RSVPTileVM.LookingForwardMessage), "lblRSVPLookingForward")
                }
            };
            var main = new StackLayout { Children = { askLayout, thanksLayout } };
            main.SetDynamicResource(Xamarin.Forms.Layout.PaddingProperty, "MainPadding");
            // Proportional bounds with all flags set stretch the layout over the whole tile.
            SetLayoutBounds(main, new Rectangle(0, 0, 1, 1));
            SetLayoutFlags(main, Xamarin.Forms.AbsoluteLayoutFlags.All);
            Children.Add(main);

            ShowState();
            SetLargeSizes();
        }

        static Label TileLabel(string path, string name)
        {
            var label = new Label { StyleId = name };
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        void ShowState()
        {
            askLayout.IsVisible = !vm.IsRSVPConfirmed;
            thanksLayout.IsVisible = vm.IsRSVPConfirmed;
        }

        public Task Init() => vm.Init();

        public async void CantMakeIt()
        {
            await vm.OpenCancellationPopup();
        }

        public async void IllBeThere()
        {
            await vm.SendShiftConfirm();
            ShowState();
        }

        /// <summary>
        /// startTime is not used; the shift is looked up by timesheet id, and when that lookup
        /// gives null, OpenShift does nothing.
        /// </summary>
        public async void NavigateToShift(DateTime startTime, int timesheetId)
        {
            var shift = Candidate.Business.TimeSheetService.Instance().GetYouJobTrackerItem(timesheetId);
            await CheckInTileVM.OpenShift(shift, currentPage);
        }
    }
}
