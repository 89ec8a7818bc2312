/*
 * Turns shift actions (clocking in and out, RSVP answers, California meal breaks and geostamp
 * mismatch surveys) into request models and sends them through ITimeSheetService. Clock, RSVP and
 * break-start/end actions first check connectivity; when offline they log an event with the
 * candidate id, timesheet id and action, then still make the service call. Mismatch surveys attach
 * an optional photo converted by CreateImageRequest. Breaks are matched by BreakId when merging
 * updated break statuses into a shift, and several meal breaks can be waived at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.Models.Request;
using DraveRel.Services.Interfaces;
using DraveRel.ServiceModels;
using DraveRel.Utilities;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.Controllers
{
    public class ShiftManagementController : IShiftManagementController
    {
        private readonly IConnectivityManager _connectivityManager;
        private readonly ILoggingService _loggingService;
        private readonly ISecureStorageController _secureStorageController;
        private readonly ITimeSheetService _timeSheetService;
        
        [Obsolete("This only exists for the Dependency Service. Please use the DI constructor.")]
        public ShiftManagementController()
        {
            // this is required by the DependencyService as backup
            _timeSheetService = TimeSheetService.Instance();
            // Services resolved here are stored as returned, without the null checks applied by
            // the injection constructor below.
            _secureStorageController = DependencyService.Resolve<ISecureStorageController>();
            _loggingService = DependencyService.Resolve<ILoggingService>();
            _connectivityManager = DependencyService.Resolve<IConnectivityManager>();
        }
        
        public ShiftManagementController(ITimeSheetService timeSheetService, ISecureStorageController secureStorageController, 
            ILoggingService loggingService, IConnectivityManager connectivityManager)
        {
            // Each dependency is required; a null argument throws ArgumentNullException naming it.
            _timeSheetService = timeSheetService ?? throw new ArgumentNullException(nameof(timeSheetService));
            _secureStorageController = secureStorageController ?? throw new ArgumentNullException(nameof(secureStorageController));
            _loggingService = loggingService ?? throw new ArgumentNullException(nameof(loggingService));
            _connectivityManager = connectivityManager ?? throw new ArgumentNullException(nameof(connectivityManager));
        }

        public async Task ClockInAsync(MyShiftDetails shiftDetails, DateTime checkInDateTime, Location location)
        {
            // The offline state is only logged; the method goes on to the service call either way.
            if (!_connectivityManager.HasNetworkConnection)
            {
                TrackOfflineAction(GetOfflineData(ShiftManagementActionEnum.ClockIn, shiftDetails));
            }
            
            var candidateIdText = _secureStorageController.GetCandidateId();
            // An empty stored candidate id falls back to 1, and a non-empty one must parse as an
            // Int32 or Convert throws. checkInTime and date both come from checkInDateTime; the
            // cast to DateTimeOffset applies the local offset to local or unspecified values.
            var checkInObj = new MyShiftsCheckInCheckOut()
            {
                candidateId = (string.IsNullOrEmpty(candidateIdText) ? 1 : Convert.ToInt32(candidateIdText)),
                checkInTime = (DateTimeOffset)checkInDateTime,
                date = checkInDateTime,
                staffRequestId = shiftDetails.StaffRequestId,
                AssignmentId = shiftDetails.TimesheetId,
                jobOrderID = shiftDetails.JobOrderId,
                Phase = 1
            };
            // The service receives the timesheet id and location separately from the request
            // model.
            await _timeSheetService.CheckInCheckOutTimeSheet(checkInObj, "Check-in", shiftDetails.TimesheetId, location);
        }

        /// <summary>
        /// Updates the passed shift in place with the check-out time and tips (null tips become 0),
        /// builds one submission that includes every break, and returns that same instance.
        /// </summary>
        public async Task<MyShiftDetails> ClockOutAsync(MyShiftDetails shiftDetails, float? cashTips, DateTime checkOutDateTime, Location location)
        {
            if (!_connectivityManager.HasNetworkConnection)
            {
                TrackOfflineAction(GetOfflineData(ShiftManagementActionEnum.ClockOut, shiftDetails));
            }
            
            // The caller's object is changed before the request is sent, so the change remains
            // even if SubmitForApproval throws.
            shiftDetails.ActualCheckOutTime = checkOutDateTime;
            shiftDetails.TipReceived = cashTips ?? 0;
            
            // When the actual check-in equals the planned one, it is sent one second later:
            // planned and actual 09:00:00 go out as 09:00:01. The candidate id has no empty-string
            // fallback here, unlike ClockInAsync. assignmentDate is the moment of submission, not
            // the shift date.
            var shiftSubmit = new ShiftSubmitForApproval
            {
                BreakDetails = new List<ShiftBreakRequestModel>(),
                AssignmentId = shiftDetails.TimesheetId,
                staffRequestID = shiftDetails.StaffRequestId,
                jobOrderID = shiftDetails.JobOrderId,
                checkInTime = (DateTimeOffset)(shiftDetails.ActualCheckInTime == shiftDetails.PlannedCheckInTime ?
                    shiftDetails.PlannedCheckInTime.AddSeconds(1) : shiftDetails.ActualCheckInTime),
                assignedCandidateID = Convert.ToInt32(_secureStorageController.GetCandidateId()),
                assignmentDate = DateTime.Now,
                IsBreakPaid = shiftDetails.AreMealBreaksPaid,
                BreakDuration = shiftDetails.PlannedBreakDuration,
                StateCode = shiftDetails.StateCode,
                checkOutTime = (DateTimeOffset)shiftDetails.ActualCheckOutTime,
                TipAmount = shiftDetails.TipReceived
            };
            
            // With a null or empty break list, BreakDetails is sent as the empty list created
            // above.
            if (shiftDetails.BreakDetails != null && shiftDetails.BreakDetails.Any())
            {
                foreach (var item in shiftDetails.BreakDetails)
                {
                    // The request's check-in fields take the break end times, and its check-out
                    // fields take the start times; an unset (default) planned time becomes
                    // DateTimeOffset.MinValue.
                    var breakItem = new ShiftBreakRequestModel
                    {
                        BreakId = item.BreakId,
                        BreakStatus = item.BreakStatus,
                        Type = item.BreakCategory,
                        PlannedBreakCheckInTime = item.PlannedBreakEndTime == default(DateTime) ?
                            DateTimeOffset.MinValue : item.PlannedBreakEndTime,
                        PlannedBreakCheckOutTime = item.PlannedBreakStartTime == default(DateTime) ?
                            DateTimeOffset.MinValue : item.PlannedBreakStartTime
                    };
                    // For meal breaks, an unset actual time falls back to the planned time; for
                    // other break types, an unset actual time becomes DateTimeOffset.MinValue.
                    if (item.BreakCategory == BreakType.MealBreak)
                    {
                        breakItem.ActualBreakCheckInTime = item.ActualBreakEndTime != default(DateTime) ? item.ActualBreakEndTime : item.PlannedBreakEndTime;
                        breakItem.ActualBreakCheckOutTime = item.ActualBreakStartTime != default(DateTime) ? item.ActualBreakStartTime : item.PlannedBreakStartTime;
                    }
                    else
                    {
                        breakItem.ActualBreakCheckInTime = item.ActualBreakEndTime == DateTime.MinValue ?
                            DateTimeOffset.MinValue : item.ActualBreakEndTime;
                        breakItem.ActualBreakCheckOutTime = item.ActualBreakStartTime == DateTime.MinValue ?
                            DateTimeOffset.MinValue : item.ActualBreakStartTime;
                    }
                    breakItem.Editable = item.Editable;
                    shiftSubmit.BreakDetails.Add(breakItem);
                }
            }
            
            await _timeSheetService.SubmitForApproval(shiftSubmit, location);
            return shiftDetails;
        }

        /// <summary>
        /// Used by every offline check in this class; a null shift gives a null "TimeSheet Id"
        /// value rather than an exception.
        /// </summary>
        public Dictionary<string, string> GetOfflineData(ShiftManagementActionEnum shiftManagementAction, MyShiftDetails shiftDetails)
        {
            return new Dictionary<string, string>
            {
                {"Candidate Id", _secureStorageController.GetCandidateId()},
                {"TimeSheet Id", shiftDetails?.TimesheetId.ToString()},
                {"Offline Action", shiftManagementAction.ToString()}
            };
        }

        /// <summary>
        /// Both RSVP methods send a ShiftConfirmRequest stamped with DateTime.Now; this one marks
        /// it REJECTED and passes the reason code and text.
        /// </summary>
        public async Task RsvpNoAsync(MyShiftDetails shiftDetails, string reasonCode, string reasonText)
        {
            if (!_connectivityManager.HasNetworkConnection)
            {
                TrackOfflineAction(GetOfflineData(ShiftManagementActionEnum.Rsvp, shiftDetails));
            }
            
            var joborderId = shiftDetails.JobOrderId;
            // A job order id of zero or less is replaced by one looked up from the timesheet id.
            if (joborderId <= 0)
            {
                joborderId = _timeSheetService.GetJobOderIdForTimeSheet(shiftDetails.TimesheetId);
            }
            var shiftConfirmRequest = new ShiftConfirmRequest
            {
                confirmationStatus = (int)ShiftJobOfferStatusEnum.REJECTED,
                jobOrderId = joborderId,
                staffRequestId = shiftDetails.StaffRequestId,
                timesheetId = shiftDetails.TimesheetId,
                reasonCode = reasonCode,
                reasonText = reasonText
            };

            await _timeSheetService.ShiftConfirm(shiftConfirmRequest, DateTime.Now);
        }

        /// <summary>
        /// Same flow as RsvpNoAsync, but the status is CONFIRMED and there are no reason fields.
        /// </summary>
        public async Task RsvpYesAsync(MyShiftDetails shiftDetails)
        {
            if (!_connectivityManager.HasNetworkConnection)
            {
                TrackOfflineAction(GetOfflineData(ShiftManagementActionEnum.Rsvp, shiftDetails));
            }
            
            var joborderId = shiftDetails.JobOrderId;
            if (joborderId <= 0)
            {
                joborderId = _timeSheetService.GetJobOderIdForTimeSheet(shiftDetails.TimesheetId);
            }
            var shiftConfirmRequest = new ShiftConfirmRequest
            {
                confirmationStatus = (int)ShiftJobOfferStatusEnum.CONFIRMED,
                jobOrderId = joborderId,
                staffRequestId = shiftDetails.StaffRequestId,
                timesheetId = shiftDetails.TimesheetId
            };
            await _timeSheetService.ShiftConfirm(shiftConfirmRequest, DateTime.Now);
        }

        public async Task SubmitCaliforniaUnpaidMealBreakEndInfoAsync(MyShiftDetails shiftDetails, JobTrackerTemplateBaseModel mealDetails,
            DateTime startTime, DateTime endTime)
        {
            if (!_connectivityManager.HasNetworkConnection)
            {
                TrackOfflineAction(GetOfflineData(ShiftManagementActionEnum.MealBreakEnd, shiftDetails));
            }
            
            // Only BreakId is taken from mealDetails. The duration is sent in whole minutes,
            // truncated: 12:00:00 to 12:30:45 is 30.75 minutes, sent as 30.
            var saveBreakRequestModel = new SaveBreakRequestModel
            {
                BreakId = mealDetails.BreakId,
                BreakCategory = BreakType.MealBreak,
                BreakType = BreakPaymentType.UNPAID,
                ActualBreakStartTime = (DateTimeOffset)startTime,
                ActualBreakEndTime = (DateTimeOffset)endTime,
                BreakDuration = (int) (endTime-startTime).TotalMinutes
            };
            await _timeSheetService.SaveBreakDetails(saveBreakRequestModel, shiftDetails.TimesheetId);
        }

        public async Task SubmitCaliforniaUnpaidMealBreakStartInfoAsync(MyShiftDetails shiftDetails, int breakId, DateTime startTime)
        {
            if (!_connectivityManager.HasNetworkConnection)
            {
                TrackOfflineAction(GetOfflineData(ShiftManagementActionEnum.MealBreakStart, shiftDetails));
            }
            
            // Only the start time is sent here; the end time and duration are sent by
            // SubmitCaliforniaUnpaidMealBreakEndInfoAsync.
            var saveBreakRequestModel = new SaveBreakRequestModel
            {
                BreakId = breakId,
                BreakCategory = BreakType.MealBreak,
                BreakType = BreakPaymentType.UNPAID,
                ActualBreakStartTime = (DateTimeOffset)startTime
            };
            await _timeSheetService.SaveBreakDetails(saveBreakRequestModel, shiftDetails.TimesheetId);
        }

        /// <summary>
        /// The four clock survey methods differ only in SurveyType (LOCATION or TIME) and Phase
        /// (CHECKIN or CHECKOUT); the clock-out ones also send HoursWorked. None of the survey
        /// methods checks connectivity, and a null photo leaves SurveyDocument null.
        /// </summary>
        public async Task SubmitClockInLocationMismatchDataAsync(MyShiftDetails shiftDetails, string mismatchReason,
            string onSiteManager, MediaFile photoProof)
        {
            var request = new TimesheetGeostampSurveyRequest
            {
                TimesheetId = shiftDetails.TimesheetId,
                CandidateId = shiftDetails.CandidateId,
                SurveyType = TimesheetGeostampSurveyTypeEnum.LOCATION,
                Phase = TimesheetGeostampPhaseEnum.CHECKIN,
                MismatchReason = mismatchReason,
                ManagerName = onSiteManager,
                SurveyDocument = CreateImageRequest(photoProof)
            };
            await _timeSheetService.SubmitMismatchSurveyAsync(request);
        }

        public async Task SubmitClockInTimeMismatchDataAsync(MyShiftDetails shiftDetails, string mismatchReason,
            string onSiteManager, MediaFile photoProof)
        {
            var request = new TimesheetGeostampSurveyRequest
            {
                TimesheetId = shiftDetails.TimesheetId,
                CandidateId = shiftDetails.CandidateId,
                SurveyType = TimesheetGeostampSurveyTypeEnum.TIME,
                Phase = TimesheetGeostampPhaseEnum.CHECKIN,
                MismatchReason = mismatchReason,
                ManagerName = onSiteManager,
                SurveyDocument = CreateImageRequest(photoProof)
            };
            await _timeSheetService.SubmitMismatchSurveyAsync(request);
        }

        public async Task SubmitClockOutLocationMismatchDataAsync(MyShiftDetails shiftDetails, string mismatchReason,
            string onSiteManager, string hoursWorked, MediaFile photoProof)
        {
            var request = new TimesheetGeostampSurveyRequest
            {
                TimesheetId = shiftDetails.TimesheetId,
                CandidateId = shiftDetails.CandidateId,
                SurveyType = TimesheetGeostampSurveyTypeEnum.LOCATION,
                Phase = TimesheetGeostampPhaseEnum.CHECKOUT,
                MismatchReason = mismatchReason,
                ManagerName = onSiteManager,
                HoursWorked = hoursWorked,
                SurveyDocument = CreateImageRequest(photoProof)
            };
            await _timeSheetService.SubmitMismatchSurveyAsync(request);
        }

        public async Task SubmitClockOutTimeMismatchDataAsync(MyShiftDetails shiftDetails, string mismatchReason,
            string onSiteManager, string hoursWorked, MediaFile photoProof)
        {
            var request = new TimesheetGeostampSurveyRequest
            {
                TimesheetId = shiftDetails.TimesheetId,
                CandidateId = shiftDetails.CandidateId,
                SurveyType = TimesheetGeostampSurveyTypeEnum.TIME,
                Phase = TimesheetGeostampPhaseEnum.CHECKOUT,
                MismatchReason = mismatchReason,
                ManagerName = onSiteManager,
                HoursWorked = hoursWorked,
                SurveyDocument = CreateImageRequest(photoProof)
            };
            await _timeSheetService.SubmitMismatchSurveyAsync(request);
        }

        /// <summary>
        /// Uses the BREAK survey type and sets no Phase, leaving that property at its default.
        /// </summary>
        public async Task SubmitMealBreakMismatchDataAsync(MyShiftDetails shiftDetails, string mismatchReason,
            string onSiteManager, MediaFile photoProof)
        {
            var request = new TimesheetGeostampSurveyRequest
            {
                TimesheetId = shiftDetails.TimesheetId,
                CandidateId = shiftDetails.CandidateId,
                SurveyType = TimesheetGeostampSurveyTypeEnum.BREAK,
                MismatchReason = mismatchReason,
                ManagerName = onSiteManager,
                SurveyDocument = CreateImageRequest(photoProof)
            };
            await _timeSheetService.SubmitMismatchSurveyAsync(request);
        }

        /// <summary>
        /// For each new item, the first existing break with the same BreakId is removed and the new
        /// item is appended, so updated breaks move to the end of the list and new ids are simply
        /// added. BreakDetails must be non-null. The passed shift is changed in place and returned.
        /// </summary>
        public MyShiftDetails UpdateShiftDetailsWithNewCaMealBreakStatuses(MyShiftDetails shiftDetails,
            List<ShiftBreakDetail> newCaMealBreakDetails)
        {
            // remove the old items from the shift details and add the new ones to get them updated
            foreach (var item in newCaMealBreakDetails)
            {
                var itemToRemove = shiftDetails.BreakDetails.FirstOrDefault(x => x.BreakId == item.BreakId);
                if (itemToRemove != null)
                {
                    shiftDetails.BreakDetails.Remove(itemToRemove);
                }
                shiftDetails.BreakDetails.Add(item);
            }
            return shiftDetails;
        }

        /// <summary>
        /// Each break id gets its own Task.Run that saves the break as WAIVED and unpaid. WhenAll
        /// waits for all of them, so one failure does not stop the others, and the returned task
        /// faults with their exceptions. An empty list completes at once, and there is no
        /// connectivity check.
        /// </summary>
        public async Task WaiveCaliforniaMealBreaksAsync(MyShiftDetails shiftDetails,
            List<int> mealBreaksToWaive)
        {
            // submit all the breaks in parallel
            var tasks = new List<Task>();
            foreach (var mealBreakId in mealBreaksToWaive)
            {
                tasks.Add(Task.Run(async () =>
                {
                    var saveBreakRequestModel = new SaveBreakRequestModel
                    {
                        BreakId = mealBreakId,
                        BreakCategory = BreakType.MealBreak,
                        BreakType = BreakPaymentType.UNPAID,
                        BreakStatus = BreakStatus.WAIVED
                    };
                    await _timeSheetService.SaveBreakDetails(saveBreakRequestModel,
                        shiftDetails.TimesheetId);
                }));
            }
            await Task.WhenAll(tasks);
        }
        
        /// <summary>
        /// Reads the whole photo stream into memory and wraps it as a single-page
        /// "TimesheetSurveyDocument", recording the file extension as a page attribute.
        /// </summary>
        private static AssignmentDocumentUploadRequest CreateImageRequest(MediaFile image)
        {
            if (image == null)
                return null;

            var selectedKycDocument = new AssignmentDocumentUploadRequest();
            var pages = new DocumentPages();

            var path = image.Path;
            // The extension is everything from the last dot, dot included: "proof.JPG" gives
            // ".JPG", which matches ".jpg" ignoring case and becomes MediaType.Image. A path with
            // no dot makes LastIndexOf return -1, and Substring then throws.
            var extension = path.Substring(path.LastIndexOf('.'), path.Length - path.LastIndexOf('.'));

            byte[] media;
            using (var memoryStream = new System.IO.MemoryStream())
            {
                image.GetStream().CopyTo(memoryStream);
                media = memoryStream.ToArray();
            }

            //converting to Image type
            string mediaType;
            // Only jpeg, jpg, png, bmp, pdf and doc are accepted. Anything else, such as ".docx",
            // throws InvalidOperationException, which propagates out of the survey method before
            // any request is sent.
            if (string.Equals(extension, ".jpeg", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(extension, ".jpg", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(extension, ".png", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(extension, ".bmp", StringComparison.OrdinalIgnoreCase))
            {
                mediaType = MediaType.Image.ToString();
            }
            else if (string.Equals(extension, ".pdf", StringComparison.OrdinalIgnoreCase))
            {
                mediaType = MediaType.Pdf.ToString();
            }
            else if (string.Equals(extension, ".doc", StringComparison.OrdinalIgnoreCase))
            {
                mediaType = MediaType.WordDocument.ToString();
            }
            else
            {
                throw new InvalidOperationException("Unable to determine media type");
            }

            selectedKycDocument.DocumentType = "TimesheetSurveyDocument";
            pages.DocumentAttributesList = new Dictionary<string, string> {{"extension", extension}};
            pages.Content = media;
            selectedKycDocument.DocumentPages = new List<DocumentPages> {pages};
            selectedKycDocument.MediaType = mediaType;
            return selectedKycDocument;
        }
        
        /// <summary>
        /// All offline events share one event name and are told apart by the "Offline Action"
        /// entry.
        /// </summary>
        private void TrackOfflineAction(Dictionary<string, string> offlineData)
        {
            _loggingService.TrackEvent("Action Attempted While Offline", offlineData);
        }
    }
}
