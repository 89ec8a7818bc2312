/*
 * Keeps the candidate's shifts in memory as MyShiftModel.ShiftDetails. The list is filled from the
 * server by TimeSheetServiceAgent for a month-aligned date window and mirrored to the
 * "AssignmentData.json" cache through CacheServiceAgent. Shift actions such as check-in,
 * check-out, confirming, saving breaks and releasing a shift call the server first, then patch the
 * matching cached shift and usually save the list again. LoadMyShifts turns server records into
 * local-time MyShiftDetails and keeps MinValue as the "not set" marker that the rest of the class
 * tests. GetYouJobTrackerItem builds the steps for one shift: FindActiveStep sets the shared
 * ActiveStepIndex first, and each Create...TrackItemModel builder then reads it.
 */
using Core;
using Core.SharedModel;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Models.Request;
using DraveRel.ServiceModels;
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Location = Xamarin.Essentials.Location;

namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// The constructor is public, so an instance made directly keeps its own cache, window and
    /// tracker state, apart from the one returned by Instance(). Only shiftDate and isDateClicked
    /// are static and shared by all instances.
    /// </summary>
    public class TimeSheetService : ITimeSheetService
    {
        /// <summary>
        /// Local variables
        /// </summary>
        private static ITimeSheetService timeSheetService;
        /// <summary>
        /// Every server call of this class goes through this agent. Its failures reach the caller,
        /// except the location upload made inside SubmitGeolocationToServerAsync, which is caught
        /// and logged.
        /// </summary>
        private TimeSheetServiceAgent timeSheetServiceAgent;
        /// <summary>
        /// Holds the cached shift list and the window of the last successful fetch. The
        /// ShiftMinDate and ShiftMaxDate fields below hold the window to request next. They are
        /// copied into this model only after the server returns a response.
        /// </summary>
        private MyShiftModel MyShiftModel;
        /// <summary>
        /// Reads and writes the shift list under the one name "AssignmentData.json", so
        /// GetMyShiftDataCache and SaveData must keep using the same name and flag to see each
        /// other's data.
        /// </summary>
        private CacheServiceAgent cacheAgent;
        /// <summary>
        /// Default window is the current calendar month. The constructor sets it again.
        /// </summary>
        private DateTime ShiftMaxDate = Common.GetLastDayOfMonth(DateTime.Now.Date);
        private DateTime ShiftMinDate = Common.GetFirstDayOfMonth(DateTime.Now.Date);

        //Date picker calendar details variable
        public static DateTime shiftDate;
        /// <summary>
        /// Static like shiftDate, so SaveCalenderDetails on any instance changes what every
        /// instance and caller reads.
        /// </summary>
        public static bool isDateClicked;
        //Document Upload variables
        private bool loadPageWithoutReload = false;
        /// <summary>
        /// Shift details when clicked from home page
        /// </summary>
        private Candidate.Models.Shifts shiftDataSaved;

        /// <summary>
        /// Timesheet IDs collected by SaveShiftIdForPastNoShows. Nothing stops the same ID being
        /// added twice, and the list lives until ClearShiftIdForPastNoShows empties it.
        /// </summary>
        private List<int> pasNoShowShiftIds;
        /// <summary>
        /// Recomputed only after a fetch in either ReloadShiftsData overload. Check-ins, check-outs
        /// and confirmations update the cached shifts but leave this flag as it was until the next
        /// reload.
        /// </summary>
        private bool isShiftsActionPending;
        /// <summary>
        /// Replaced wholesale by SetActiveBreakList. The getter hands back the same list object, so
        /// edits by one caller are seen by the next.
        /// </summary>
        private List<ShiftBreakDetails> ActiveBreakList = new List<ShiftBreakDetails>();
        /// <summary>
        /// Written by FindActiveStep and read by every tracker builder and by GetActiveStepIndex.
        /// Because it is a field, it always describes the shift whose tracker was built last.
        /// </summary>
        private int ActiveStepIndex = 0;
        /// <summary>
        /// Public, and also exposed through GetReloadMyshiftStatus. Set by a successful
        /// ShiftConfirm and cleared only by ResetReloadMyshiftStatus or the constructor.
        /// </summary>
        public bool isReloadMyShift = false;
        /// <summary>
        /// Built fresh by CheckInCheckOutTimeSheet and by SubmitForApproval, just before
        /// SubmitGeolocationToServerAsync fills in the coordinates. It therefore carries the phase
        /// and IDs of the most recent of those calls.
        /// </summary>
        private SaveLocationForCheckInCheckOut saveLocationForCheckInCheckOut;
        /// <summary>
        /// Sets again every field the initializers already set, so a new instance starts at tracker
        /// index 0, with the current calendar month as its window and no pending or reload flags.
        /// ShiftDetails is left as MyShiftModel creates it, and the first ReloadShiftsData decides
        /// from that whether to fetch.
        /// </summary>
        public TimeSheetService()
        {
            timeSheetServiceAgent = new TimeSheetServiceAgent();
            cacheAgent = new CacheServiceAgent();
            shiftDataSaved = new Candidate.Models.Shifts();
            pasNoShowShiftIds = new List<int>();
            ActiveBreakList = new List<ShiftBreakDetails>();
            ActiveStepIndex = 0;


            MyShiftModel = new MyShiftModel();
            ShiftMaxDate = Common.GetLastDayOfMonth(DateTime.Now.Date);
            ShiftMinDate = Common.GetFirstDayOfMonth(DateTime.Now.Date);
            isReloadMyShift = false;
        }

        /// <summary>
        /// Lazily created shared instance without locking. Both overloads of ReloadShiftsData and
        /// DeleteShift work on this state.
        /// </summary>
        public static ITimeSheetService Instance()
        {
            if (timeSheetService == null)
            {
                timeSheetService = new TimeSheetService();
            }
            return timeSheetService;
        }

        #region [Public method]

        /// <summary>
        /// Returns the live cached list, not a copy, so a caller that changes it changes this
        /// service's cache too. GetMyShiftData returns the same reference.
        /// </summary>
        public List<MyShiftDetails> ReturnShiftDetails()
        {
            return MyShiftModel.ShiftDetails;
        }

        public void ClearShiftsObject()
        {
            // Empties the list but keeps the list object and both window dates. A later
            // ReloadShiftsData(date) for a date still inside the old window then sees an empty,
            // non-null list and fetches only when forced.
            if (MyShiftModel.ShiftDetails != null)
            {
                MyShiftModel.ShiftDetails.Clear();
            }
        }

        /// <summary>
        /// Reports the flag from the most recent reload. CheckForPendingShiftActions decides which
        /// shifts count.
        /// </summary>
        public bool IsAnyShiftActionPending()
        {
            return isShiftsActionPending;
        }

        /// <summary>
        /// Changes only the in-memory copy. Nothing is saved to the cache file here.
        /// </summary>
        public void UpdateLogicalCheckInAndCheckout(int timesheetID, ShiftSubmitForApproval shiftSubmitForApproval)
        {
            // Both the check-in and check-out times are overwritten from the submission, and the
            // break duration is read as minutes: BreakDuration 45 becomes a BreakTime of 00:45:00.
            // Only the first shift with the ID changes. A null submission or an unknown ID leaves
            // the cache untouched.
            if (MyShiftModel.ShiftDetails != null && MyShiftModel.ShiftDetails.Count > 0)
            {
                var selectedShift = MyShiftModel.ShiftDetails.Find(s => s.TimesheetId.Equals(timesheetID));
                if (selectedShift != null && shiftSubmitForApproval != null)
                {
                    selectedShift.ActualCheckInTime = shiftSubmitForApproval.checkInTime.LocalDateTime;
                    selectedShift.ActualCheckOutTime = shiftSubmitForApproval.checkOutTime.LocalDateTime;
                    selectedShift.AreMealBreaksPaid = shiftSubmitForApproval.IsBreakPaid;
                    selectedShift.BreakTime = TimeSpan.FromMinutes(shiftSubmitForApproval.BreakDuration);
                }
            }
        }

        /// <summary>
        /// Returns the server's result, while the location upload and the cache update happen
        /// regardless of it. Phase is 1 only for the exact, case-sensitive string "Check-in". Any
        /// other value, null included, is treated as a check-out, both for the location phase and
        /// for which cached time is written.
        /// </summary>
        public async Task<bool> CheckInCheckOutTimeSheet(MyShiftsCheckInCheckOut checkInCheckOutData, string checkInOrOut, int timesheetId, Location location)
        {
            // The location record's TimeSheetId comes from checkInCheckOutData.AssignmentId, while
            // the cached shift is found by the separate timesheetId argument. The two values are
            // not checked against each other.
            saveLocationForCheckInCheckOut = new SaveLocationForCheckInCheckOut()
            {
                CandidateId = checkInCheckOutData.candidateId,
                TimeSheetId = checkInCheckOutData.AssignmentId,
                Phase = ("Check-in" == checkInOrOut) ? 1 : 2
            };

            // A location failure is logged and does not block the check-in or check-out call.
            if (location != null)
            {
                try
                {
                    await SubmitGeolocationToServerAsync(location);
                }
                catch (Exception ex)
                {
                    // Could not fetch the location

                    Logger.Log("CheckInCheckOutTimeSheet - Location fetch failed", ex, AppLogLevel.Error, ErrorInducedIn.None);
                }
            }

            // The cached shift is updated and saved whatever the server returns. The caller gets
            // resp to decide on the outcome.
            bool resp = await timeSheetServiceAgent.CheckInCheckOutTimeSheet(checkInCheckOutData, checkInOrOut);
            if (MyShiftModel.ShiftDetails != null)
            {
                // Only the first shift with this ID is updated. The stored time is the
                // device-local equivalent of the submitted offset time.
                var selectedShift = MyShiftModel.ShiftDetails.Find(s => s.TimesheetId == timesheetId);
                if (selectedShift != null)
                {
                    if ("Check-in" == checkInOrOut)
                    {
                        selectedShift.ActualCheckInTime = checkInCheckOutData.checkInTime.LocalDateTime;
                        MyShiftModel.ShiftDetails.Find(s => s.TimesheetId == timesheetId).ActualCheckInTime = checkInCheckOutData.checkInTime.LocalDateTime;
                    }
                    else
                    {
                        selectedShift.ActualCheckOutTime = checkInCheckOutData.checkOutTime.LocalDateTime;
                        MyShiftModel.ShiftDetails.Find(s => s.TimesheetId == timesheetId).ActualCheckOutTime = checkInCheckOutData.checkOutTime.LocalDateTime;
                    }
                }
                // Saves the cache file even when the timesheet ID was not found.
                await SaveData(MyShiftModel.ShiftDetails);
            }
            return resp;
        }

        /// <summary>
        /// Unlike SubmitGeolocationToServerAsync, this public wrapper catches nothing, so a failed
        /// upload surfaces to whoever awaits it.
        /// </summary>
        public async Task UpdateLocationDetailsToServer(SaveLocationForCheckInCheckOut savelocationdata)
        {
            await timeSheetServiceAgent.UpdateTimesheetLocationDetails(savelocationdata);
        }


        /// <summary>
        /// Uses the saveLocationForCheckInCheckOut field, which callers must set just before
        /// calling. It sends nothing when that field is missing or its TimeSheetId is not positive.
        /// Errors are logged here and not rethrown.
        /// </summary>
        async Task SubmitGeolocationToServerAsync(Location location)
        {
            try
            {
                if (saveLocationForCheckInCheckOut != null && saveLocationForCheckInCheckOut.TimeSheetId > 0)
                {
                    // Both calling paths have already checked location for null, so these
                    // null-conditional reads only matter if another caller passes null.
                    saveLocationForCheckInCheckOut.Latitude = location?.Latitude ?? 0;
                    saveLocationForCheckInCheckOut.Longitude = location?.Longitude ?? 0;
                    // -1 marks an unknown horizontal accuracy. Missing coordinates are sent as 0.
                    saveLocationForCheckInCheckOut.AccuracyH = location?.Accuracy ?? -1; //send -1 if horizontalAccry is not available
                    await UpdateLocationDetailsToServer(saveLocationForCheckInCheckOut);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Timesheet Service location update", ex, AppLogLevel.Error, ErrorInducedIn.Business);
            }
        }

        /// <summary>
        /// Phase is fixed at 2, the same phase a check-out uses. The location goes up first; a
        /// failed upload is caught and logged, so it delays the submission but never cancels it.
        /// The cached shift is not touched here, and UpdateLogicalCheckInAndCheckout is the
        /// separate in-memory update.
        /// </summary>
        public async Task<SubmitFeedbackResponse> SubmitForApproval(ShiftSubmitForApproval shiftSubmit, Location location)
        {
            saveLocationForCheckInCheckOut = new SaveLocationForCheckInCheckOut()
            {
                CandidateId = shiftSubmit.assignedCandidateID,
                TimeSheetId = shiftSubmit.AssignmentId,
                Phase = 2
            };
            if (location != null)
            {
                try
                {
                    await SubmitGeolocationToServerAsync(location);
                }
                catch (Exception ex)
                {
                    // Coudld not fetch location
                    Logger.Log("SubmitForApproval - Location fetch failed", ex, AppLogLevel.Error, ErrorInducedIn.None);
                }
            }
            // The server's response object is passed straight back to the caller without being
            // read here.
            return await timeSheetServiceAgent.SubmitForApproval(shiftSubmit);
        }

        /// <summary>
        /// Replaces the in-memory list with the cached file's contents, null included, but restores
        /// no window dates. MyShiftModel's ShiftMinDate and ShiftMaxDate keep whatever the last
        /// fetch in this session stored, and a null list makes the next ReloadShiftsData(date)
        /// fetch.
        /// </summary>
        public async Task GetMyShiftDataCache()
        {
            MyShiftModel.ShiftDetails = await cacheAgent.ReadDataFromCache<List<MyShiftDetails>>("AssignmentData.json", true);
        }

        /// <summary>
        /// Releases one cached shift on the server. Returns false without any server call when the
        /// cache is empty or holds no shift with this ID, so the shift must be loaded before it can
        /// be cancelled here.
        /// </summary>
        public async Task<bool> DeleteShift(int timesheetid)
        {
            var status = false;
            if (MyShiftModel.ShiftDetails != null && MyShiftModel.ShiftDetails.Count > 0)
            {
                var shiftitem = MyShiftModel.ShiftDetails.Find(x => x.TimesheetId == timesheetid);
                if (shiftitem != null)
                {
                    // Every ID in the request comes from the cached shift as it is at this moment.
                    // The dismissal time is the device's current time with its offset.
                    ReleaseShiftRequest releaseShiftRequest = new ReleaseShiftRequest()
                    {
                        CandidateId = shiftitem.CandidateId,
                        TimesheetId = shiftitem.TimesheetId,
                        CreatePostion = true,
                        DismissDateAndTime = DateTimeOffset.Now,
                        DismissReasonCode = DismissReasonCodes.CandidateCancelled,
                        JobOrderId = shiftitem.JobOrderId,
                        StaffRequestIds = new List<int>() { shiftitem.StaffRequestId }
                    };


                    status = await timeSheetServiceAgent.DeleteShift(releaseShiftRequest);
                    // The reload goes through Instance(). When this object is not the shared
                    // instance, its own cache still holds the released shift.
                    if (status)
                    {
                        // Forced reload around the cancelled shift's date, so the cancelled shift
                        // leaves the cache.
                        await Instance().ReloadShiftsData(shiftitem.PlannedCheckInTime, true);

                        // Runs only after the reload has finished, and returns at once because the
                        // offer refresh itself runs in the background.
                        RefreshJobOffer();
                    }
                }
            }
            return status;
        }

        private void RefreshJobOffer()
        {
            // Fire-and-forget on the thread pool, so DeleteShift does not wait for offers.
            // Failures are only logged.
            System.Threading.Tasks.Task.Run(async () =>
            {
                //INFO: Refresh didnt happen from Model itself to eliminate circular dependency.
                try
                {
                    // The candidate ID is read from Settings when the background task runs, not
                    // when the shift was released.
                    await JobOfferService.Instance().GetCandidateJobOffers(Settings.getSettings("candidateId"), true);
                }
                catch (Exception ex)
                {
                    Logger.Log("Offer refresh after shit cancel", ex, AppLogLevel.Error, ErrorInducedIn.None);
                }
            });
        }

        /// <summary>
        /// Example: the model window is 1–31 Jan and the date is 10 Mar. UpdateMinMAx sees 10 Mar
        /// after 31 Jan and moves ShiftMaxDate to 31 Mar. Because 10 Mar is outside the cached
        /// window, the server is asked for 1 Jan to 31 Mar, and that becomes the new model window.
        /// With the date 10 Jan and no force, nothing is fetched.
        /// </summary>
        public async Task ReloadShiftsData(DateTime date, bool isForceupdate = false, bool needDateFilter = false)
        {
            // Runs before the fetch test and changes the fields even when no fetch follows or the
            // fetch returns null, so a widened window carries over to the next request.
            UpdateMinMAx(date);
            // Fetch from the server when nothing is cached, when the caller's date falls outside
            // the cached range, or when forced. The range check uses the caller's original date,
            // not the one shifted by UpdateMinMAx.
            if ((MyShiftModel.ShiftDetails == null || MyShiftModel.ShiftDetails.Count < 0 || !IfSelectedDateisBetweenMINMAX(date)) || isForceupdate)
            {
                // needDateFilter is passed through untouched. The window sent is the fields'
                // values after UpdateMinMAx.
                MyShiftsResponse myShiftDataResponse = await timeSheetServiceAgent.GetTimeSheetData(ShiftMinDate, ShiftMaxDate, needDateFilter);
                // A null response leaves the cached list, the model's window and the pending flag
                // as they were.
                if (myShiftDataResponse != null)
                {
                    // LoadMyShifts returns null when the response has no shift list. The model's
                    // window dates are still updated below, but the list becomes null and neither
                    // the pending flag nor the cache file is refreshed.
                    MyShiftModel.ShiftDetails = LoadMyShifts(myShiftDataResponse.myShifts);
                    MyShiftModel.ShiftMinDate = ShiftMinDate;
                    MyShiftModel.ShiftMaxDate = ShiftMaxDate;
                    if (MyShiftModel.ShiftDetails != null)
                    {
                        // Computed from the new list before it is saved, so the flag and the cache
                        // file describe the same data.
                        this.isShiftsActionPending = CheckForPendingShiftActions();
                        await SaveData(MyShiftModel.ShiftDetails);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other overload, this one leaves the ShiftMinDate and ShiftMaxDate fields
        /// unchanged. A later ReloadShiftsData(date) therefore widens from, and requests, those
        /// fields rather than the range stored here. It passes true where the other overload passes
        /// needDateFilter.
        /// </summary>
        public async Task ReloadShiftsData(DateTime startDate, DateTime endDate)
        {
            if (MyShiftModel.ShiftDetails == null)
            {
                // If the fetch returns null, ShiftDetails stays this empty list instead of null,
                // so later null checks pass with nothing cached.
                MyShiftModel.ShiftDetails = new List<MyShiftDetails>();
            }

            // Always fetches and replaces the whole cache with this range, whatever was cached
            // before.
            MyShiftsResponse myShiftDataResponse = await timeSheetServiceAgent.GetTimeSheetData(startDate, endDate, true);
            if (myShiftDataResponse != null)
            {
                MyShiftModel.ShiftDetails = LoadMyShifts(myShiftDataResponse.myShifts);
                // The model's window is exactly the caller's dates, not widened to whole months.
                MyShiftModel.ShiftMinDate = startDate;
                MyShiftModel.ShiftMaxDate = endDate;
                if (MyShiftModel.ShiftDetails != null)
                {
                    this.isShiftsActionPending = CheckForPendingShiftActions();
                    await SaveData(MyShiftModel.ShiftDetails);
                }
            }
        }

        /// <summary>
        /// Widens the fetch window by whole months, one bound per call. A date after the 25th
        /// counts as the next month, so a reload near month end also covers the following month.
        /// Example: cached 1–31 Jan with date 27 Jan gives 27 Feb, so ShiftMaxDate becomes the last
        /// day of February. The fields keep their values between calls, so the window only grows.
        /// </summary>
        private void UpdateMinMAx(DateTime date)
        {
            if (date.Day > 25)
            {
                date = date.AddMonths(1);
            }
            // Both tests use the model's stored window, not the fields, so the bounds move
            // relative to the last successful fetch. Example: with a model window of 1–31 Jan and
            // the date 20 Dec of the year before, ShiftMinDate becomes 1 Dec and ShiftMaxDate is
            // left alone.
            if (date.Date < MyShiftModel.ShiftMinDate.Date)
            {
                ShiftMinDate = Common.GetFirstDayOfMonth(date);
                // Returning here means a single call never moves both bounds.
                return;
            }

            if (date.Date > MyShiftModel.ShiftMaxDate.Date)
            {
                ShiftMaxDate = Common.GetLastDayOfMonth(date);
            }
        }

        /// <summary>
        /// Compares calendar dates only, inclusive at both ends: with a window of 1–31 Jan, any
        /// time on 31 Jan counts as inside.
        /// </summary>
        private bool IfSelectedDateisBetweenMINMAX(DateTime date)
        {
            return (date.Date >= MyShiftModel.ShiftMinDate.Date && date.Date <= MyShiftModel.ShiftMaxDate.Date);
        }

        public List<MyShiftDetails> GetMyShiftData()
        {
            return MyShiftModel.ShiftDetails;
        }

        /// <summary>
        /// In-memory only. Every cached shift with this timesheet ID is marked confirmed.
        /// </summary>
        public void UpdateConfirm(int upcomingAssignmentId)
        {
            // Only IsConfirmed changes, and ConfirmedDate keeps its loaded value. The tracker's
            // confirm step needs both, so it becomes Completed only if a confirmed date was
            // already stored.
            if (MyShiftModel.ShiftDetails != null)
            {
                foreach (var shiftItem in MyShiftModel.ShiftDetails)
                {
                    if (shiftItem.TimesheetId == upcomingAssignmentId)
                    {
                        shiftItem.IsConfirmed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the details straight to the agent and returns its result. No cache is touched.
        /// </summary>
        public async Task<bool> SubmitEmailContent(EmailDetails emaildetails)
        {
            return await timeSheetServiceAgent.SubmitEmailContent(emaildetails);
        }

        public async Task<bool> SubmitFeedback(ClientRatingDetails clientRatingDetails)
        {
            // Only the timesheet ID, rating, feedback date and feedback codes are sent. Any other
            // field of clientRatingDetails is dropped.
            ClientRatingDetailsRequest ratingReq = new ClientRatingDetailsRequest();
            ratingReq.timesheetId = clientRatingDetails.TimesheetId;
            ratingReq.rating = clientRatingDetails.Rating;
            ratingReq.feedbackDate = clientRatingDetails.FeedbackDate;
            ratingReq.feedbackCodes = clientRatingDetails.FeedbackCodes;
            return await timeSheetServiceAgent.SubmitFeedback(ratingReq);
        }

        #endregion

        #region[Private method]
        /// <summary>
        /// Produces one MyShiftDetails per server shift, sorted by planned check-in. A null input
        /// gives null and an empty input gives an empty list. Sub-shift times are converted on the
        /// server objects themselves, while break and shift times are copied into new objects.
        /// </summary>
        private List<MyShiftDetails> LoadMyShifts(List<MyShift> shiftsData)
        {
            List<MyShiftDetails> myShiftData = new List<MyShiftDetails>();
            List<MyShiftDetails> tempData = new List<MyShiftDetails>();
            if (shiftsData != null)
            {
                foreach (MyShift shift in shiftsData)
                {
                    MyShiftDetails myShiftDetails = new MyShiftDetails();
                    // Starts as an empty list, so AllShifts is never null for a loaded shift, even
                    // with no sub-shifts. BreakDetails, by contrast, is assigned only when the
                    // server sends breaks.
                    myShiftDetails.AllShifts = new List<AllShift>();
                    var breakList = new List<AllShift>();

                    if (shift.allShifts != null && shift.allShifts.Count > 0)
                    {
                        foreach (AllShift subShift in shift.allShifts)
                        {
                            // Same object as subShift, so the server list is changed in place.
                            var allShift = subShift;
                            // DateTimeOffset.MinValue is kept as the "not set" marker rather than
                            // converted to local time. Converting it could move it off MinValue
                            // and break every MinValue check in this class.
                            allShift.fromTime =
                                (subShift.fromTime.DateTime != DateTime.MinValue) ? subShift.fromTime.LocalDateTime : DateTimeOffset.MinValue;

                            allShift.toTime =
                                (subShift.toTime.DateTime != DateTime.MinValue) ? subShift.toTime.LocalDateTime : DateTimeOffset.MinValue;

                            breakList.Add(allShift);
                        }
                        // Sorted by start, earliest first. A sub-shift whose start is
                        // DateTimeOffset.MinValue sorts first.
                        myShiftDetails.AllShifts = breakList.OrderBy(o => o.fromTime).ToList();
                    }

                    if (shift.breakDetails != null && shift.breakDetails.Count > 0)
                    {
                        myShiftDetails.BreakDetails = new List<ShiftBreakDetail>();
                        foreach (BreakDetail breakItem in shift.breakDetails)
                        {
                            var breakDetailItem = new ShiftBreakDetail
                            {
                                BreakId = breakItem.BreakId,
                                BreakCategory = breakItem.BreakCategory,
                                PlannedBreakEndTime = (breakItem.PlannedBreakEndTime.DateTime != DateTime.MinValue) ? breakItem.PlannedBreakEndTime.LocalDateTime : DateTime.MinValue,
                                PlannedBreakStartTime = (breakItem.PlannedBreakStartTime.DateTime != DateTime.MinValue) ? breakItem.PlannedBreakStartTime.LocalDateTime : DateTime.MinValue,
                                ActualBreakEndTime = (breakItem.ActualBreakEndTime.DateTime != DateTime.MinValue) ? breakItem.ActualBreakEndTime.LocalDateTime : DateTime.MinValue,
                                ActualBreakStartTime = (breakItem.ActualBreakStartTime.DateTime != DateTime.MinValue) ? breakItem.ActualBreakStartTime.LocalDateTime : DateTime.MinValue,
                                ActualBreakDuration = breakItem.ActualBreakDuration,
                                Editable = breakItem.Editable,
                                BreakStatus = breakItem.BreakStatus
                            };
                            // Auto breaks are always paid. Meal and None breaks follow the shift's
                            // AreMealBreaksPaid. Other categories keep the default payment type.
                            if (breakDetailItem.BreakCategory == BreakType.Auto)
                            {
                                breakDetailItem.BreakPaymentType = BreakPaymentType.Paid;
                            }
                            else if (breakDetailItem.BreakCategory == BreakType.Meal || breakDetailItem.BreakCategory == BreakType.None)
                            {
                                breakDetailItem.BreakPaymentType = shift.AreMealBreaksPaid ? BreakPaymentType.Paid : BreakPaymentType.Unpaid;
                            }
                            myShiftDetails.BreakDetails.Add(breakDetailItem);
                        }
                    }
                    myShiftDetails.JobOrderId = shift.jobOrderId;
                    // The shift is still added when its job order ID is zero or negative. The
                    // check only logs it.
                    if (shift.jobOrderId <= 0)
                    {
                        Logger.Log("Invalid job", $"JobOrderId getting zero in MyShift Response JobOrderId:{shift.jobOrderId}", AppLogLevel.Error, ErrorInducedIn.None);
                    }
                    myShiftDetails.AreMealBreaksPaid = shift.AreMealBreaksPaid;
                    myShiftDetails.CandidateId = shift.candidateId;
                    myShiftDetails.CandidateName = shift.candidateName;
                    myShiftDetails.ClientName = shift.clientName;
                    myShiftDetails.ClientPhoneNumber = shift.clientPhoneNumber;
                    // Each timestamp follows the same rule. The server's offset time becomes
                    // device-local time, and a value whose DateTime part is MinValue stays
                    // DateTime.MinValue, so the checks elsewhere still treat it as not set.
                    myShiftDetails.ConfirmedDate = (shift.confirmedDate.DateTime != DateTime.MinValue) ? shift.confirmedDate.LocalDateTime : DateTime.MinValue;
                    // Date mirrors the planned check-in and is the sort key below.
                    myShiftDetails.Date = (shift.plannedCheckInTime.DateTime != DateTime.MinValue) ? shift.plannedCheckInTime.LocalDateTime : DateTime.MinValue;
                    myShiftDetails.ActualCheckInTime = (shift.actualCheckInTime.DateTime != DateTime.MinValue) ? shift.actualCheckInTime.LocalDateTime : DateTime.MinValue;
                    myShiftDetails.ActualCheckOutTime = (shift.actualCheckOutTime.DateTime != DateTime.MinValue) ? shift.actualCheckOutTime.LocalDateTime : DateTime.MinValue;
                    myShiftDetails.DialogId = shift.dialogId;
                    myShiftDetails.DressCode = shift.dressCode;
                    myShiftDetails.EnablePlanShift = shift.enablePlanShift;
                    myShiftDetails.EstimatedCost = shift.estimatedCost;
                    myShiftDetails.EventName = shift.eventName;
                    myShiftDetails.ExperienceLevel = shift.experienceLevel;
                    myShiftDetails.GroupId = shift.groupId;
                    myShiftDetails.HourlyRate = shift.hourlyRate;
                    myShiftDetails.IsConfirmed = shift.isConfirmed;
                    myShiftDetails.IsShiftEnabled = shift.isShiftEnabled;
                    myShiftDetails.IsinteractivityEnabled = shift.isinteractivityEnabled;
                    // Always on for every loaded shift, whatever the server sends.
                    myShiftDetails.IsLocationCaptureEnabled = true;
                    myShiftDetails.PaymentDate = (shift.paymentDate.DateTime != DateTime.MinValue) ? shift.paymentDate.LocalDateTime : DateTime.MinValue;
                    myShiftDetails.PlannedCheckInTime = (shift.plannedCheckInTime.DateTime != DateTime.MinValue) ? shift.plannedCheckInTime.LocalDateTime : DateTime.MinValue;
                    myShiftDetails.PlannedCheckOutTime = (shift.plannedCheckOutTime.DateTime != DateTime.MinValue) ? shift.plannedCheckOutTime.LocalDateTime : DateTime.MinValue;
                    myShiftDetails.PlannedBreakDuration = shift.plannedBreakDuration;
                    myShiftDetails.Role = shift.role;
                    myShiftDetails.StaffRequestId = shift.staffRequestId;
                    myShiftDetails.StateCode = shift.stateCode;
                    myShiftDetails.TimesheetId = shift.timesheetId;
                    myShiftDetails.TimesheetStatus = shift.timesheetStatus;
                    myShiftDetails.TotalHours = shift.totalHours;
                    myShiftDetails.VenueAddress = shift.venueAddress;
                    myShiftDetails.PaymentMethod = shift.paymentMethod;
                    myShiftDetails.TotalEarning = shift.totalEarning;
                    myShiftDetails.RoleImageUrl = Common.FormDefaultUrlIfNeeded(shift.roleImageUrl, RoleIconType.RoleIcon);
                    // These two keep the server's original offset values, unlike
                    // PlannedCheckInTime and PlannedCheckOutTime, which are converted to local
                    // time.
                    myShiftDetails.PlannedCheckInTimeForLogging = shift.plannedCheckInTime;
                    myShiftDetails.PlannedCheckOutTimeForLogging = shift.plannedCheckOutTime;
                    
                    myShiftDetails.assignmentStatus = shift.assignmentStatus;
                    myShiftDetails.JobDescription = shift.jobDescription;
                    myShiftDetails.GeneralInstruction = shift.generalInstruction;
                    myShiftData.Add(myShiftDetails);
                }

                // LINQ's OrderBy is stable, so shifts with the same planned check-in keep the
                // server's order. Shifts with no planned check-in hold MinValue and come first.
                return myShiftData.OrderBy(o => o.Date).ToList();
            }
            // A null result leaves ShiftDetails null, and callers test for that before using the
            // cache.
            return null;
        }

        /// <summary>
        /// True unless the time is exactly midnight with a zero offset. Example: 00:00 +00:00 gives
        /// false, while 00:00 +05:30 and 09:00 +00:00 give true.
        /// </summary>
        private bool IsShiftPlanned(DateTimeOffset time)
        {
            return time.TimeOfDay != TimeSpan.Zero || time.Offset != TimeSpan.Zero;
        }

        /// <summary>
        /// Confirms by ID on the server. Only on success is the first cached match marked confirmed
        /// with the caller's date. A failed call leaves the cache untouched and returns false.
        /// </summary>
        public async Task<bool> ConfirmShift(int assignmentId, DateTime confirmDate)
        {
            bool status = await timeSheetServiceAgent.ConfirmShift(assignmentId);
            if (status)
            {
                if (MyShiftModel.ShiftDetails != null)
                {
                    // Only the first matching shift is updated, and the cache is saved even when
                    // no match is found.
                    var item = MyShiftModel.ShiftDetails.FirstOrDefault(s => s.TimesheetId == assignmentId);
                    if (item != null)
                    {
                        item.IsConfirmed = true;
                        item.ConfirmedDate = confirmDate;
                    }
                    await SaveData(MyShiftModel.ShiftDetails);
                }
            }
            return status;
        }

        /// <summary>
        /// Returns the server's true result unchanged when no list is cached at all, but false when
        /// a list exists without this shift.
        /// </summary>
        public async Task<bool> ShiftConfirm(ShiftConfirmRequest shiftConfirm, DateTime confirmDate)
        {
            bool status = await timeSheetServiceAgent.ShiftConfirm(shiftConfirm);
            if (status)
            {
                // Set on server success even if the shift is not cached, so the shift list reloads
                // later.
                isReloadMyShift = true;
                if (MyShiftModel.ShiftDetails != null)
                {
                    var item = MyShiftModel.ShiftDetails.Find(s => s.TimesheetId == shiftConfirm.timesheetId);
                    // Returns false when the server accepted the confirmation but the shift is not
                    // in the cache.
                    if (item == null)
                        return false;
                    item.IsConfirmed = true;
                    item.ConfirmedDate = confirmDate;
                    await SaveData(MyShiftModel.ShiftDetails);
                }
            }
            return status;
        }

        /// <summary>
        /// Example: an enabled shift planned 09:00–17:00 and checked in at 09:05 is not pending at
        /// 10:00, but is pending at 18:00 if still not checked out. A planned time of MinValue
        /// counts as already past, so an enabled shift with no planned or actual check-in is
        /// pending. A shift with IsShiftEnabled false never counts.
        /// </summary>
        bool CheckForPendingShiftActions()
        {
            if (MyShiftModel.ShiftDetails != null && MyShiftModel.ShiftDetails.Count > 0)
            {
                // Read once, so every shift is measured against the same moment.
                DateTime currentDateTime = DateTime.Now;
                foreach (var shift in MyShiftModel.ShiftDetails)
                {
                    // && binds tighter than ||. A shift is pending if it is enabled and either its
                    // planned check-in passed without a check-in, or its planned check-out passed
                    // without a check-out.
                    if (shift.PlannedCheckInTime < currentDateTime && shift.ActualCheckInTime == DateTime.MinValue && shift.IsShiftEnabled ||
                        shift.PlannedCheckOutTime < currentDateTime && shift.ActualCheckOutTime == DateTime.MinValue && shift.IsShiftEnabled)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void CalculateOverTime(string str)
        {
            string[] timeInString = str.Split(':');
        }

        /// <summary>
        /// Writes the whole list, not only the changed shifts. The list passed in can be null when
        /// the call comes from SaveBreakDetails.
        /// </summary>
        private async Task SaveData(List<MyShiftDetails> shiftDetails)
        {
            await cacheAgent.SaveDataToCache<List<MyShiftDetails>>("AssignmentData.json", shiftDetails, true);
        }

        #endregion

        #region [Save Values]

        /// <summary>
        /// Only sets the two static fields and completes without awaiting anything.
        /// </summary>
        public async Task SaveCalenderDetails(DateTime date, bool action)
        {
            shiftDate = date;
            isDateClicked = action;
        }

        /// <summary>
        /// Stores the caller's object itself, so later changes to it show up in
        /// ReturnSelectdCardData.
        /// </summary>
        public void SaveSelectdCardData(Candidate.Models.Shifts shiftData)
        {
            shiftDataSaved = shiftData;
        }

        public Candidate.Models.Shifts ReturnSelectdCardData()
        {
            return shiftDataSaved;
        }

        #endregion
        #region ShiftCardPopUpItems

        public void SaveShiftIdForPastNoShows(int timesheetId)
        {
            pasNoShowShiftIds.Add(timesheetId);

        }

        public List<int> ReturnShiftIdForPastNoShows()
        {
            // Returns the live list, so ClearShiftIdForPastNoShows also empties what earlier
            // callers hold.
            return pasNoShowShiftIds;
        }

        public void ClearShiftIdForPastNoShows()
        {
            pasNoShowShiftIds.Clear();
        }
        /// <summary>
        /// Make API call to Plan schedule
        /// </summary>
        /// <param name="shiftDates">collection of shifts</param>
        /// <param name="staffRequestID">Staff request  id</param>
        /// <returns></returns>
        public async Task PlanShifts(List<StaffShiftDetails> shiftDates, int staffRequestID)
        {
            // Each shift of each day becomes one flat entry carrying that day's Date. A null
            // shiftDates still sends a request built from an empty list.
            var shiftDateDetails = new PlanShiftOpenOrderRequest();
            var shifts = new List<ShiftModelForBO>();
            if (shiftDates != null)
            {
                foreach (var date in shiftDates)
                {
                    // Assumes every entry's Shifts list is non-null.
                    foreach (var shift in date.Shifts)
                    {
                        shifts.Add(new ShiftModelForBO
                        {
                            Date = date.Date,
                            FromTime = shift.FromTime,
                            ToTime = shift.ToTime,
                            BreakDuration = shift.BreakDuration,
                            IsBreakPaid = shift.IsBreakPaid,
                            IsOvernightShift = shift.FromTime > shift.ToTime
                        });
                    }
                }
            }

            // A shift is marked overnight when its start time is later than its end, e.g. 22:00 to
            // 06:00.
            shiftDateDetails.shiftDetails = Common.GroupShifts(shifts, false, "NormalOrder", null);
            // Nothing from the agent is returned, so callers learn only that the call completed or
            // threw.
            await timeSheetServiceAgent.PlanShifts(shiftDateDetails, staffRequestID);
        }

        /// <summary>
        /// Only a flag for the page to set and read. Nothing else in this class uses it.
        /// </summary>
        public bool ShouldNotReloadShiftPage()
        {
            return loadPageWithoutReload;
        }

        public void SetShouldNotReloadShiftPage(bool shouldNotReload)
        {
            loadPageWithoutReload = shouldNotReload;
        }

        /// <summary>
        /// Stores the reference as given, null included.
        /// </summary>
        public void SetActiveBreakList(List<ShiftBreakDetails> brkList)
        {
            ActiveBreakList = brkList;
        }

        public List<ShiftBreakDetails> GetActiveBreakList()
        {
            return ActiveBreakList;
        }

        /// <summary>
        /// Nothing from the server call is checked, so the cached break times are updated whenever
        /// it completes without throwing.
        /// </summary>
        public async Task<bool> SaveBreakDetails(SaveBreakRequestModel breakRequestModel, int timeSheetID)
        {
            await timeSheetServiceAgent.SaveBreakDetails(breakRequestModel, timeSheetID);
            if (MyShiftModel.ShiftDetails != null)
            {
                var shiftItem = MyShiftModel.ShiftDetails.Find(s => s.TimesheetId == timeSheetID);
                if (shiftItem != null && shiftItem.BreakDetails != null)
                {
                    // The break is found by BreakId within that shift. Both start and end are
                    // overwritten from the request, so a request meant only for a start still
                    // writes whatever end value it holds.
                    var breakItem = shiftItem.BreakDetails.Find(item => item.BreakId == breakRequestModel.BreakId);
                    if (breakItem != null)
                    {
                        breakItem.ActualBreakEndTime = breakRequestModel.ActualBreakEndTime.LocalDateTime;
                        breakItem.ActualBreakStartTime = breakRequestModel.ActualBreakStartTime.LocalDateTime;
                        MyShiftModel.ShiftDetails.Find(s => s.TimesheetId == timeSheetID).BreakDetails.Find(x => x.BreakId == breakRequestModel.BreakId).ActualBreakEndTime = breakRequestModel.ActualBreakEndTime.LocalDateTime;
                        MyShiftModel.ShiftDetails.Find(s => s.TimesheetId == timeSheetID).BreakDetails.Find(x => x.BreakId == breakRequestModel.BreakId).ActualBreakStartTime = breakRequestModel.ActualBreakStartTime.LocalDateTime;
                    }
                }
            }
            // Saved even when ShiftDetails is null or no break matched. Always returns true once
            // the server call completes without throwing.
            await SaveData(MyShiftModel.ShiftDetails);
            return true;
        }

        /// <summary>
        /// Builds the tracker steps for one cached shift. Returns null if the ID is not cached, and
        /// an empty MyShiftDetails if the cache is empty.
        /// </summary>
        public MyShiftDetails GetYouJobTrackerItem(int timeSheetId)
        {
            // Callers get this new object back when the cache is empty. When the cache has shifts,
            // it is replaced by the lookup result, which can be null.
            MyShiftDetails shiftDetailItem = new MyShiftDetails();
            List<ShiftBreakDetail> breakDetails = new List<ShiftBreakDetail>();
            int totalItemCount = 0;
            int totalBreakCount = 0;
            int breakIndex = 0;
            if (MyShiftModel.ShiftDetails != null && MyShiftModel.ShiftDetails.Count > 0)
            {
                shiftDetailItem = MyShiftModel.ShiftDetails.FirstOrDefault(x => x.TimesheetId == timeSheetId);
                if (shiftDetailItem != null)
                {
                    // The four fixed steps are confirm, check-in, check-out and get paid. Each
                    // break adds one slot between check-in and check-out.
                    totalItemCount = 4;
                    shiftDetailItem.JobTrackerItemList = new List<JobTrackerTemplateBaseModel>();

                    if (shiftDetailItem != null && shiftDetailItem.BreakDetails != null)
                    {
                        totalItemCount = totalItemCount + shiftDetailItem.BreakDetails.Count;
                        // SortBreak sorts the shift's own list in place. FindActiveStep sorts it
                        // the same way, so break slots and the active index refer to the same
                        // order.
                        breakDetails = SortBreak(shiftDetailItem.BreakDetails);
                    }
                    // Must run before the loop, because each builder receives i == ActiveStepIndex
                    // and most of them also test ActiveStepIndex directly.
                    FindActiveStep(shiftDetailItem);
                    List<JobTrackerTemplateBaseModel> jobTrackerTemplateBaseModels = new List<JobTrackerTemplateBaseModel>();
                    if (shiftDetailItem.BreakDetails != null)
                    {
                        totalBreakCount = shiftDetailItem.BreakDetails.Count;
                        breakIndex = 0;
                    }

                    // Tracker layout: index 0 is confirm, 1 is check-in, then one slot per break,
                    // then check-out at count-2 and get paid at count-1. Example: 2 breaks gives 6
                    // items, with breaks at 2–3, check-out at 4 and get paid at 5. With no breaks
                    // the four fixed steps fill indices 0–3.
                    for (int i = 0; i < totalItemCount; i++)
                    {
                        if (i == 0)
                        {
                            jobTrackerTemplateBaseModels.Add(CreateConfirmTrackItemModel(shiftDetailItem, (i == ActiveStepIndex)));
                        }
                        else if (i == 1)
                        {
                            jobTrackerTemplateBaseModels.Add(CreateCheckInTrackItemModel(shiftDetailItem, (i == ActiveStepIndex)));
                        }
                        else if (i == totalItemCount - 2)
                        {
                            jobTrackerTemplateBaseModels.Add(CreateCheckOutTrackItemModel(shiftDetailItem, (i == ActiveStepIndex)));
                        }
                        else if (i == totalItemCount - 1)
                        {
                            jobTrackerTemplateBaseModels.Add(CreateGetPaidTrackItemModel(shiftDetailItem, (i == ActiveStepIndex)));
                        }
                        else
                        {
                            if (breakDetails != null && breakDetails.Count > 0)
                            {
                                if (breakIndex < totalBreakCount)
                                {
                                    var breakItem = breakDetails[breakIndex];
                                    // Auto and None breaks use the rest-break builder and Meal
                                    // breaks use the meal builder. Any other category adds no item
                                    // but still uses up a break index, so the list comes out
                                    // shorter than totalItemCount.
                                    if (breakItem.BreakCategory == BreakType.Auto || breakItem.BreakCategory == BreakType.None)
                                    {
                                        jobTrackerTemplateBaseModels.Add(CreateRestBreakTrackItemModel(breakItem, (i == ActiveStepIndex), shiftDetailItem));
                                    }
                                    else if (breakItem.BreakCategory == BreakType.Meal)
                                    {
                                        jobTrackerTemplateBaseModels.Add(CreateMealBreakTrackItemModel(breakItem, (i == ActiveStepIndex), shiftDetailItem));
                                    }
                                    breakIndex++;
                                }
                            }
                        }
                    }
                    // The finished list is stored on the cached shift object itself. It stays with
                    // that cache entry and is replaced on the next call for the same ID.
                    shiftDetailItem.JobTrackerItemList = jobTrackerTemplateBaseModels;
                }
            }

            // Returns the cached object, not a copy, so changes made by the caller affect the
            // cache.
            return shiftDetailItem;
        }

        /// <summary>
        /// Sets ActiveStepIndex to the first step still to do, using the same index layout as the
        /// tracker. Example: confirmed, checked in, breaks [Auto, Meal not started] gives 0→1
        /// (confirm), →2 (check-in), →3 (auto), then stops at 3, the meal's slot.
        /// </summary>
        private void FindActiveStep(MyShiftDetails shiftDetails)
        {
            // Reset on every call, so a shift with nothing done stays at 0, the confirm slot.
            ActiveStepIndex = 0;
            if (shiftDetails != null)
            {
                //Confirm
                if (shiftDetails.ConfirmedDate == DateTime.MinValue)
                {
                    // An unconfirmed shift that is already checked in still moves past the confirm
                    // step. Without a check-in, the tracker stops at confirm.
                    if (shiftDetails.ActualCheckInTime != DateTime.MinValue)
                    {
                        ActiveStepIndex++;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    ActiveStepIndex++;
                }

                //Check In
                if (shiftDetails.ActualCheckInTime == DateTime.MinValue)
                {
                    return;
                }
                ActiveStepIndex++;

                //Breaks
                if (shiftDetails.BreakDetails != null && shiftDetails.BreakDetails.Count > 0)
                {
                    var breaks = SortBreak(shiftDetails.BreakDetails);
                    // Break categories other than Auto, Meal and None leave the index unchanged.
                    foreach (var item in breaks)
                    {
                        // Auto and None breaks never hold the tracker back. Only a Meal break with
                        // no actual start stops the count.
                        if (item.BreakCategory == BreakType.Auto)
                        {
                            ActiveStepIndex++;
                        }
                        else if (item.BreakCategory == BreakType.Meal)
                        {
                            if (item.ActualBreakStartTime == DateTime.MinValue)
                            {
                                return;
                            }
                            else
                            {
                                ActiveStepIndex++;
                            }
                        }
                        else if (item.BreakCategory == BreakType.None)
                        {
                            ActiveStepIndex++;
                        }
                    }
                }
                //Check out
                if (shiftDetails.ActualCheckOutTime == DateTime.MinValue)
                {
                    return;
                }
                // After a check-out the index lands on the slot after the last check-out step.
                // Example: a shift confirmed, checked in and checked out with no breaks gives 3,
                // the get paid slot of the four fixed steps.
                ActiveStepIndex++;
            }
        }

        /// <summary>
        /// Sorts the given list in place and returns the same object. Null or empty lists come back
        /// unchanged. List.Sort is not stable, so breaks with equal planned end times have no
        /// guaranteed order.
        /// </summary>
        private List<ShiftBreakDetail> SortBreak(List<ShiftBreakDetail> list)
        {
            if (list != null && list.Count > 0)
            {
                // Ordered by planned end time, earliest first.
                list.Sort((a, b) => a.PlannedBreakEndTime.CompareTo(b.PlannedBreakEndTime));
            }
            return list;
        }

        /// <summary>
        /// The status depends on the shift's confirmation, check-in and planned start, not on which
        /// step is active.
        /// </summary>
        private JobTrackerTemplateBaseModel CreateConfirmTrackItemModel(MyShiftDetails shiftDetails, bool isNextItemToEnable)
        {
            JobTrackerTemplateBaseModel model = new JobTrackerTemplateBaseModel();
            // ActiveStepIndex never drops below 0 here, so the else branch is not reached from
            // GetYouJobTrackerItem.
            if (ActiveStepIndex >= 0)
            {
                model.ActionType = YouTrackerActionType.Confirm;
                model.IsAnimationVisible = false;
                model.AnimationType = JobTrackerAnimationType.None;

                // Completed needs both a confirmed date and the IsConfirmed flag.
                if (shiftDetails.ConfirmedDate != DateTime.MinValue && shiftDetails.IsConfirmed)
                {
                    model.TrackerStatus = YouTrackerStatus.Completed;
                }
                else if (shiftDetails.ActualCheckInTime != DateTime.MinValue || (shiftDetails.ConfirmedDate != DateTime.MinValue && shiftDetails.IsConfirmed))
                {
                    // A shift checked in without full confirmation shows NotEnabled here. If only
                    // one of ConfirmedDate and IsConfirmed is set and there is no check-in, no
                    // branch matches and the model keeps its default TrackerStatus.
                    model.TrackerStatus = YouTrackerStatus.NotEnabled;
                }
                else if (shiftDetails.ConfirmedDate == DateTime.MinValue && !shiftDetails.IsConfirmed)
                {
                    // Unconfirmed shift: more than 24 h before start means NotComplete, start
                    // already passed means red Pending, and within 24 h means orange Pending. The
                    // past check must come before the ≤24 h check, because a negative gap also
                    // satisfies ≤24.
                    if ((shiftDetails.PlannedCheckInTime - DateTime.Now).TotalHours > 24)
                    {
                        // Example with a planned start at 09:00: at 08:00 two days earlier, 49 h
                        // away, the step is NotComplete. At 20:00 the evening before it is orange
                        // Pending, and at 09:30 the same day it is red Pending.
                        model.ActionType = YouTrackerActionType.Confirm;
                        model.TrackerStatus = YouTrackerStatus.NotComplete;
                        model.IsAnimationVisible = false;
                        model.AnimationType = JobTrackerAnimationType.None;
                    }
                    else if (shiftDetails.PlannedCheckInTime < DateTime.Now)
                    {
                        model.ActionType = YouTrackerActionType.Confirm;
                        model.TrackerStatus = YouTrackerStatus.Pending;
                        model.IsAnimationVisible = true;
                        model.AnimationType = JobTrackerAnimationType.CrossedRed;
                    }
                    else if ((shiftDetails.PlannedCheckInTime - DateTime.Now).TotalHours <= 24)
                    {
                        model.ActionType = YouTrackerActionType.Confirm;
                        model.TrackerStatus = YouTrackerStatus.Pending;
                        model.IsAnimationVisible = true;
                        model.AnimationType = JobTrackerAnimationType.Orange;
                    }
                }
            }
            else
            {
                model.ActionType = YouTrackerActionType.Confirm;
                model.TrackerStatus = YouTrackerStatus.NotEnabled;
                model.IsAnimationVisible = false;
                model.AnimationType = JobTrackerAnimationType.None;
            }
            return model;
        }

        private JobTrackerTemplateBaseModel CreateCheckInTrackItemModel(MyShiftDetails shiftDetails, bool isNextItemToEnable)
        {
            JobTrackerTemplateBaseModel model = new JobTrackerTemplateBaseModel();
            if (ActiveStepIndex >= 0)
            {
                // Example with a planned check-in at 09:00: at 08:30 the step is NotEnabled, at
                // 08:50 orange Pending and at 09:05 red Pending. At exactly 09:00 none of the time
                // tests match and the model keeps its defaults.
                if (isNextItemToEnable)
                {
                    if (shiftDetails.PlannedCheckInTime > DateTime.Now)
                    {
                        // More than 15 minutes before planned check-in the step stays disabled and
                        // returns early. Within 15 minutes it shows orange, and after the planned
                        // time it shows red.
                        if ((shiftDetails.PlannedCheckInTime - DateTime.Now).TotalMinutes > 15)
                        {
                            model.ActionType = YouTrackerActionType.CheckIn;
                            model.TrackerStatus = YouTrackerStatus.NotEnabled;
                            model.IsAnimationVisible = false;
                            model.AnimationType = JobTrackerAnimationType.None;
                            return model;
                        }
                    }

                    if (shiftDetails.PlannedCheckInTime < DateTime.Now)
                    {
                        model.ActionType = YouTrackerActionType.CheckIn;
                        model.TrackerStatus = YouTrackerStatus.Pending;
                        model.IsAnimationVisible = true;
                        model.AnimationType = JobTrackerAnimationType.CrossedRed;
                    }
                    else if (shiftDetails.PlannedCheckInTime > DateTime.Now)
                    {
                        if ((shiftDetails.PlannedCheckInTime - DateTime.Now).TotalMinutes <= 15)
                        {
                            model.ActionType = YouTrackerActionType.CheckIn;
                            model.TrackerStatus = YouTrackerStatus.Pending;
                            model.IsAnimationVisible = true;
                            model.AnimationType = JobTrackerAnimationType.Orange;
                        }
                    }
                }
                else
                {
                    // Outside the active step, the status shows only whether a check-in has
                    // happened.
                    if (shiftDetails.ActualCheckInTime != DateTime.MinValue)
                    {
                        model.ActionType = YouTrackerActionType.CheckIn;
                        model.TrackerStatus = YouTrackerStatus.Completed;
                        model.IsAnimationVisible = false;
                        model.AnimationType = JobTrackerAnimationType.None;
                    }
                    else
                    {
                        model.ActionType = YouTrackerActionType.CheckIn;
                        model.TrackerStatus = YouTrackerStatus.NotEnabled;
                        model.IsAnimationVisible = false;
                        model.AnimationType = JobTrackerAnimationType.None;
                    }
                }
            }
            else
            {
                model.ActionType = YouTrackerActionType.CheckIn;
                model.TrackerStatus = YouTrackerStatus.NotEnabled;
                model.IsAnimationVisible = false;
                model.AnimationType = JobTrackerAnimationType.None;
            }
            return model;
        }

        private JobTrackerTemplateBaseModel CreateRestBreakTrackItemModel(ShiftBreakDetail breakItem, bool isNextItemToEnable, MyShiftDetails shiftDetails)
        {
            JobTrackerTemplateBaseModel model = new JobTrackerTemplateBaseModel();
            model.BreakId = breakItem.BreakId;

            // A None break always shows as a disabled RestBreak, whatever the time or the active
            // step. Auto breaks use the Break action type instead.
            if (breakItem.BreakCategory == BreakType.None)
            {
                model.ActionType = YouTrackerActionType.RestBreak;
                model.TrackerStatus = YouTrackerStatus.NotEnabled;
                model.IsAnimationVisible = false;
                model.AnimationType = JobTrackerAnimationType.None;
            }
            else if (ActiveStepIndex >= 0)
            {
                // Example for an Auto break planned to start at 12:00: NotEnabled at 11:59 and
                // Completed at 12:01.
                model.ActionType = YouTrackerActionType.Break;
                model.TrackerStatus = YouTrackerStatus.NotEnabled;
                model.IsAnimationVisible = false;
                model.AnimationType = JobTrackerAnimationType.None;

                // An active auto break shows Completed as soon as its planned start has passed. No
                // worker action is involved.
                if (breakItem.PlannedBreakStartTime < DateTime.Now)
                {
                    model.TrackerStatus = YouTrackerStatus.Completed;
                }
            }
            else
            {
                model.ActionType = YouTrackerActionType.Break;
                model.TrackerStatus = YouTrackerStatus.NotEnabled;
                model.IsAnimationVisible = false;
                model.AnimationType = JobTrackerAnimationType.None;


            }
            return model;
        }

        private JobTrackerTemplateBaseModel CreateMealBreakTrackItemModel(ShiftBreakDetail breakItem, bool isNextItemToEnable, MyShiftDetails shiftDetails)
        {
            JobTrackerTemplateBaseModel model = new JobTrackerTemplateBaseModel();
            model.BreakId = breakItem.BreakId;
            // A meal break stays NotEnabled until the shift has an actual check-in, whichever step
            // is active.
            if (ActiveStepIndex >= 0 && shiftDetails.ActualCheckInTime != DateTime.MinValue)
            {
                // Example with a meal planned 12:00–12:30: at 12:10 it is orange Pending, at 12:45
                // red Pending and at 11:00 NotEnabled. At exactly 12:00 the last branch gives
                // NotEnabled. At exactly 12:30 no branch matches and the model keeps its defaults.
                if (isNextItemToEnable)
                {
                    // Active meal step: the animation depends on where the planned start and end
                    // fall relative to now.
                    if (breakItem.PlannedBreakEndTime > DateTime.Now && breakItem.PlannedBreakStartTime < DateTime.Now)
                    {
                        model.ActionType = YouTrackerActionType.MealBreak;
                        model.TrackerStatus = YouTrackerStatus.Pending;
                        model.IsAnimationVisible = true;
                        model.AnimationType = JobTrackerAnimationType.Orange;
                    }
                    else if (breakItem.PlannedBreakEndTime < DateTime.Now && breakItem.PlannedBreakStartTime < DateTime.Now)
                    {
                        model.ActionType = YouTrackerActionType.MealBreak;
                        model.TrackerStatus = YouTrackerStatus.Pending;
                        model.IsAnimationVisible = true;
                        model.AnimationType = JobTrackerAnimationType.CrossedRed;
                    }
                    else if (breakItem.PlannedBreakEndTime > DateTime.Now)
                    {
                        model.ActionType = YouTrackerActionType.MealBreak;
                        model.TrackerStatus = YouTrackerStatus.NotEnabled;
                        model.IsAnimationVisible = false;
                        model.AnimationType = JobTrackerAnimationType.None;
                    }
                }
                else
                {
                    // A meal break counts as done once it has an actual start that is not in the
                    // future.
                    if (breakItem.ActualBreakStartTime != DateTime.MinValue && breakItem.ActualBreakStartTime <= DateTime.Now)
                    {
                        model.ActionType = YouTrackerActionType.MealBreak;
                        model.TrackerStatus = YouTrackerStatus.Completed;
                        model.IsAnimationVisible = false;
                        model.AnimationType = JobTrackerAnimationType.None;
                    }
                    else
                    {
                        model.ActionType = YouTrackerActionType.MealBreak;
                        model.TrackerStatus = YouTrackerStatus.NotEnabled;
                        model.IsAnimationVisible = false;
                        model.AnimationType = JobTrackerAnimationType.None;
                    }
                }
            }
            else
            {
                model.ActionType = YouTrackerActionType.MealBreak;
                model.TrackerStatus = YouTrackerStatus.NotEnabled;
                model.IsAnimationVisible = false;
                model.AnimationType = JobTrackerAnimationType.None;
            }
            return model;
        }

        private JobTrackerTemplateBaseModel CreateCheckOutTrackItemModel(MyShiftDetails shiftDetails, bool isNextItemToEnable)
        {
            JobTrackerTemplateBaseModel model = new JobTrackerTemplateBaseModel();

            if (ActiveStepIndex >= 0)
            {
                if (isNextItemToEnable)
                {
                    // Example with a planned check-out at 17:00: at 16:00 the step is Pending with
                    // no animation, at 16:50 orange Pending and at 17:10 red Pending.
                    if (shiftDetails.PlannedCheckOutTime > DateTime.Now)
                    {
                        // Same 15-minute window as check-in, except that before the window the
                        // step is Pending rather than disabled.
                        if ((shiftDetails.PlannedCheckOutTime - DateTime.Now).TotalMinutes > 15)
                        {
                            model.ActionType = YouTrackerActionType.CheckOut;
                            model.TrackerStatus = YouTrackerStatus.Pending;
                            model.IsAnimationVisible = false;
                            model.AnimationType = JobTrackerAnimationType.None;
                            return model;
                        }
                    }

                    if (shiftDetails.PlannedCheckOutTime < DateTime.Now)
                    {
                        model.ActionType = YouTrackerActionType.CheckOut;
                        model.TrackerStatus = YouTrackerStatus.Pending;
                        model.IsAnimationVisible = true;
                        model.AnimationType = JobTrackerAnimationType.CrossedRed;
                    }
                    else if (shiftDetails.PlannedCheckOutTime > DateTime.Now)
                    {
                        if ((shiftDetails.PlannedCheckOutTime - DateTime.Now).TotalMinutes <= 15)
                        {
                            model.ActionType = YouTrackerActionType.CheckOut;
                            model.TrackerStatus = YouTrackerStatus.Pending;
                            model.IsAnimationVisible = true;
                            model.AnimationType = JobTrackerAnimationType.Orange;
                        }
                    }
                }
                else
                {
                    // Outside the active step, an actual check-out always shows Completed.
                    if (shiftDetails.ActualCheckOutTime != DateTime.MinValue)
                    {
                        model.ActionType = YouTrackerActionType.CheckOut;
                        model.TrackerStatus = YouTrackerStatus.Completed;
                        model.IsAnimationVisible = false;
                        model.AnimationType = JobTrackerAnimationType.None;
                    }
                    else
                    {
                        model.ActionType = YouTrackerActionType.CheckOut;
                        // Without an actual check-out, the step is Pending only for a confirmed
                        // shift that has been checked in.
                        model.TrackerStatus = shiftDetails.IsConfirmed && shiftDetails.ActualCheckInTime != DateTime.MinValue ? YouTrackerStatus.Pending : YouTrackerStatus.NotEnabled;
                        model.IsAnimationVisible = false;
                        model.AnimationType = JobTrackerAnimationType.None;
                    }
                }
            }
            else
            {
                model.ActionType = YouTrackerActionType.CheckOut;
                model.TrackerStatus = YouTrackerStatus.NotEnabled;
                model.IsAnimationVisible = false;
                model.AnimationType = JobTrackerAnimationType.None;
            }
            return model;
        }

        private JobTrackerTemplateBaseModel CreateGetPaidTrackItemModel(MyShiftDetails shiftDetails, bool isNextItemToEnable)
        {
            JobTrackerTemplateBaseModel model = new JobTrackerTemplateBaseModel();
            // Payday is the next Monday after actual check-out. It is computed even when there is
            // no check-out, but it is only used once ActualCheckOutTime is set.
            DateTime PaymentDate = Common.GetNextWeekday(shiftDetails.ActualCheckOutTime, DayOfWeek.Monday);
            // The step stays NotEnabled until there is an actual check-out, whichever step is
            // active.
            if (ActiveStepIndex >= 0 && shiftDetails.ActualCheckOutTime != DateTime.MinValue)
            {
                // As the active step, it becomes Completed once the computed payday is no longer
                // after the current time.
                if (isNextItemToEnable)
                {
                    model.ActionType = YouTrackerActionType.GetPaid;
                    model.IsAnimationVisible = false;
                    model.AnimationType = JobTrackerAnimationType.None;

                    // Until payday the step is NotComplete. After that it is Completed.
                    if (shiftDetails.ActualCheckOutTime != DateTime.MinValue && PaymentDate > DateTime.Now)
                    {
                        model.TrackerStatus = YouTrackerStatus.NotComplete;
                    }
                    else
                    {
                        model.TrackerStatus = YouTrackerStatus.Completed;
                    }
                }
                else
                {
                    // The server's PaymentDate only decides whether this branch runs. The date
                    // compared is the one computed from the check-out time. After payday this
                    // inactive step shows Pending, while the active step shows Completed.
                    if (shiftDetails.PaymentDate != DateTime.MinValue && shiftDetails.ActualCheckOutTime != DateTime.MinValue)
                    {
                        model.ActionType = YouTrackerActionType.GetPaid;
                        // This branch compares against today's date, while the active branch above
                        // compares against the current time.
                        if (PaymentDate > DateTime.Today)
                        {
                            model.TrackerStatus = YouTrackerStatus.NotComplete;
                        }
                        else
                        {
                            model.TrackerStatus = YouTrackerStatus.Pending;
                        }
                        model.IsAnimationVisible = false;
                        model.AnimationType = JobTrackerAnimationType.None;
                    }
                    else
                    {
                        model.ActionType = YouTrackerActionType.GetPaid;
                        model.TrackerStatus = YouTrackerStatus.NotEnabled;
                        model.IsAnimationVisible = false;
                        model.AnimationType = JobTrackerAnimationType.None;
                    }
                }
            }
            else
            {
                model.ActionType = YouTrackerActionType.GetPaid;
                model.TrackerStatus = YouTrackerStatus.NotEnabled;
                model.IsAnimationVisible = false;
                model.AnimationType = JobTrackerAnimationType.None;
            }
            return model;
        }

        /// <summary>
        /// Reports the flag set by a successful ShiftConfirm. Reading it does not clear it.
        /// </summary>
        public bool GetReloadMyshiftStatus()
        {
            return isReloadMyShift;
        }

        /// <summary>
        /// Apart from the constructor, this is the only place that clears the flag.
        /// </summary>
        public void ResetReloadMyshiftStatus()
        {
            isReloadMyShift = false;
        }

        /// <summary>
        /// Get the job order id assigned to the selected timesheet id
        /// </summary>
        /// <param name="timeSheetId"></param>
        /// <returns></returns>
        public int GetJobOderIdForTimeSheet(int timeSheetId)
        {
            // Returns 0 when the timesheet is not cached.
            int jobOrderId = 0;
            // Uses the first cached shift with this ID.
            if (MyShiftModel.ShiftDetails != null && MyShiftModel.ShiftDetails.Count > 0)
            {
                var shiftItem = MyShiftModel.ShiftDetails.FirstOrDefault(x => x.TimesheetId == timeSheetId);
                if (shiftItem != null)
                {
                    jobOrderId = shiftItem.JobOrderId;
                }
            }
            return jobOrderId;
        }

        /// <summary>
        /// Holds the value from the most recent FindActiveStep on this instance, or 0 before any
        /// tracker has been built.
        /// </summary>
        public int GetActiveStepIndex()
        {
            return ActiveStepIndex;
        }

        /// <summary>
        /// Fetched from the server on every call. Nothing is cached.
        /// </summary>
        public async Task<AssigmentDetails> GetAssigmentDetails(int jobOrderId)
        {
            return await timeSheetServiceAgent.GetAssigmentDetails(jobOrderId);
        }

        /// <summary>
        /// Submits mismatch survey response
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task SubmitMismatchSurveyAsync(TimesheetGeostampSurveyRequest request)
        {
            // Returns the agent's task without awaiting it, so the caller sees its completion and
            // any failure when it awaits the task.
            return timeSheetServiceAgent.SubmitTimesheetGeostampSurveyAsync(request);
        }
        #endregion

    }
}
