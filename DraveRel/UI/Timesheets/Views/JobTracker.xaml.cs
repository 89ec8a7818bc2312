/*
 * Drives the job tracker page for one timesheet, where a worker confirms a shift, checks in,
 * records breaks and checks out. Taps on tracker rows go through a busy guard to a handler for
 * each action, which opens a dialog for the time and then hands the result to the page's
 * JobTrackerVm. Check-in and check-out also read the device location and compare the time and
 * place with the shift; a mismatch opens a mismatch page instead of submitting. Event
 * subscriptions and the withdraw-reason button handler are attached in OnAppearing and removed in
 * OnDisappearing, so they are active only while the page is visible.
 */
using FFImageLoading;
using Microsoft.AppCenter.Analytics;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using DraveRel.Candidate;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Candidate.Timesheets.Views;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.UI.Timesheets.ViewModels;
using Calendar = XamForms.Controls.Calendar;
using TextAlignment = Xamarin.Forms.TextAlignment;
using Microsoft.AppCenter.Crashes;
using DraveRel.Services.Interfaces;
using DraveRel.Candidate.Business;
using Plugin.Share.Abstractions;
using Plugin.Share;
using DraveRel.Utilities;
using Core;
using Core.Base;
using Color = Xamarin.Forms.Color;
using Location = Xamarin.Essentials.Location;
using ILocationService = DraveRel.Services.Interfaces.ILocationService;

namespace DraveRel.UI.Timesheets.Views
{
    public partial class JobTracker : BaseView
    {
        /// <summary>
        /// The view model holds the shift details, the loading flag, the mismatch flags and the
        /// withdraw-reason list; every handler here reads or writes its state.
        /// </summary>
        private readonly JobTrackerVm _vm;

        /// <summary>
        /// The timesheet id is passed straight to the view model, which loads that shift.
        /// </summary>
        public JobTracker(int timeSheetId)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The view model gets this page's Navigation so it can push its own pages, such as the
            // mismatch pages opened from check-in and check-out.
            this._vm = new JobTrackerVm(timeSheetId) { Navigation = Navigation };
            this.BindingContext = this._vm;
            // Construction fails with ArgumentNullException when no ILocationService is registered
            // with DependencyService, because check-in and check-out cannot run without it.
            this._locationService = DependencyService.Resolve<ILocationService>() ?? throw new ArgumentNullException("LocationService");
        }

        readonly ILocationService _locationService;
        /// <summary>
        /// Set while a tracker action runs so that a second tap is ignored until the first action's
        /// dialogs and server call finish.
        /// </summary>
        bool _isBusy;

