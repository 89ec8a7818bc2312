/*
 * Picks the earliest shift that is still open for check-in and supplies a check-in tile for it.
 * IsConditionMet must run first, because it stores the chosen shift in nextCheckInShift, which
 * GetViewInstance then reads to build or reuse the tile.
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
    public class CheckInTileConditionMatcher : TileConditionMatcher
    {
        /// <summary>
        /// Set by each IsConditionMet call; it is null when no shift qualifies, and a tile
        /// requested then is built with null.
        /// </summary>
        private MyShiftDetails nextCheckInShift;
        private CheckInTile _tile;
        private MyShiftDetails _tileShift;
        
        public override string TileTypeName => "CheckInTile";

        public override View GetViewInstance()
        {
            // The tile is rebuilt whenever a later IsConditionMet call finds a different shift
            // than the one it was built with.
            if (_tile == null || !ReferenceEquals(_tileShift, nextCheckInShift))
            {
                _tile = new CheckInTile(nextCheckInShift);
                _tileShift = nextCheckInShift;
            }

            return _tile;
        }

        public override async Task<bool> IsConditionMet()
        {
            var shiftList = await GetShiftListYesterdayAndAfter();
            var dateTimeNow = DateTime.Now;
            // A shift qualifies when neither actual time is recorded and now falls in [planned
            // check-in minus 15 min, planned check-out plus 6 h). Example: a shift planned
            // 09:00–17:00 qualifies from 08:45 until just before 23:00. Sorting by planned
            // check-in makes FirstOrDefault return the earliest such shift; a null list gives
            // null.
            nextCheckInShift = shiftList?
                .OrderBy(s => s.PlannedCheckInTime)
                .FirstOrDefault(x => x.IsActualCheckInTimeEmpty &&
                     x.IsActualCheckOutTimeEmpty && 
                     x.PlannedCheckInTime.Subtract(TimeSpan.FromMinutes(15)) <=
                        dateTimeNow  &&
                     x.PlannedCheckOutTime.Add(TimeSpan.FromHours(6)) >
                        dateTimeNow);
            return nextCheckInShift != null;
        }
    }
}
