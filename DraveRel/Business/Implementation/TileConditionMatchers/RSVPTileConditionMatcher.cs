/*
 * Decides whether to show the RSVP tile by asking RSVPTileHelper for the earliest upcoming shift
 * that still needs an RSVP, then keeps that shift so GetViewInstance can build the tile around it.
 * The helper reads shifts from TimeSheetService and falls back to the AssignmentData.json cache
 * when that list is null or empty. A shift qualifies only if it has no check-in, has not been
 * dropped, starts within 24 hours but more than 15 minutes from now, and is unconfirmed or was
 * confirmed under five minutes ago. DropJobOrderShifts rewrites that same cache without one job
 * order's shifts.
 */
using DraveRel.Business.Interface;
using DraveRel.UI.DashBoard.Views.Tiles;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class RSVPTileConditionMatcher : TileConditionMatcher
    {
        private Models.MyShiftDetails _currentShiftDetails;
        private RSVPTile _tile;
        private Models.MyShiftDetails _tileShift;

        public override string TileTypeName => "RSVPTile";

        public override View GetViewInstance()
        {
            // The cached view is rebuilt whenever a later evaluation finds a different shift.
            if (_tile is null || !ReferenceEquals(_tileShift, _currentShiftDetails))
            {
                _tile = new RSVPTile(_currentShiftDetails);
                _tileShift = _currentShiftDetails;
            }
            return _tile;
        }
        public override async Task<bool> IsConditionMet()
        {
            /*****************************************************************
             * 1. Shift exist in the next 24 hours i.e. Shift<=now+24hrs      *
             * 2. Confirmed =no                                  Show RSVP Tile  *
             * 3. Confirmed =yes && confirmedDate==getUtcTime (inside 5 min)  *
             *                  24 hours -15m is reached                      *
             *****************************************************************/
            _currentShiftDetails = await new RSVPTileHelper().GetNextUnconfirmedShift();

            // A null result hides the tile and also clears the stored shift, so the next view
            // request rebuilds the tile with null.
            return _currentShiftDetails is not null;
        }
    }

    public class RSVPTileHelper
    {
        private readonly Candidate.Data.CacheServiceAgent _cacheAgent;
        public RSVPTileHelper()
        {
            _cacheAgent = new Candidate.Data.CacheServiceAgent();
        }

        public async Task<Models.MyShiftDetails> GetNextUnconfirmedShift()
        {
            // A single timestamp is taken so that every shift is judged against the same moment.
            var now = DateTime.Now;
            var shiftList = await GetCurrentShiftList();

            // Sorting by planned start before FirstOrDefault returns the soonest qualifying shift;
            // a null list yields null.
            return shiftList?.OrderBy(s => s.PlannedCheckInTime)
                             .FirstOrDefault(s => s.IsActualCheckInTimeEmpty &&
                                                  s.TimesheetStatus != AssignmentStatus.SHIFT_DROPPED &&
                                                  IsShiftPreRSVP(s, now));
        }

        public async Task DropJobOrderShifts(int jobOrderId)
        {
            var shifts = await GetCurrentShiftList(false);
            // The saved list is the whole one, so shifts that have already started stay in the
            // rewritten cache.
            shifts?.RemoveAll(s => s.JobOrderId == jobOrderId);
            // The third argument, true, matches the one GetCurrentShiftList passes when it reads
            // this cache.
            await _cacheAgent.SaveDataToCache("AssignmentData.json", shifts, true);
        }

        private async Task<System.Collections.Generic.List<Models.MyShiftDetails>> GetCurrentShiftList(bool upcomingOnly = true)
        {
            // The in-memory service list takes priority, and the cache is read only when that list
            // is null or empty.
            var list = Candidate.Business.TimeSheetService.Instance().ReturnShiftDetails();

            if (list == null || !list.Any())
            {
                list = await _cacheAgent.ReadDataFromCache<System.Collections.Generic.List<Models.MyShiftDetails>>("AssignmentData.json", true);
            }

            // Keeps only shifts that have not yet reached their planned start, unless upcomingOnly
            // is false.
            return list?.Where(s => !upcomingOnly || s.PlannedCheckInTime >= DateTime.Now).ToList();
        }

        /// <summary>
        /// Example: at 10:00, an unconfirmed shift at 20:00 is within 24 hours and 19:45 is after
        /// 10:00, so it qualifies; a shift at 10:10 fails because 09:55 is not after 10:00.
        /// </summary>
        private bool IsShiftPreRSVP(Models.MyShiftDetails shift, DateTime now)
        {
            if (Is24HourOrLessLeft(shift, now))
            {
                if (!shift.IsConfirmed || IsInside5MinutesAfterRSVPYes(shift, now))
                {
                    return shift.PlannedCheckInTime.Subtract(TimeSpan.FromMinutes(15)) > now;
                }
            }

            return false;
        }

        private bool Is24HourOrLessLeft(Models.MyShiftDetails shift, DateTime now)
        {
            // The comparison is inclusive, so a shift exactly 24 hours away already counts.
            return shift.PlannedCheckInTime.Subtract(TimeSpan.FromDays(1)) <= now;
        }

        private bool IsInside5MinutesAfterRSVPYes(Models.MyShiftDetails shift, DateTime now)
        {
            // ConfirmedDate must be strictly in the past and at most five minutes old; a
            // confirmation at 09:57 passes at 10:00 but fails at 10:03.
            return shift.ConfirmedDate < now && shift.ConfirmedDate.Add(TimeSpan.FromMinutes(5)) >= now;
        }
    }
}