        /// <summary>
        /// The view model's event subscriptions are paired with UnsubscribeToEvents in
        /// OnDisappearing. If GetWithdrawalReasons throws, the submit handler is not attached;
        /// removing it later in OnDisappearing is then a no-op.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                _vm.UpdateBadgeCount(this, EventArgs.Empty);
                _vm.SubscribeToEvents();
                await _vm.GetWithdrawalReasons();
                // The handler is added on every appearance and removed on every disappearance, so
                // it is attached at most once while the page is shown.
                cand_joboffers_withdrawReason_submitbtn.Clicked += SendShiftCancel;
                // Runs after the view model's data is in place, so the list can center on the next
                // active step.
                JobTrackerScrollToPosition();
                _vm.SetIsViewSummaryVisible();
            }
            catch (Exception ex)
            {
                Logger.Log("WithdrawApplicationReasons", ex, AppLogLevel.Warning);
                await HandleExceptionAlert(ex);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            cand_joboffers_withdrawReason_submitbtn.Clicked -= SendShiftCancel;
            _vm.UnsubscribeToEvents();
        }

        public async void GoBack(object sender, EventArgs e)
        {
            await NavigateBackToPreviousPage();
        }

        /// <summary>
        /// Records an analytics event for a tap on a row's time label. A missing parameter or
        /// missing shift details throws inside the try block, and the exception is only logged.
        /// </summary>
        void ShiftTimeDetails_Handle_Tapped(object sender, EventArgs args)
        {
            try
            {
                var item = ((TappedEventArgs)args).Parameter as TrackerItemTemplate;
                var data = new Dictionary<string, string>
                {
                    {"ActionType", item.ShiftActionText ?? string.Empty},
                    {"CandidateId", Settings.getSettings("candidateId") },
                    {"TimeSheetId",_vm.ShiftDetails.TimesheetId.ToString() }
                };
                TrackEventLogWithData("You tracker time label", data);
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex);
            }
        }
        /// <summary>
        /// Same as the time-label handler, but logged under the status-label event name.
        /// </summary>
        void ShiftActionText_Handle_Tapped(object sender, EventArgs args)
        {
            try
            {
                var item = ((TappedEventArgs)args).Parameter as TrackerItemTemplate;
                var data = new Dictionary<string, string>
                {
                    {"ActionType", item.ShiftActionText ?? string.Empty},
                    {"CandidateId", Settings.getSettings("candidateId") },
                    {"TimeSheetId",_vm.ShiftDetails.TimesheetId.ToString() }
                };
                TrackEventLogWithData("You tracker status label", data);
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex);
            }
        }

        public async void HelpClicked(object sender, EventArgs e)
        {
            await NavigateToNextPage(new SupportPage(false, $"Job Tracker Screen"));
        }

        /// <summary>
        /// Runs the tracker action for the tapped row. Rows whose template is null or not clickable
        /// do nothing, and action types other than the four handled ones fall through the switch.
        /// </summary>
        async void Handle_ShiftTrackTapped(object sender, EventArgs args)
        {
            try
            {
                // A re-entrant tap returns here without touching the flag, so the running action
                // still owns it and clears it at the end.
                if (_isBusy)
                {
                    return;
                }
                _isBusy = true;
                
                var item = ((TappedEventArgs)args).Parameter as TrackerItemTemplate;
                if(item == null || !item.IsClickable)
                {
                    _isBusy = false;
                    return;
                }

                switch (item.ShiftActionType)
                {
                    case YouTrackerActionType.Confirm:
                        await ConfirmShift();
                        break;
                    case YouTrackerActionType.CheckIn:
                        await CheckInShift();
                        break;
                    case YouTrackerActionType.Break:
                        await ConfirmBreakForShift(item);
                        break;
                    case YouTrackerActionType.Checkout:
                        await CheckoutShift();
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Handle_ShiftTrackTapped_JobTracker", ex, AppLogLevel.Error, ErrorInducedIn.View);
                // Silently log, don't need to concern candidate with these types of exceptions
            }

            // Cleared after both the normal path and the catch block, so a failed action does not
            // leave the tracker locked.
            _isBusy = false;
        }

        /// <summary>
        /// Clearing the selection right away stops the list from keeping a highlighted row; actions
        /// come only from the tap gesture.
        /// </summary>
        void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            cand_jobtracker_ListView.SelectedItem = null;
        }

        /// <summary>
        /// Asks the worker to confirm the shift. If they decline, a second cancel dialog gives them
        /// the choice to confirm after all or to show the cancel panel.
        /// </summary>
        async Task ConfirmShift()
        {
            try
            {
                if (!global::Core.Common.CheckDeviceIsConnectedToNetwork())
                {
                    // Being offline is only recorded for analytics; the confirm flow still goes
                    // on.
                    TrackOfflineAction(ActionEnum.Rsvp);
                }

                var confirmResult = await ShiftConfirmPopop.ShowDialog();

                if (!confirmResult)
                {
                    // A true result from the ShiftCancel dialog confirms the shift anyway; a false
                    // result switches the page into its cancel-reason state.
                    var popupResult = await ShiftConfirmPopop.ShowDialog(PopUpEvents.ShiftCancel);
                    if(popupResult)
                    {
                        // SendShiftConfirm is async void and is not awaited; it shows its own
                        // errors.
                        SendShiftConfirm();
                    }
                    else
                    {
                        // In the cancel state the estimated wage shows "$0" in light gray and the
                        // tracker list is hidden; Handle_Clicked undoes all four changes.
                        shift_cancel_mainGrid.IsVisible = true;
                        _vm.EstimatedWage = $"{"$"}{"0"}";
                        estimatedWage_label.TextColor = Color.LightGray; 
                        youtracker_list_grid.IsVisible = false;
                    }
                }
                else
                {
                    SendShiftConfirm();
                }
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
            }
        }

        /// <summary>
        /// Builds one "Action Attempted While Offline" analytics event with the candidate id, the
        /// timesheet id and a readable action label.
        /// </summary>
        void TrackOfflineAction(ActionEnum action)
        {
            var data = new Dictionary<string, string>
            {
                {"Candidate Id", Settings.getSettings("candidateId") },
                {"TimeSheet Id",_vm.ShiftDetails.TimesheetId.ToString() }
            };
            switch (action)
            {
                case ActionEnum.Rsvp:
                    data.Add("Offline Action", "Rsvp");
                    break;
                case ActionEnum.CheckIn:
                    data.Add("Offline Action", "Check in");
                    break;
                case ActionEnum.MealBreak:
                    data.Add("Offline Action", "Meal break");
                    break;
                case ActionEnum.CheckOut:
                    data.Add("Offline Action", "Check out");
                    break;
                // Any ActionEnum value without its own case is labeled "Unknown".
                default:
                    data.Add("Offline Action", "Unknown");
                    break;
            }

            TrackEventLogWithData("Action Attempted While Offline", data);
        }

        /// <summary>
        /// Leaves the cancel state set up by ConfirmShift: it hides the cancel panel, restores the
        /// wage text from EstimatedCost (for example 120 gives "$120"), turns the label black again
        /// and shows the list.
        /// </summary>
        void Handle_Clicked(object sender, EventArgs e)
        {
            try
            {
                shift_cancel_mainGrid.IsVisible = false;
                _vm.EstimatedWage = $"{"$"}{_vm.ShiftDetails.EstimatedCost}";
                estimatedWage_label.TextColor = Color.Black;
                youtracker_list_grid.IsVisible = true;
            }
            catch (Exception ex)
            {
                Logger.Log("Handle_Clicked_JobTracker", ex, AppLogLevel.Error, ErrorInducedIn.View);
            }
        }

        async void Handle_ViewSummary_Clicked(object sender, EventArgs e)
        {
            try
            {
                await NavigateToPaymentSummary();
            }
            catch (Exception ex)
            {
                Logger.Log("Handle_ViewSummary_Clicked", ex, AppLogLevel.Error, ErrorInducedIn.View);
            }
        }


        /// <summary>
        /// The view-summary button is hidden while the summary dialog is open. It is shown again
        /// only when the dialog reports a completed checkout, or later when OnAppearing calls
        /// SetIsViewSummaryVisible.
        /// </summary>
        async Task NavigateToPaymentSummary()
        {
            try
            {
                _vm.IsViewSummaryVisible = false;
                var checkOutSuccessful = await TimesheetSummary.ShowDialog(_vm.ShiftDetails.TimesheetId);
                if (checkOutSuccessful)
                {
                    _vm.SetIsViewSummaryVisible();
                    JobTrackerScrollToPosition();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("NavigateToPaymentSummary_Jobtracker", ex, AppLogLevel.Error, ErrorInducedIn.View);
            }
        }

        void JobTrackerScrollToPosition()
        {
            // Scrolling is skipped for a null or empty list, where NextActiveItem has no row to
            // scroll to.
            if (_vm.TrackerTemplateItemSource != null && _vm.TrackerTemplateItemSource.Count > 0)
            {
                cand_jobtracker_ListView.ScrollTo(_vm.NextActiveItem, ScrollToPosition.Center, true);
            }
        }

        /// <summary>
        /// Checks the worker in. The picked time of day is turned into a full check-in time, which
        /// must not be more than 15 minutes before the planned time. It is then checked against the
        /// current time and against the venue location before it is submitted.
        /// </summary>
        async Task CheckInShift()
        {
            try
            {
                if (!global::Core.Common.CheckDeviceIsConnectedToNetwork())
                {
                    TrackOfflineAction(ActionEnum.CheckIn);
                }

                // The popup returns a time of day as a TimeSpan, which is compared below with the
                // planned TimeOfDay.
                var timeFromPicker = await ShiftCheckinPopup.ShowDialog();
                _vm.IsLoading = true;

                // A failed location lookup leaves this null, which IsLocationMismatch treats as a
                // mismatch.
                Location currentLocation = null;
                var hasDeniedLocationPermissions = false;
                try
                {
                    currentLocation = await _locationService.GetLocationAsync(GeolocationAccuracy.High);
                }
                catch (LocationPermissionsDeniedException)
                {
                    var data = new Dictionary<string, string>
                    {
                        {"Event type", "Check in"}
                    };

                    Analytics.TrackEvent("Location Request Denied Permissions", data);
                    // Only a permissions denial changes the reason code for a later location
                    // mismatch; a disabled location feature or any other error is just logged.
                    hasDeniedLocationPermissions = true;
                }
                catch (FeatureNotEnabledException)
                {
                    var data = new Dictionary<string, string>
                    {
                        {"Event type", "Check in"}
                    };

                    Analytics.TrackEvent("Location not enabled on device", data);
                }
                catch (Exception ex)
                {
                    Logger.Log("Geo Location Error", ex);
                }

                // Example of the next-day shift: planned 22:00 on the previous date and picked
                // 00:30. The gap of 1290 minutes is over 15, so the picked value becomes 1.00:30,
                // which is later than 22:00 and passes the check.
                var originalCheckInTime = _vm.ShiftDetails.PlannedCheckInTime.TimeOfDay;
                // If within 15 minutes then go ahead with check in
                var pickedCheckInTime = DateTime.Now.Date > _vm.ShiftDetails.PlannedCheckInTime.Date
                    && (originalCheckInTime - timeFromPicker).TotalMinutes > 15
                    ? timeFromPicker.Add(TimeSpan.FromDays(1))
                    : timeFromPicker;
                // Example: planned 09:00 and picked 08:50 is 10 minutes early, so it is accepted.
                // A pick of 08:30 is 30 minutes early, fails both conditions and brings up the
                // validation alert instead.
                var isWithinFifteenMinutesEarly = originalCheckInTime > pickedCheckInTime
                    && (originalCheckInTime - pickedCheckInTime).TotalMinutes <= 15;

                // When the current date is past the planned date, a picked time more than 15
                // minutes before the planned time of day is counted on the following day, so a
                // check-in after midnight is not treated as early.
                if (isWithinFifteenMinutesEarly || pickedCheckInTime >= originalCheckInTime)
                {
                    // The view model turns the picked time of day into the check-in DateTime,
                    // which is stored on the shift before it is validated.
                    var calculatedUpdateCheckInTime = _vm.CalculateCheckInTime(pickedCheckInTime);
                    _vm.ShiftDetails.ActualCheckInTime = calculatedUpdateCheckInTime;

                    // When validation fails, the method returns without the mismatch checks, the
                    // submission or the analytics event.
                    if (!_vm.IsCheckInTimeValid(_vm.ShiftDetails.PlannedCheckInTime, calculatedUpdateCheckInTime))
                    {
                        _vm.IsLoading = false;
                        return;
                    }

                    _vm.ActualCheckInLocation = currentLocation;

                    // Reset before the check so that a parse failure in IsLocationMismatch, which
                    // is caught and logged, counts as no location mismatch.
                    _vm.HasCheckInLocationMismatch = false;

                    try
                    {
                        _vm.HasCheckInLocationMismatch = IsLocationMismatch(currentLocation, _vm.ShiftDetails.VenueAddress);
                    }
                    catch(Exception ex)
                    {
                        Logger.Log("Location mismatch", ex);
                    }

                    // The time mismatch is checked before the location mismatch. When both occur,
                    // only the time mismatch page opens, and neither path submits the check-in.
                    _vm.HasCheckInTimeMismatch = IsTimeMismatch(calculatedUpdateCheckInTime);

                    if (_vm.HasCheckInTimeMismatch)
                    {
                        await _vm.ShowCheckInTimeMismatchPageAsync();
                        return;
                    }

                    if (_vm.HasCheckInLocationMismatch)
                    {
                        // A null location caused by denied permissions is reported as
                        // PermissionDenied rather than as a real distance mismatch.
                        var reasonCode = hasDeniedLocationPermissions ? LocationMismatchReasonEnum.PermissionDenied: LocationMismatchReasonEnum.LocationMismatch;
                        await _vm.ShowCheckInLocationMismatchPageAsync(reasonCode);
                        return;
                    }

                    // The check-in is submitted only when the time is valid and neither mismatch
                    // flag is set.
                    await _vm.UpdateMyShiftCheckInCheckOutTime(calculatedUpdateCheckInTime, currentLocation);
                }
                else
                {
                    // After this alert the method still logs the checkin_job analytics event
                    // below; the early returns above skip that event.
                    await DisplayAlert(string.Empty,
                        Localize.GetString("res_cand_shitsummary_checkintime_validatemsg"), Localize.GetString("res_can_chat_erroralertOk"));
                }

                //Business Analytics Tracker
                LogAnalyticsEvents("checkin_job", new Dictionary<string, string>()
                {
                    { "phone_number", ProfileService.Instance().GetPhoneNo()},
                    { "email_id", ProfileService.Instance().GetEmail()},
                    { "candidate_id", Settings.getSettings("candidateId")},
                    { "joborder_id", _vm.ShiftDetails.JobOrderId.ToString()  }
                });
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
            }

            _vm.IsLoading = false;
        }

        /// <summary>
        /// Compares against the device clock in either direction; for example, a computed 09:40
        /// seen at 10:00 is 20 minutes off, which is over 15, so it counts as a mismatch.
        /// </summary>
        static bool IsTimeMismatch(DateTime actualDateTime)
        {
            return Math.Abs((DateTime.Now - actualDateTime).TotalMinutes) > 15;
        }

        /// <summary>
        /// Returns true when the location is unknown or more than 2 miles from the venue.
        /// Coordinates that cannot be parsed throw InvalidOperationException, which both callers
        /// catch and log, leaving their mismatch flag false.
        /// </summary>
        bool IsLocationMismatch(Location currentLocation, VenueAddress venueAddress)
        {
            if (currentLocation == null)
            {
                return true;
            }
            // Check if candidates distance from venue is over 2 miles
            double eventLatitude;
            // The invariant culture makes "51.5" parse the same way on devices whose locale uses a
            // comma as the decimal separator. A null venue or null latitude makes TryParse fail
            // and leads to the throw.
            var latParseSuccess = double.TryParse(venueAddress?.latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out eventLatitude);
            if (!latParseSuccess)
            {
                throw new InvalidOperationException("Attempted to parse venue latitude (string) to a double but it failed: " + venueAddress?.latitude);
            }

            double eventLongitude;
            var lonParseSuccess = double.TryParse(venueAddress?.longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out eventLongitude);
            if (!lonParseSuccess)
            {
                throw new InvalidOperationException("Attempted to parse venue longitude (string) to a double but it failed: " + venueAddress?.longitude);
            }

            var eventLocation = new Location(eventLatitude, eventLongitude);
            var compareDistance = _locationService.MilesBetweenLocations(currentLocation, eventLocation);
            // Exactly 2.0 miles still counts as a match; only a greater distance is a mismatch.
            return compareDistance > 2.0;
        }

        /// <summary>
        /// Records a break: the dialog is prefilled with the planned break start and end, and the
        /// view model saves the result only when IsMealBreakInputValid accepts it.
        /// </summary>
        async Task ConfirmBreakForShift(TrackerItemTemplate template)
        {
            try
            {
                if (!global::Core.Common.CheckDeviceIsConnectedToNetwork())
                {
                    TrackOfflineAction(ActionEnum.MealBreak);
                }

                if (template != null)
                {
                    var time = new ShiftBreakTime() { BreakStart = template.PlannedBreakCheckInDateTime, BreakEnd = template.PlannedBreakCheckOutDateTime };
                    ShiftBreakTime timeFromPicker = await ShiftBreakPopup.ShowDialog(template.ShiftActionType, time);
                    _vm.IsLoading = true;
                    // A null result means the break dialog was dismissed, so nothing is saved.
                    if (timeFromPicker == null)
                    {
                        _vm.IsLoading = false;
                        return;
                    }

                    if (_vm.IsMealBreakInputValid(timeFromPicker, template))
                    {
                        await _vm.UpdateBreakDetails(timeFromPicker, template);
                    }
                }
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                _vm.IsLoading = false;
            }
            _vm.IsLoading = false;
        }

        /// <summary>
        /// Checks the worker out along the same lines as check-in: location lookup, time validation
        /// and mismatch checks, then submission. After a successful submission it shows the
        /// feedback dialog, the timesheet summary and possibly the rate-app prompt.
        /// </summary>
        async Task CheckoutShift()
        {
            bool result;
            try
            {
                if (!global::Core.Common.CheckDeviceIsConnectedToNetwork())
                {
                    TrackOfflineAction(ActionEnum.CheckOut);
                }

                var timeFromPicker = await ShiftCheckoutPopup.ShowDialog();
                _vm.IsLoading = true;

                Location currentLocation = null;
                var hasDeniedLocationPermissions = false;
                try
                {
                    currentLocation = await _locationService.GetLocationAsync(GeolocationAccuracy.High);
                }
                catch (LocationPermissionsDeniedException)
                {
                    var data = new Dictionary<string, string>
                    {
                        {"Event type", "Check out"}
                    };

                    Analytics.TrackEvent("Location Request Denied Permissions", data);
                    hasDeniedLocationPermissions = true;
                }
                catch (FeatureNotEnabledException)
                {
                    var data = new Dictionary<string, string>
                    {
                        {"Event type", "Check out"}
                    };

                    Analytics.TrackEvent("Location not enabled on device", data);
                }
                catch (Exception ex)
                {
                    Logger.Log("Geo Location Error", ex);
                }

                // This event is logged on every checkout attempt that gets past the location
                // lookup, even one where the dialog returns nothing or validation fails later.
                LogAnalyticsEvents("checkout_job", new Dictionary<string, string>()
                {
                    { "phone_number", ProfileService.Instance().GetPhoneNo()},
                    { "email_id", ProfileService.Instance().GetEmail()},
                    { "candidate_id", Settings.getSettings("candidateId")},
                    { "joborder_id", _vm.ShiftDetails.JobOrderId.ToString()  }
                });

                // A null dialog result leaves the shift unchanged.
                if (timeFromPicker != null)
                {
                    // The tip is stored on the shift before the time is validated, along with the
                    // computed checkout time.
                    _vm.ShiftDetails.TipReceived = timeFromPicker.TipRecieved;
                    var calculatedCheckoutTime = _vm.CalculateCheckoutTime(timeFromPicker.CheckoutTime);
                    _vm.ShiftDetails.ActualCheckOutTime = calculatedCheckoutTime;
                    // Unlike check-in, checkout validation is asynchronous and is handled inside
                    // the view model.
                    var isValid = await _vm.IsCheckOutTimeValid(calculatedCheckoutTime);
                    if (!isValid)
                    {
                        _vm.IsLoading = false;
                        return;
                    }
                    _vm.ActualCheckOutLocation = currentLocation;

                    // Reset before the check for the same reason as at check-in: a coordinate
                    // parse error counts as no location mismatch.
                    _vm.HasCheckOutLocationMismatch = false;

                    try
                    {
                        _vm.HasCheckOutLocationMismatch = IsLocationMismatch(currentLocation, _vm.ShiftDetails.VenueAddress);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Location mismatch", ex);
                    }

                    _vm.HasCheckOutTimeMismatch = IsTimeMismatch(calculatedCheckoutTime);

                    // As at check-in, the time mismatch page has priority and both mismatch paths
                    // return without submitting.
                    if (_vm.HasCheckOutTimeMismatch)
                    {
                        await _vm.ShowCheckOutTimeMismatchPageAsync();
                        return;
                    }

                    if (_vm.HasCheckOutLocationMismatch)
                    {
                        var reasonCode = hasDeniedLocationPermissions
                            ? LocationMismatchReasonEnum.PermissionDenied
                            : LocationMismatchReasonEnum.LocationMismatch;
                        await _vm.ShowCheckOutLocationMismatchPageAsync(reasonCode);
                        return;
                    }

                    // Feedback and the summary follow only when the submission returns a non-null
                    // result.
                    var updateResult = await HandleSubmitForApprove(currentLocation);

                    if (updateResult != null)
                    {
                        // Because of ConfigureAwait(false), the code after this await may run off
                        // the UI thread, which is why the summary dialog is marshaled back to the
                        // main thread below.
                        var employeeFeedback = await EmployeeFeedbackPopup
                            .ShowDialog(new ClientRatingDetails
                            {
                                EventName =  _vm.ShiftDetails.EventName,
                                ClientName =  _vm.ShiftDetails.ClientName,
                                TimesheetId = _vm.ShiftDetails.TimesheetId
                            })
                            .ConfigureAwait(false);
                        result = employeeFeedback;
                        // BeginInvokeOnMainThread queues the work and returns at once, so this
                        // method clears the loading flag without waiting for the summary or the
                        // rating prompt.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await TimesheetSummary.ShowDialog(_vm.ShiftDetails.TimesheetId);
                            // The feedback dialog's result decides whether the rate-app prompt
                            // follows the summary.
                            if (!result)
                            {
                                return;
                            }
                            // The short pause lets the summary dialog close before the rating
                            // prompt opens.
                            await Task.Delay(400);
                            await RateApp(Localize.GetString("res_can_RateAppTitle"), Localize.GetString("res_can_RateAppAndroidMessage"), Localize.GetString("res_can_RateAppIosMessage"), Localize.GetString("res_can_RateAppOkMessage"), Localize.GetString("res_can_RateAppCancelMessage"));
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
            }

            _vm.IsLoading = false;
        }

        /// <summary>
        /// Handles a tap on a withdraw reason: it enables submit, marks the tapped reason as
        /// selected and shows the free-text entry only for the "other" code.
        /// </summary>
        public void ReasonTapped(object sender, EventArgs e)
        {
            try
            {
                // Any tap on a reason enables the submit button, and nothing here disables it
                // again.
                if (!_vm.IsEnableSubmitButton)
                    _vm.IsEnableSubmitButton = true;

                var tapGestureRecognizer = e as TappedEventArgs;
                WithdrawReasonModel reasontype = tapGestureRecognizer.Parameter as WithdrawReasonModel;
                _vm.WithdrawReasonCode = reasontype.WithdrawReasonCode;

                if (reasontype != null)
                {
                    estimatedWage_label.TextColor = Color.Black;
                    // Every reason is reset to unselected first, so a tapped reason from
                    // WithdrawReasonsList always reads as unselected below and turns selected;
                    // this keeps the radio choice single.
                    foreach (var item in _vm.WithdrawReasonsList)
                    {
                        item.ImageSource = "radio_unselected_black.png";
                    }

                    if (reasontype.ImageSource == "radio_unselected_black.png")
                    {
                        reasontype.ImageSource = "radio_selected_black.png";
                    }
                    else
                    {
                        reasontype.ImageSource = "radio_unselected_black.png";
                    }

                    // The comparison ignores case, so "Other" and "OTHER" also show the entry.
                    if (reasontype.WithdrawReasonCode.ToLower().Equals("other"))
                    {
                        cand_profile_directDepositSubmission_bankEntry.IsVisible = true;
                    }
                    else
                    {
                        cand_profile_directDepositSubmission_bankEntry.IsVisible = false;
                    }

                    // The same code is stored both as WithdrawReasonCode and as
                    // CanclelledReasonCode on the view model.
                    _vm.CanclelledReasonCode = reasontype.WithdrawReasonCode;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ReasonTapped_JobTracker", ex, AppLogLevel.Error, ErrorInducedIn.View);
            }
        }

        /// <summary>
        /// Sends the shift confirmation through the view model, with the loading indicator shown
        /// while it runs. Callers do not await it, so it logs and shows its own error alert.
        /// </summary>
        public async void SendShiftConfirm()
        {
            try
            {
                _vm.IsLoading = true;
                await _vm.SendShiftConfirm(true);
            }
            catch (Exception ex)
            {
                Logger.Log("CancelShift", ex, AppLogLevel.Error, ErrorInducedIn.View);
                _vm.IsLoading = false;
                // The error is shown after the loading flag is cleared, since this method is
                // async void.
                await HandleExceptionAlert(ex);
            }

            _vm.IsLoading = false;
        }
    }
}
