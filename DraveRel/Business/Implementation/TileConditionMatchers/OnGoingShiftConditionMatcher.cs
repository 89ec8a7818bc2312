/*
 * Finds the earliest confirmed shift that has been checked into but not out of, and treats it as
 * ongoing from fifteen minutes before its planned start until its planned end. IsConditionMet
 * stores that shift in _currentShift, and GetViewInstance builds the tile from the stored value.
 * IsConditionMet must therefore run before the view is requested, or the tile is built with a null
 * shift.
 */
using DraveRel.Business.Interface;
using DraveRel.UI.DashBoard.Views.Tiles;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class OnGoingShiftConditionMatcher : TileConditionMatcher
    {
        private Models.MyShiftDetails _currentShift;
        private OnGoingShiftTile _tile;
        private Models.MyShiftDetails _tileShift;

        public override string TileTypeName => "OnGoingShiftTile";

        public override View GetViewInstance()
        {
            // The view is rebuilt whenever a later evaluation finds a different shift than the one
            // the cached tile was built with.
            if (_tile is null || !ReferenceEquals(_tileShift, _currentShift))
            {
                _tile = new OnGoingShiftTile(_currentShift);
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
            //Shift where checkin!=empty , checkout=empty, confirmed =true 
            _currentShift = shiftList.Where(x=>!x.IsActualCheckInTimeEmpty && x.IsActualCheckOutTimeEmpty && x.IsConfirmed)
                                    .OrderBy(x => x.PlannedCheckInTime)
                                    .FirstOrDefault();
            // When nothing matches, _currentShift becomes null, and a later view request rebuilds
            // the tile with null.
            if (_currentShift is null)
            {
                return false;
            }
            //plannedCheckInTime-15m <= current <= plannedCheckOutTime.
            var now = DateTime.Now;
            // Example: a 09:00–17:00 shift gives a window from 08:45 to 17:00, both ends
            // inclusive, measured in local time from DateTime.Now.
            var checkInTime = _currentShift.PlannedCheckInTime.Subtract(TimeSpan.FromMinutes(15));

            return now >= checkInTime && now <= _currentShift.PlannedCheckOutTime;
        }
    }
}
