/*
 * Shows shifts as a horizontal strip of day cells, a list of shift cards for the selected day, and
 * a pop-up month calendar, all bound to a MyShiftsVM. One of three constructors records how the
 * page was reached (a shift date, a timesheet id, or a job order and group), and PageInitialize
 * then works out the starting date and builds the strip. Each OnAppearing refreshes the view
 * model, may forward once to a shift overview page, and then checks for wage compliance alerts.
 * The day strip, the calendar and shift-card taps all feed the view model's SelectedDate and
 * SelectedIndex, and IsFromCarouselTap stops calendar selection events from reloading a day the
 * strip has already loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.UI.Timesheets.ViewModels;
using DraveRel.ServiceModels;
using Core;
using Core.Base;
using Core.Managers;
using static DraveRel.Core.Logger;
using DraveRel.Core.CustomControls;
using Xamarin.Forms;
using Syncfusion.SfCalendar.XForms;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.Utilities;
using DraveRel.Candidate.UI.Timesheets.Views;
using DraveRel.Candidate.ServiceModels;
using DraveRel.UI.Theming;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.Models;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;

namespace DraveRel.UI.Timesheets.Views
{
    public partial class MyShiftPage : BaseView
    {
        /// <summary>
        /// Shared resource manager, used here only to look up the "zircon" colour for the month
        /// calendar.
        /// </summary>
        private static readonly IResourceManager Resource = ResourceManager.Instance;

        /// <summary>
        /// The page's view model, created in PageInitialize and set as BindingContext; every
        /// handler reads and writes the selected date, index and shift lists through it.
        /// </summary>
        private MyShiftsVM vmObj = null;
        /// <summary>
        /// Set true only by LoadShiftDayDetails, just before it pushes the date into the calendar,
        /// so that Handle_SelectionChanged recolors and returns early. It is cleared by
        /// PageInitialize, by the month-label, calendar-grid and month-change handlers, and by
        /// Handle_SelectionChanged only when that handler gets past its early return.
        /// </summary>
        private bool IsFromCarouselTap = false;
        private DateTime currentdate;
        /// <summary>
        /// How the page was opened. PageInitialize and LoadMyshiftData branch on it, and
        /// LoadMyshiftData resets it to startingpageflow after forwarding to the overview page, so
        /// later appearances do not forward again.
        /// </summary>
        private EventFlow eventFlow = EventFlow.startingpageflow;
        /// <summary>
        /// Timesheet to open; zero, the default, means none. When it is above zero, the offer-icon
        /// flow takes the start date from it, and the offer-icon or notification flow uses it to
        /// forward to the overview page.
        /// </summary>
        private int timesheetid;
        /// <summary>
        /// Job order and group (next field). With the offer-icon flow and no timesheet id, a job
        /// order id above zero is used to look up the start date.
        /// </summary>
        private int jobOrderId;
        private int groupId;
        /// <summary>
        /// Date the strip is first built around. It defaults to the moment the page object is made,
        /// is overwritten by the date constructor, and may be replaced in PageInitialize from the
        /// timesheet or job order.
        /// </summary>
        private DateTime shiftdate = DateTime.Now;
        /// <summary>
        /// True from PageInitialize until the first OnAppearing load finishes without throwing;
        /// Handle_MonthChanged passes its negation to the view model's month load.
        /// </summary>
        private bool isPageLoad;

        /// <summary>
        /// Opens on the current date in the starting flow, with no timesheet or job order.
        /// </summary>
        public MyShiftPage()
        {
            PageInitialize();
        }

        /// <summary>
        /// Fields are assigned before PageInitialize because it reads eventFlow, timesheetid and
        /// shiftdate to choose the start date.
        /// </summary>
        public MyShiftPage(DateTime _shiftdate, int timesheetid = 0, EventFlow _eventflow = EventFlow.startingpageflow)
        {
            this.shiftdate = _shiftdate;
            this.eventFlow = _eventflow;
            this.timesheetid = timesheetid;
            PageInitialize();
        }

        /// <summary>
        /// Same order as the date constructor: jobOrderId, groupId and eventFlow must be set before
        /// PageInitialize looks up the start date from them. shiftdate keeps its DateTime.Now
        /// default unless that lookup replaces it.
        /// </summary>
        public MyShiftPage(int _jobOrderId, int _groupId, EventFlow _eventflow = EventFlow.startingpageflow)
        {
            this.jobOrderId = _jobOrderId;
            this.groupId = _groupId;
            this.eventFlow = _eventflow;
            PageInitialize();
        }

        /// <summary>
        /// Builds the view, creates the view model and loads the day strip around the start date.
        /// In the offer-icon flow, a timesheet id takes precedence over a job order id; in any
        /// other flow shiftdate is used as given.
        /// </summary>
        private void PageInitialize()
        {
            // Page component initialize
            InitializeComponent();

            // hide the navigation bar
            NavigationPage.SetHasNavigationBar(this, false);

            // Set View Model as binding context for the page
            vmObj = new MyShiftsVM();
            BindingContext = vmObj;
            isPageLoad = true;

            try
            {
                //Added for shiftstile new ui changes
                if (eventFlow == EventFlow.offericonflow && timesheetid > 0)
                {
                    shiftdate = vmObj.GetshiftdateFromTimesheetid(timesheetid);
                }

                //From Timesheets Submitted Ui Grid..
                else if (eventFlow == EventFlow.offericonflow && jobOrderId > 0)
                {
                    shiftdate = vmObj.GetshiftdateFromJobOrderId(jobOrderId, groupId);
                }

                // Any exception from the date lookups, this load or the calendar setup below is
                // logged, and construction continues.
                vmObj.LoadCalenderDatesandShiftCard(shiftdate);

                IsFromCarouselTap = false;

                // SetMonthViewSfCal calls SetDayLabel itself, so the day labels are applied twice
                // during construction.
                SetDayLabel();
                SetMonthViewSfCal();
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(PageInitialize), ex);
            }
            // These run outside the try, so the month calendar starts hidden even if
            // initialization failed. Only the month-label and calendar-grid taps show it.
            this.cli_profile_staffRequestCalendar_myeventcalendar.IsVisible = false;
            this.calendar_Grid.IsVisible = false;
        }

        /// <summary>
        /// The refresh, the optional forward and the calendar sync run first. The wage compliance
        /// check runs afterwards even when that block threw, and isPageLoad turns false only when
        /// the load succeeds.
        /// </summary>
        protected override async void OnAppearing()
        {
            try
            {
                // Call the base
                base.OnAppearing();
                await LoadMyshiftData();
                // Brings the month calendar's selection into line with the date the view model
                // settled on after the refresh.
                cli_profile_staffRequestCalendar_myeventcalendar.SelectedDate =vmObj.SelectedDate;
                ResetConfigData();
                isPageLoad = false;
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(OnAppearing), ex);
            }

            await HandleWageCompliance();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        // Logger.Log for an exception is an extension method, which "using static" does not offer
        // as a plain call.
        private static void Log(string logHeader, Exception ex) => DraveRel.Core.Logger.Log(logHeader, ex);

        /// <summary>
        /// Clears the stored shift notification data
        /// </summary>
        private void ResetConfigData()
        {
            // Called on every successful appearance, so the stored value is emptied once the page
            // has loaded its data.
            Configuration.UpdateConfigValue("shiftNotification", string.Empty);
        }

        /// <summary>
        /// Fills the card's first-day block with the date of the first shift and the times of all
        /// shifts starting that day. With no shifts, the date falls back to
        /// DateTimeOffset.MinValue, so the header shows January 1 of year 1 and no times are
        /// listed.
        /// </summary>
        private void ShiftCard1_BindingContextChanged(object sender, EventArgs e)
        {
            var shiftCardModel = (sender as StackLayout).BindingContext as ShiftCardModel;
            if (shiftCardModel != null)
            {
                var gridview = sender as StackLayout;
                // .DateTime takes the clock time in the shift's own offset; UpdateShiftCard
                // compares shift start dates in their own offsets too.
                var selectedshiftdate = shiftCardModel.Shifts != null && shiftCardModel.Shifts.Count > 0 ? shiftCardModel.Shifts.FirstOrDefault().fromTime : DateTimeOffset.MinValue;
                UpdateShiftCard(gridview, shiftCardModel, selectedshiftdate.DateTime);
            }
        }

        /// <summary>
        /// Fills the card's second block only when the shifts start on at least two calendar dates;
        /// otherwise the block keeps its existing content. For shifts starting Monday 22:00 and
        /// Tuesday 06:00, the groups are Monday and Tuesday, and this block shows Tuesday.
        /// </summary>
        private void ShiftCard2_BindingContextChanged(object sender, EventArgs e)
        {
            try
            {
                var shiftCardModel = (sender as StackLayout).BindingContext as ShiftCardModel;
                if (shiftCardModel != null)
                {
                    // If there are shifts on multiple day, then pull up date for the second day
                    if (shiftCardModel.Shifts != null && shiftCardModel.Shifts.Count > 0)
                    {
                        // GroupBy keeps the order in which each date first appears in Shifts, so
                        // index 1 is the second distinct date in list order, not necessarily the
                        // later one.
                        var grpdata = shiftCardModel.Shifts.GroupBy(x => x.fromTime.Date);
                        if (grpdata != null)
                        {
                            var allgrpdata = grpdata.ToList();

                            if (allgrpdata != null && allgrpdata.Count > 1)
                            {
                                var gridview = sender as StackLayout;

                                var selectedshiftdate = allgrpdata[1].FirstOrDefault().fromTime;
                                UpdateShiftCard(gridview, shiftCardModel, selectedshiftdate.DateTime);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log(nameof(ShiftCard2_BindingContextChanged), ex);
            }
        }

        /// <summary>
        /// Opens the full-detail popup for the card passed as the tap gesture's parameter, with the
        /// busy indicator on until the popup call returns. A parameter that is not a ShiftCardModel
        /// does nothing. Event args that are not TappedEventArgs make the cast throw, and the
        /// exception is logged.
        /// </summary>
        private async void ShowMoreShiftTapped(object sender, EventArgs e)
        {
            try
            {
                vmObj.BusyLoading = true;
                var tappedEventArgs = (TappedEventArgs)e;
                if (tappedEventArgs != null)
                {
                    var dataModel = tappedEventArgs.Parameter as ShiftCardModel;
                    if (dataModel != null)
                    {
                        await CompleteShiftDetailsPopup.ShowDialog(dataModel);
                    }
                }
            }
            catch (Exception ex)
            {
                Log(nameof(ShowMoreShiftTapped), ex);
            }
            finally
            {
                vmObj.BusyLoading = false;
            }
        }

        /// <summary>
        /// Rebuilds the stack's children: a bold date header, then one label per shift whose start
        /// falls on selectedDate's date. A shift from 09:00 to 17:30 on that day adds "09:00 AM -
        /// 05:30 PM". A shift that starts before midnight and ends after it is listed only under
        /// its start date.
        /// </summary>
        private void UpdateShiftCard(StackLayout stackLayout, ShiftCardModel cardData, DateTime selectedDate)
        {
            stackLayout.Children.Clear();
            stackLayout.Children.Add(new CustomLabelBold
            {
                FontFamily = "Avenir Next",
                TextColor = Colors.BlackColor,
                FontSize = FontSizes.Label2Fontsize,
                Text = selectedDate.ToString("ddd, MMM dd"),
                FontAttributes = FontAttributes.Bold,
                LabelFontStyle = Core.CustomControls.FontStyle.Bold,
            });

            if (cardData != null)
            {
                if (cardData.Shifts != null && cardData.Shifts.Count > 0)
                {
                    var datamodel = cardData.Shifts.Where(x => x.fromTime.Date == selectedDate.Date);
                    if (datamodel != null && datamodel.Count() > 0)
                    {
                        foreach (var item in datamodel)
                        {
                            stackLayout.Children.Add(new CustomLabel
                            {
                                FontFamily = "Avenir Next",
                                TextColor = Colors.BlackColor,
                                FontSize = FontSizes.Label2Fontsize,
                                Text = string.Format("{0} - {1}", item.fromTime.ToString("hh:mm tt"), item.toTime.ToString("hh:mm tt"))
                            });
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Refreshes the view model and rebuilds the strip for the "you" screen flow. It then loads
        /// the shift cards for the selected date, forwards to the overview page when a timesheet
        /// was requested, and finally highlights and scrolls to the selected day.
        /// </summary>
        private async Task LoadMyshiftData()
        {
            // Call the view model command to reinitialised the page data
            await vmObj.ExecuteRefreshCommandAsync();

            if (eventFlow == EventFlow.youscreen)
            {
                // Only the "you" screen flow reloads the strip here; the other flows rely on the
                // strip built in PageInitialize.
                vmObj.LoadCalenderDatesandShiftCard(shiftdate);
            }
            currentdate = shiftdate;

            vmObj.GetALlShiftDetails(vmObj.SelectedDate);

            //Added for shiftstile new ui changes..
            if (timesheetid > 0)
            {

                // eventFlow is reset before navigating, so that returning to this page, which runs
                // OnAppearing again, does not forward a second time. timesheetid itself stays set.
                if (eventFlow == EventFlow.shiftnotificationflow
                    || eventFlow == EventFlow.offericonflow)
                {
                    eventFlow = EventFlow.startingpageflow;
                    var yourJobTrackerItem = TimeSheetService.Instance().GetYouJobTrackerItem(timesheetid);

                    await NavigateToNextPage(new ShiftOverviewPage(Navigation, yourJobTrackerItem));
                }
            }

            // Runs on every load, whether or not a forward happened, so the strip reflects the
            // view model's selected index.
            vmObj.HighlightSelectedDate(vmObj.SelectedIndex);
            ScrollToPosition(vmObj.SelectedIndex);
        }

        /// <summary>
        /// Asks the view model for wage compliance items for the current flow. If there are any, it
        /// shows one alert per distinct state code on the main thread and then stores the
        /// compliance data. Null or empty results do nothing, and errors at either level are
        /// logged.
        /// </summary>
        private async Task HandleWageCompliance()
        {
            List<WageComplianceModel> wageComplianceDetails;

            try
            {
                wageComplianceDetails = await vmObj.GetWageComplianceStaffRequests(eventFlow);

                if (wageComplianceDetails != null && wageComplianceDetails.Count > 0)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            IEnumerable<string> stateCodeLst =
                            wageComplianceDetails.Select(t => t.stateCode).Distinct();

                            if (stateCodeLst != null)
                            {
                                // The lambda is async, so ForEach starts each state's alert in
                                // turn without waiting for it to be dismissed. StoreWageCompliance
                                // is therefore reached before the alerts close.
                                Xamarin.Forms.Internals.EnumerableExtensions.ForEach(stateCodeLst, async (string p) =>
                                {
                                    await DisplayStateSpecificAlert(p);
                                });
                            }

                            //Store the wage compliance in DB 
                            await vmObj.StoreWageCompliance();

                        }
                        catch (Exception ex)
                        {
                            Log(nameof(MyShiftPage) + "_" + nameof(HandleWageCompliance), ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(HandleWageCompliance), ex);
            }
        }

        /// <summary>
        /// Shows the localized text whose resource key ends in the state code; for "TX" the key is
        /// res_can_comm_hasComplianceMail_TX. Null, empty or whitespace codes show nothing.
        /// </summary>
        public async Task DisplayStateSpecificAlert(string stateCode)
        {

            if (!string.IsNullOrWhiteSpace(stateCode))
            {
                string wageComplianceKey = $"res_can_comm_hasComplianceMail_{stateCode}";

                await DisplayAlert(String.Empty, Localize.GetString(wageComplianceKey), Localize.GetString("res_cand_ok"));
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes the card's timesheet and rebuilds the strip around the
        /// selected date. Whatever the outcome, including a cancel, the finally block clears the
        /// busy flag and reloads the shift cards for the selected date.
        /// </summary>
        public async void Handle_Delete_Clicked(object sender, EventArgs e)
        {

            try
            {
                if (sender != null)
                {
                    ShiftCardModel shift = null;
                    var tappedEventArgs = (TappedEventArgs)e;
                    if (tappedEventArgs.Parameter != null)
                    {
                        shift = tappedEventArgs.Parameter as ShiftCardModel;
                        if (await DependencyService.Get<IDisplayAlertDependencyService>().DisplayAlert(Localize.GetString("res_cand_myShifts_leavebooking_alert_header"), Localize.GetString("res_cand_myShifts_leavebooking_alert_txt"), Localize.GetString("res_cand_myShifts_leavebookingalert_ok_txt"), Localize.GetString("res_cand_myShifts_leavebookingalert_cancel_txt")))
                        {
                            await vmObj.DeleteShiftAsync(shift.TimeSheetID);

                            vmObj.LoadCalenderDatesandShiftCard(vmObj.SelectedDate);

                        }

                    }
                }
            }
            catch (ShiftsOverlappingException ex)
            {
                // An overlapping-shifts failure shows its own message. Any other exception is
                // logged and passed to HandleExceptionAlert.
                await DisplayAlert("", ex.Message, Localize.GetString("res_cand_ok"));
            }
            catch (Exception ex)
            {
                Log("Delete shift ", ex);
                await HandleExceptionAlert(ex);
            }
            finally
            {
                vmObj.BusyLoading = false;
                vmObj.GetALlShiftDetails(vmObj.SelectedDate);

            }
        }

        /// <summary>
        /// Routes card action buttons. The calendar action goes to AddShiftToCalendar; the summary
        /// action opens the shift summary when the shift is checked out, and the job tracker
        /// otherwise. Any other action value does nothing. The finally block clears the busy flag,
        /// including the one ProccedWithAddToCalendar sets.
        /// </summary>
        private async void ShiftActionButtonClicked(object sender, ShiftCartActionButtonEvent e)
        {
            try
            {
                vmObj.BusyLoading = true;

                switch (e.Action)
                {
                    case ShiftCartActionButtonEvent.ActionType.AddShiftToCalender:
                        await AddShiftToCalendar(e.Data);
                        break;
                    case ShiftCartActionButtonEvent.ActionType.OpenShiftSummaryPage:
                        if (e.Data.IsCheckedOut == true)
                        {
                            await OpenShiftDetailsPageAsync(e.Data);
                        }
                        else
                        {
                            await OpenJobTracker(e.Data);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                Log(nameof(MyShiftPage) + " " + nameof(ShiftActionButtonClicked), ex);
            }
            finally
            {
                vmObj.BusyLoading = false;
            }
        }

        /// <summary>
        /// Opens the summary page for the card's timesheet with notMyShiftDetailsPage set. This
        /// path has no GetPaidVisible check, unlike the job tracker and calendar paths.
        /// </summary>
        private async Task OpenShiftDetailsPageAsync(ShiftCardModel shiftCardModel)
        {
            var yourJobTrackerItem = TimeSheetService.Instance().GetYouJobTrackerItem(shiftCardModel.TimeSheetID);
            await NavigateToNextPage(new ShiftSummaryPage(Navigation, yourJobTrackerItem, notMyShiftDetailsPage: true));
        }
        /// <summary>
        /// Null cards and cards whose GetPaidVisible is not true are ignored.
        /// </summary>
        private async Task OpenJobTracker(ShiftCardModel shiftCardModel)
        {

            if (shiftCardModel != null && shiftCardModel.GetPaidVisible == true)
            {
                var yourJobTrackerItem = TimeSheetService.Instance().GetYouJobTrackerItem(shiftCardModel.TimeSheetID);

                await NavigateToNextPage(new ShiftOverviewPage(Navigation, yourJobTrackerItem));
            }
        }

        /// <summary>
        /// Uses the same GetPaidVisible gate, and the device calendar is touched only after the
        /// user confirms the dialog.
        /// </summary>
        private async Task AddShiftToCalendar(ShiftCardModel shiftCardModel)
        {
            if (shiftCardModel != null && shiftCardModel.GetPaidVisible == true)
            {
                if (await DependencyService.Get<IDisplayAlertDependencyService>().DisplayAlert(Localize.GetString("res_cand_shift_device_calendar_heading"), Localize.GetString("res_cand_shift_device_calendar_content"), Localize.GetString("res_can_profile_availability_applyall_alert_yes"), Localize.GetString("res_can_profile_availability_applyall_alert_no")))
                {
                    await ProccedWithAddToCalendar(shiftCardModel);
                }
            }
        }

        /// <summary>
        /// Looks up the shift details for the card's timesheet and asks the view model to show its
        /// location; a false result shows the location-unavailable alert. Cards that fail the
        /// GetPaidVisible gate do nothing.
        /// </summary>
        private async void Get_Direction_Clicked(object sender, ShiftCardModel shiftCardModel)
        {
            try
            {
                vmObj.BusyLoading = true;

                if (shiftCardModel != null && shiftCardModel.GetPaidVisible == true)
                {
                    var yourJobTrackerItem = vmObj.GetMyShiftDetails(shiftCardModel.TimeSheetID);

                    var result = vmObj.DisplayEventLocation(yourJobTrackerItem);

                    if (result == false)
                    {
                        await DisplayAlert(String.Empty, Localize.GetString("res_cand_jobtracker_locationunavailable_text"), Localize.GetString("res_cand_ok"));
                    }

                }
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(Get_Direction_Clicked), ex);
            }
            finally
            {
                vmObj.BusyLoading = false;
            }
        }

        /// <summary>
        /// Needs calendar permission; without it, a message is shown and nothing is added. With it,
        /// the assignment details for the card's job order fill the card's deep link and notes, and
        /// only then is the event description built from the card. The event is then added and a
        /// confirmation shown. The busy flag set here is cleared by the caller's finally block.
        /// </summary>
        private async Task ProccedWithAddToCalendar(ShiftCardModel shiftCardModel)
        {
            vmObj.BusyLoading = true;

            if (await PermissionMgr.GetCalendarPermissionStatusAsync())
            {
                // API call to get assignment details 
                var assignDetails = await vmObj.GetAssigmentDetailsAsync(shiftCardModel.JobOrderId);
                shiftCardModel.CalendarDeeplink = assignDetails.DeepLinkURL;
                shiftCardModel.AdditionalNotes = assignDetails.AdditionalNotes;
                shiftCardModel.FormatedEventDescription = vmObj.GetFormattedDescription(shiftCardModel);
                // Add to calender event
                await DependencyService.Get<ICalendarDependencyService>().AddShiftToCalender(shiftCardModel);
                await DisplayAlert(string.Empty, Localize.GetString("res_cand_shiftDetails_add"), Localize.GetString("res_cand_ok"));
            }
            else
            {
                await DisplayAlert(string.Empty, Localize.GetString("res_cand_nocalPermissionMessage"), Localize.GetString("res_cand_ok"));
            }
        }

        /// <summary>
        /// Opens the support page for this screen, passing false for both flag arguments.
        /// </summary>
        public async void HelpTapped(object sender, EventArgs e)
        {
            await NavigateToNextPage(new SupportPage(false, "My Shift Screen", false));
        }

        private void MyShift_BackButton_Clicked(object sender, EventArgs e)
        {
            //Open left nav menu
            App.mdpage.IsPresented = true;
        }

        /// <summary>
        /// Passes the tap to App.SetJobOffersCard; any exception is logged.
        /// </summary>
        public void EmptyShiftGridTapped(object sender, EventArgs args)
        {
            try
            {
                App.SetJobOffersCard();
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(EmptyShiftGridTapped), ex);
            }
        }

        /// <summary>
        /// Handles the OnItemSelected event.
        /// </summary>
        /// <remarks>
        /// Setting the SelectedItem to null results in the item not being highlighted. 
        /// This would result in None of the item being hghlighted unlike how its done in android [Android gives a light blue tint when a row is selcted]
        /// </remarks>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The SelectedItemChangedEventArgs instance containing the event. </param>
        private void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ShiftList.SelectedItem = null;
        }

        /// <summary>
        /// Pull-to-refresh only reruns the view model's refresh. It does not rebuild the strip,
        /// reload the cards or rescroll, as LoadMyshiftData does.
        /// </summary>
        private async void Handle_Refreshing(object sender, EventArgs e)
        {
            await vmObj.ExecuteRefreshCommandAsync();
        }

        /// <summary>
        /// The tap gesture's parameter is the day cell's model; anything else becomes null, and
        /// LoadShiftDayDetails returns at once.
        /// </summary>
        public void ShiftDateCarouselGridTapped(object sender, EventArgs args)
        {
            try
            {
                var gestureArgs = (TappedEventArgs)args;
                LoadShiftDayDetails(gestureArgs.Parameter as ShiftDaysModel);
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(ShiftDateCarouselGridTapped), ex);
            }
        }

        /// <summary>
        /// Makes the given strip day the selected one. The cards, highlight and scroll position are
        /// rebuilt only when the day actually changes, but the calendar's SelectedDate is set in
        /// either case.
        /// </summary>
        private void LoadShiftDayDetails(ShiftDaysModel model)
        {
            try
            {
                if (model == null)
                    return;
                var keepPrevSelectedDate = vmObj.SelectedDate;
                // Set before the calendar's SelectedDate changes below. If that change raises
                // SelectionChanged, Handle_SelectionChanged then only recolors appointments and
                // returns, instead of loading the day again.
                IsFromCarouselTap = true;
                vmObj.SelectedIndex = model.Index;
                vmObj.SelectedDate = model.ShiftDate;

                if (keepPrevSelectedDate.Date != vmObj.SelectedDate.Date)
                {
                    vmObj.ShiftCardsLists?.Clear();
                    vmObj.GetALlShiftDetails(vmObj.SelectedDate);
                    vmObj.HighlightSelectedDate(vmObj.SelectedIndex);
                    ScrollToPosition(vmObj.SelectedIndex);
                }
                cli_profile_staffRequestCalendar_myeventcalendar.SelectedDate = vmObj.SelectedDate;
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(LoadShiftDayDetails), ex);
            }
        }

        /// <summary>
        /// Centers the strip on the given day, on the main thread, only when there are more than
        /// five days and the index is above zero. Index 0 and short strips are left where they are.
        /// The index picks a child of stackDays, so it must be within the strip's range.
        /// </summary>
        private void ScrollToPosition(int selectedIndex)
        {
            if (vmObj.ShiftDaysLists != null && (vmObj.ShiftDaysLists.Count > 5) && selectedIndex > 0)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await HorizScroll.ScrollToAsync(stackDays.Children[selectedIndex], Xamarin.Forms.ScrollToPosition.Center, true);
                });
            }
        }

        /// <summary>
        /// Returns a width for a number of cells: 1 takes the full screen width, 2 and 3 split it
        /// evenly, and any other count, including 0, gets a fixed 65. On a screen 390 wide, 3 gives
        /// 130.
        /// </summary>
        private double GetWidth(int count)
        {
            if (count == 1)
                return App.ScreenWidth;
            if (count == 2)
                return App.ScreenWidth / 2;
            if (count == 3)
                return App.ScreenWidth / 3;
            return (65);
        }

        /// <summary>
        /// Applies labels and sizing to the month calendar. The seven labels are given Sunday to
        /// Saturday, with the Sunday and Saturday keys taken from their all-caps variants.
        /// </summary>
        private void SetDayLabel()
        {
            try
            {
                cli_profile_staffRequestCalendar_myeventcalendar.ShowNavigationButtons = true;
                cli_profile_staffRequestCalendar_myeventcalendar.CustomDayLabels = new string[]{
                Localize.GetString("res_can_profile_availability_sunday_caps"),
                Localize.GetString("res_can_profile_availability_monday"),
                Localize.GetString("res_can_profile_availability_tuesday"),
                Localize.GetString("res_can_profile_availability_wednesday"),
                Localize.GetString("res_can_profile_availability_thursday"),
                Localize.GetString("res_can_profile_availability_friday"),
                Localize.GetString("res_can_profile_availability_saturday_caps")};
                cli_profile_staffRequestCalendar_myeventcalendar.FirstDayofWeek = 1;
                cli_profile_staffRequestCalendar_myeventcalendar.NavigationArrowThickness = 3;
                cli_profile_staffRequestCalendar_myeventcalendar.HeightRequest = 400;
                cli_profile_staffRequestCalendar_myeventcalendar.WidthRequest = 400;
                cli_profile_staffRequestCalendar_myeventcalendar.ShowYearView = false;
                cli_profile_staffRequestCalendar_myeventcalendar.HeaderHeight = 45;
                cli_profile_staffRequestCalendar_myeventcalendar.NavigationButtonHeight = 15;
                cli_profile_staffRequestCalendar_myeventcalendar.NavigationButtonWidth = 8;
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(SetDayLabel), ex);
            }
        }

        /// <summary>
        /// Reapplies the day labels, then replaces the calendar's month view settings as a whole.
        /// Selection and today's text share one highlight colour, and the selected day is drawn as
        /// a circle with white text.
        /// </summary>
        private void SetMonthViewSfCal()
        {
            try
            {
                SetDayLabel();
                var monthView = new MonthViewSettings()
                {
                    DayCellFontFamily = "Avenir Next",
                    DayHeaderFontFamily = "Avenir Next",
                    HeaderFontFamily = "Avenir Next",
                    DisabledTextColor = Resource.GetColor("zircon"),
                    PreviousMonthTextColor = Resource.GetColor("zircon"),
                    DateSelectionColor = Colors.MyShiftCalenderDaySelectedTextBavkgroundColor,
                    SelectedDayTextColor = Color.White,
                    DayHeaderBackgroundColor = Color.White,
                    HeaderTextColor = Color.Gray,
                    HeaderFont = Font.SystemFontOfSize(18, FontAttributes.Bold),
                    DayCellFont = Font.OfSize("Avenir Next", 15),
                    TodayTextColor = Colors.MyShiftCalenderDaySelectedTextBavkgroundColor,
                    HeaderBackgroundColor = Color.White,
                    BorderColor = Color.Gray,
                    SelectionShape = SelectionShape.Circle,
                    CellGridOptions = CellGridOptions.None,
                    DateTextAlignment = DateTextAlignment.Center,
                    DayLabelTextAlignment = DayLabelTextAlignment.Center,
                };
                cli_profile_staffRequestCalendar_myeventcalendar.MonthViewSettings = monthView;
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(SetMonthViewSfCal), ex);
            }
        }
        /// <summary>
        /// Opens the calendar on the selected date and recolors that day's appointment as selected.
        /// The carousel flag is cleared so that the next selection change is handled as a calendar
        /// pick.
        /// </summary>
        public void MonthLabelTapped(object sender, EventArgs args)
        {
            try
            {
                IsFromCarouselTap = false;
                cli_profile_staffRequestCalendar_myeventcalendar.IsVisible = true;
                this.calendar_Grid.IsVisible = true;
                cli_profile_staffRequestCalendar_myeventcalendar.MoveToDate = vmObj.SelectedDate;
                ChangeSelectedAndUnselectedColor(vmObj.SelectedDate, true);
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(MonthLabelTapped), ex);
            }
        }

        /// <summary>
        /// Toggles the calendar and its grid together, taking the grid's visibility as the current
        /// state.
        /// </summary>
        public void CalendarGridTapped(object sender, EventArgs args)
        {
            try
            {
                IsFromCarouselTap = false;
                if (this.calendar_Grid.IsVisible == false)
                {
                    cli_profile_staffRequestCalendar_myeventcalendar.IsVisible = true;
                    this.calendar_Grid.IsVisible = true;
                }
                else
                {
                    cli_profile_staffRequestCalendar_myeventcalendar.IsVisible = false;
                    this.calendar_Grid.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(CalendarGridTapped), ex);
            }
        }

        /// <summary>
        /// On a month change, loads that month's appointments on the main thread and reapplies the
        /// selected-day colouring. Dates are compared as "dd-MM-yy" strings, so a change is
        /// detected when the day, month or two-digit year differs. The second argument is true only
        /// after the first appearance load has finished.
        /// </summary>
        private void Handle_MonthChanged(object sender, MonthChangedEventArgs args)
        {
            try
            {
                IsFromCarouselTap = false;
                var oldMonth = args.PreviousValue;
                var selectedMonth = args.CurrentValue;

                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        if (oldMonth.Date.ToString("dd-MM-yy") != selectedMonth.Date.ToString("dd-MM-yy"))
                        {
                            await vmObj.LoadAppointmentsofChangedMonth(selectedMonth, !isPageLoad);// Store the calendar events into temp collection
                            ChangeSelectedAndUnselectedColor(vmObj.SelectedDate, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Load errors clear the busy flag, are logged and are shown to the user.
                        vmObj.BusyLoading = false;
                        Log(nameof(MyShiftPage) + " LoadShiftsofChangedMonth", ex);
                        await HandleExceptionAlert(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(Handle_MonthChanged), ex);
            }
        }

        /// <summary>
        /// A calendar pick recolors the removed and added dates. Unless the pick came from the
        /// strip, a date that has an entry in ShiftDaysTempLists becomes the selected date. The
        /// strip is rebuilt first when the month differs; the day is then scrolled to, highlighted
        /// and loaded, the month header is set, and the calendar is closed. A date with no entry
        /// changes nothing else and leaves the calendar open.
        /// </summary>
        private void Handle_SelectionChanged(object sender, Syncfusion.SfCalendar.XForms.SelectionChangedEventArgs e)
        {
            try
            {
                // Both lists are indexed at 0. If either is empty, the indexing throws, the catch
                // logs it, and nothing below runs.
                var SelectedDate = e.DateAdded[0].Date;
                var unSelectedDate = e.DateRemoved[0].Date;
                ChangeSelectedAndUnselectedColor(unSelectedDate, false);
                ChangeSelectedAndUnselectedColor(SelectedDate, true);

                if (IsFromCarouselTap)
                {
                    return;
                }

                var shiftdata = vmObj.ShiftDaysTempLists.FirstOrDefault(x => x.ShiftDate.Date == SelectedDate.Date);
                if (shiftdata != null)
                {
                    if (vmObj.SelectedDate.Month != SelectedDate.Month)
                    {
                        vmObj.GetDatesCarouselDetails(SelectedDate);
                    }

                    vmObj.SelectedDate = shiftdata.ShiftDate;
                    ScrollToPosition(shiftdata.Index);
                    vmObj.HighlightSelectedDate(shiftdata.Index);
                    vmObj.ShiftCardsLists?.Clear();
                    vmObj.GetALlShiftDetails(vmObj.SelectedDate);
                    // Builds the month name in upper case, a space, then the year; a March date
                    // yields MARCH followed by its year.
                    vmObj.SelectedMonthAndYear = vmObj.SelectedDate.ToString("MMMM").ToUpper() + " " + vmObj.SelectedDate.Year;
                    cli_profile_staffRequestCalendar_myeventcalendar.IsVisible = false;
                    this.calendar_Grid.IsVisible = false;
                }
                IsFromCarouselTap = false;
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(Handle_SelectionChanged), ex);
            }
        }

        /// <summary>
        /// Recolors the first appointment starting on the given date: white when selected, the
        /// highlight colour when not. The appointment is removed and added back after its colour
        /// changes, not only changed in place. A null or empty appointment list, or a date without
        /// an appointment, leaves everything as it is.
        /// </summary>
        private void ChangeSelectedAndUnselectedColor(DateTime date, bool isSelected)
        {
            try
            {
                if (vmObj.Appointments != null && vmObj.Appointments.Count > 0)
                {
                    var appointment = vmObj.Appointments.FirstOrDefault(x => x.StartTime.Date.Date == date.Date);

                    if (appointment != null)
                    {
                        if (isSelected)
                        {
                            vmObj.Appointments.Remove(appointment);
                            appointment.Color = Color.White;
                            vmObj.Appointments.Add(appointment);
                        }
                        else
                        {
                            vmObj.Appointments.Remove(appointment);
                            appointment.Color = Colors.MyShiftCalenderDaySelectedTextBavkgroundColor;
                            vmObj.Appointments.Add(appointment);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log(nameof(MyShiftPage) + " " + nameof(ChangeSelectedAndUnselectedColor), ex);
            }
        }

        /// <summary>
        /// When a card changes size, the list's native table is refreshed on the main thread.
        /// </summary>
        private void ShiftCard_OnResize(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                ShiftList.ForceNativeTableUpdate();
            });
        }

        /// <summary>
        /// A tapped shift selects the strip day that matches its start date, through the same path
        /// as a strip tap. A shift whose date is not in the strip is ignored.
        /// </summary>
        private void ShiftCard_OnShiftTapped(object sender, Shift shift)
        {
            if (shift == null) return;

            // Select the tapped date
            var matchingDateModel = vmObj.ShiftDaysLists.FirstOrDefault(d => d.ShiftDate.Date == shift.FromTime.Date);

            if (matchingDateModel != null)
            {
                LoadShiftDayDetails(matchingDateModel);
            }
        }
    }
}
