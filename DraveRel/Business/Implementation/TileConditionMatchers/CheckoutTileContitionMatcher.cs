/*
 * Finds the earliest shift, by planned check-in, that was checked in but not out and whose planned
 * checkout passed at most 6 hours ago, and keeps a checkout tile for it. IsConditionMet picks the
 * shift that GetViewInstance builds its tile from, so it should run first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Business.Interface;
using DraveRel.Models;
using DraveRel.UI.DashBoard.Views.Tiles;
using Xamarin.Forms;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    /// <summary>
    /// Shows the checkout tile for a checked-in shift that is past its planned end and not yet
    /// checked out.
    /// </summary>
    public class CheckoutTileContitionMatcher : TileConditionMatcher
    {
        private MyShiftDetails nextCheckoutShift;
        private CheckoutTile _tile;
        private MyShiftDetails _tileShift;
        /// <summary>
        /// In hours, measured from the planned checkout and rounded up.
        /// </summary>
        private const int MaxTimeAllowedAfterCheckinDueTime = 6;
        
        public override View GetViewInstance()
        {
            // The tile is rebuilt only when IsConditionMet has since picked a different shift
            // instance.
            if (_tile == null || !ReferenceEquals(_tileShift, nextCheckoutShift))
            {
                _tile = new CheckoutTile(nextCheckoutShift);
                _tileShift = nextCheckoutShift;
            }

            return _tile;
        }

        public override string TileTypeName => "CheckoutTile";

        public override async Task<bool> IsConditionMet()
        {
            var shiftList = await GetShiftListYesterdayAndAfter();
            var dateTimeNow = DateTime.Now;
            // Rounding up means 5h01m after the planned checkout counts as 6 and still qualifies,
            // while 6h01m counts as 7 and drops out.
            nextCheckoutShift = shiftList?
                .OrderBy(s => s.PlannedCheckInTime)
                .FirstOrDefault(s => s.PlannedCheckOutTime < dateTimeNow && 
                        !s.IsActualCheckInTimeEmpty && s.IsActualCheckOutTimeEmpty &&
                        !(GetTotalHoursFromDifference(dateTimeNow,
                            s.PlannedCheckOutTime) > MaxTimeAllowedAfterCheckinDueTime));
            return nextCheckoutShift != null;
        }

        private int GetTotalHoursFromDifference(DateTime d1, DateTime d2)
        {
            // A 90-minute gap gives 1.5 hours, which becomes 2.
            return (int) Math.Ceiling(d1.Subtract(d2).TotalHours);
        }
    }
}
