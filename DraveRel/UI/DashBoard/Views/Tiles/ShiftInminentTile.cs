/*
 * Builds a tile in code whose heading and shift line are filled by Init from the timesheet
 * service's shift list, and whose button opens the shift that Init chose. The shift found by the
 * latest Init is kept in a field that both the button handler and Identifier read.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Models;
using DraveRel.UI.DashBoard.ViewModels.Tiles;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    /// <summary>
    /// Tells the candidate that the next confirmed shift starts within the hour and opens it.
    /// </summary>
    public class ShiftInminentTile : BaseTile, IInitable
    {
        MyShiftDetails _shift;
        readonly Label headingLabel = new Label { StyleId = "lblShiftInminentHeading" };
        readonly Label shiftLabel = new Label { StyleId = "lblShiftInminentShift" };

        /// <summary>
        /// Before Init, or when no shift qualifies, the id part is empty.
        /// </summary>
        public override string Identifier => $"{nameof(ShiftInminentTile)} - {_shift?.TimesheetId}";

        BaseView currentPage => (App.mdpage?.Detail as NavigationPage)?.CurrentPage as BaseView;

        public ShiftInminentTile()
        {
            var openButton = new Button { StyleId = "btnShiftInminentOpen", Text = Localize.GetString("res_cand_activedashboard_shiftToStartBtnText") };
            openButton.Clicked += async (s, e) => await CheckInTileVM.OpenShift(_shift, currentPage);
            var main = new StackLayout { Children = { headingLabel, shiftLabel, openButton } };
            main.SetBinding(Xamarin.Forms.Layout.PaddingProperty, new Binding(nameof(MainContainerPadding), source: this));
            SetLayoutBounds(main, new Rectangle(0, 0, 1, 1));
            SetLayoutFlags(main, Xamarin.Forms.AbsoluteLayoutFlags.All);
            Children.Add(main);
            SetLargeSizes();
        }

        /// <summary>
        /// The tile is kept between dashboard refreshes, so the shift and minutes are read again
        /// on each one.
        /// </summary>
        public Task Init()
        {
            // Picks the earliest shift that starts now or later, is confirmed, and has neither a
            // check-in nor a check-out recorded; a null list gives null.
            _shift = TimeSheetService.Instance().ReturnShiftDetails()?
                .Where(x => x.PlannedCheckInTime >= DateTime.Now)
                .OrderBy(x => x.PlannedCheckInTime)
                .FirstOrDefault(x => x.IsActualCheckInTimeEmpty && x.IsActualCheckOutTimeEmpty && x.IsConfirmed);
            // With no shift the labels keep their earlier text, and the button, given a null
            // shift, does nothing.
            if (_shift != null)
            {
                // Rounded down: a start 45.8 minutes away shows 45.
                var minutes = Math.Floor((_shift.PlannedCheckInTime - DateTime.Now).TotalMinutes);
                headingLabel.Text = $"{Localize.GetString("res_cand_activedashboard_shiftToStartHeading")} {minutes} {Localize.GetString("res_cand_activedashboard_shiftToStartHeadEnding")}";
                shiftLabel.Text = $"{_shift.Role} @ {_shift.ClientName}";
            }
            return Task.CompletedTask;
        }
    }
}
