/*
 * Shows the shift-prep tile when the earliest confirmed shift with no actual check-in or check-out
 * starts between one and ten whole hours from now. IsConditionMet records that shift in
 * _currentShift, and GetViewInstance builds a ShiftPrepTile from it. The tile is rebuilt only when
 * the recorded shift object changes, so the condition must be evaluated before the view is
 * requested.
 */
using DraveRel.Business.Interface;
using DraveRel.UI.DashBoard.Views.Tiles;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class ShiftPrepTileConditionMatcher : TileConditionMatcher
    {
        private Models.MyShiftDetails _currentShift;
        private ShiftPrepTile _tile;
        private Models.MyShiftDetails _tileShift;

        public override string TileTypeName => "ShiftPrepTile";

        public override View GetViewInstance()
        {
            // ReferenceEquals means only a different shift object triggers a rebuild; changed
            // fields on the same object do not.
            if (_tile is null || !ReferenceEquals(_tileShift, _currentShift))
            {
                _tile = new ShiftPrepTile(_currentShift);
                _tileShift = _currentShift;
            }
            return _tile;
        }
        public override async Task<bool> IsConditionMet()
        {
            var shiftList = await GetShiftListYesterdayAndAfter();
            if (shiftList is null || !shiftList.Any())
            {
                return false;
            }
            //Shiftlist confirmed=yes , checkin=empty , checkout=empty
            //Shift/s confirmed must not have actual checkin/checkout
            _currentShift = shiftList.OrderBy(x => x.PlannedCheckInTime)
                                     .FirstOrDefault(x => x.IsActualCheckInTimeEmpty && x.IsActualCheckOutTimeEmpty
                                     && x.IsConfirmed);
            if (_currentShift is null)
            {
                return false;
            }
            //Check if shift is within 1 to 10 hours
            var differenceInHour = _currentShift.PlannedCheckInTime - DateTime.Now;
            // Example: 9 h 59 m floors to 9 and passes, 10 h 0 m floors to 10 and fails, and 59
            // minutes floors to 0 and fails.
            var hourRounded = Math.Floor(differenceInHour.TotalHours);

            return hourRounded >= 1 && hourRounded < 10;
        }
    }
}
