/*
 * Shows the ShiftInminentTile when the soonest confirmed, not-yet-started shift planned at or
 * after now begins in 15 to 59 whole minutes. Only the list from GetShiftList is consulted, and a
 * single tile view is created lazily and reused.
 */
using DraveRel.Business.Interface;
using DraveRel.UI.DashBoard.Views.Tiles;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class ShiftInminentTileConditionMatcher : TileConditionMatcher
    {
        private ShiftInminentTile _tile;

        private const int HourQuarter = 15;
        private const int Hour = 60;

        public override string TileTypeName => "ShiftInminentTile";

        public override View GetViewInstance()
        {
            _tile ??= new ShiftInminentTile();
            return _tile;
        }
        public override async Task<bool> IsConditionMet()
        {
            //3. Shift in 15 min-1 hour
            var shiftList = await GetShiftList();
            if (shiftList is null || !shiftList.Any())
            {
                return false;
            };
            //Get latest shift from list.
            var latestShift = shiftList?.Where(x=>x.PlannedCheckInTime>=DateTime.Now)
                                            .OrderBy(x=>x.PlannedCheckInTime)
                                            .FirstOrDefault(x=>x.IsActualCheckInTimeEmpty && x.IsActualCheckOutTimeEmpty && x.IsConfirmed);

            if (latestShift is null)
            {
                return false;
            }


            var differenceInMinutes = latestShift.PlannedCheckInTime - DateTime.Now;
            // Floor turns 14.9 minutes into 14, which fails, while 59.9 becomes 59 and passes; any
            // gap of 60 whole minutes or more is rejected.
            var roundOfMinDiff = Math.Floor(differenceInMinutes.TotalMinutes);

            return roundOfMinDiff >= HourQuarter && roundOfMinDiff < Hour;
        }
    }
}
