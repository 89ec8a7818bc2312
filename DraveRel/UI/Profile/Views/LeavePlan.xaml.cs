/*
 * Runs a leave-planning page where the user marks leave days on a calendar and switches between
 * online and offline-for-work mode, then saves both through the LeavePlanVM view model. When the
 * page appears it fetches the leave plan if any part of it is missing, then redraws the calendar.
 * That calendar is a Syncfusion calendar, or on Android KitKat devices a XamForms calendar
 * configured in code. Leave dates and client holidays taken from the view model are kept in
 * totalLeaves and clientHolidays and pushed into whichever calendar is shown. The offline button
 * changes mode through either a confirmation dialog or a duration action sheet, and the page
 * compares isOffline against vmObj.IsOffline to raise ModeChanged. Save sends the mode and the
 * dates to the view model and goes back on success; on failure resetValues reverts the pending
 * changes.
 */
using System;
using System.Collections.Generic;
using DraveRel.Candidate.Business;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;
using XamForms.Controls;
using DraveRel.Core.DependencyServices;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using System.Threading.Tasks;
using Core.Base;
using ShiftsOverlappingException = Core.ShiftsOverlappingException;

namespace DraveRel.UI.Profile.Views
{
    public partial class LeavePlan : BaseView
    {
        // Fields
        private List<DateTime> totalLeaves = new List<DateTime>();
        /// <summary>
        /// Client holiday dates, filled by calculateLeavesAndHolidays. They appear as blackout
        /// dates on the Syncfusion calendar, or as grey unselectable special dates on KitKat.
        /// </summary>
        private List<DateTime> clientHolidays = new List<DateTime>();
        private LeavePlanVM vmObj;
        private static readonly IResourceManager Resource = ResourceManager.Instance;
        /// <summary>
        /// Set to the current month when the page is built; the month filtering in this page reads
        /// vmObj.CurrentMonth instead.
        /// </summary>
        public int CurrentDisplayMonth = DateTime.Now.Month;
        /// <summary>
        /// Keeps a second tap from opening another duration sheet while one is open;
        /// SelectOfflineMode clears it once the sheet returns.
        /// </summary>
        private bool actionSheetPresented;
        /// <summary>
        /// Leave dates as strings in the country's DateFormat6 pattern, rebuilt by
        /// SetPlannedLeavesCopy whenever totalLeaves is replaced.
        /// </summary>
        public List<string> plannedleavesList = new List<string>();
        /// <summary>
        /// Page-side offline mode. OfflineButton_Clicked copies vmObj.IsOffline into it, and after
        /// a confirmed switch it holds the newly chosen mode, which Handle_ClickedSave passes to
        /// GoOffline.
        /// </summary>
        private bool isOffline = false;
        /// <summary>
        /// End of the chosen offline period: now plus one week, one month or two months, as picked
        /// from the action sheet. Until a pick is made it holds the time the page was built.
        /// </summary>
        private DateTime endTime = DateTime.Now;
        private DateTime selectedDate = DateTime.Now;
        /// <summary>
        /// Keeps repeated taps from starting a second save while the first is still awaiting the
        /// view model.
        /// </summary>
        private bool saveClicked = false;
        /// <summary>
        /// Chooses where NavigateToBack goes: the Menu flow opens the job offers card, and any
        /// other flow pops back.
        /// </summary>
        private NavigationFlow _navigationFlow;

        /// <summary>
        /// IsDisplaycrossButton only swaps the left bar icon; navigationFlow is stored for
        /// NavigateToBack.
        /// </summary>
        public LeavePlan(bool IsDisplaycrossButton = false, NavigationFlow navigationFlow = NavigationFlow.None)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The master-detail swipe gesture stays off while this page is shown; OnDisappearing
            // turns it back on.
            App.mdpage.IsGestureEnabled = false;
            _navigationFlow = navigationFlow;
            vmObj = new LeavePlanVM();
            BindingContext = vmObj;
            // The heading is replaced only when the view model's bulk offline flag is set;
            // otherwise it is left as it was.
            if (vmObj.UserProfileDetailsUIConfig_IsBulkOfflineVisible)
            {
                HeadingValue = Localize.GetString("res_cand_dashboard_plan_my_leave", "", null);
            }

            if (IsDisplaycrossButton)
            {
                // Icon-font glyph for the left bar button, set only when the caller asks for the
                // cross button.
                LeftBarButtonImageSource = "\uE5CD";
            }
            
            // If leaveDetails is still null here, calculateLeavesAndHolidays leaves the dates
            // untouched, so OnAppearing calls SetTheUI again after loading.
            SetTheUI();
        }

        /// <summary>
        /// async void, so every await that can fail is wrapped here; an exception that escapes
        /// would not reach any caller.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            AddDatesIntoPast();

            // The fetch runs only when leave details or either of their lists is missing, so
            // coming back to the page reuses data already loaded. SetTheUI reruns only after a
            // successful fetch; on failure the page logs, alerts, and keeps what it had.
            if (vmObj.leaveDetails == null || vmObj.leaveDetails.clientHolidays == null || vmObj.leaveDetails.leavePlanDetails == null)
            {
                try
                {
                    await vmObj.GetLeavePlan();
                    SetTheUI();
                }
                catch (Exception exc)
                {
                    await HandleExceptionAlert(exc, false);
                    Logger.Log("LeavePlanOnAppearing", exc, Utilities.AppLogLevel.ERROR);
                }
            }

            // Android devices other than KitKat refresh the Syncfusion calendar; KitKat devices
            // show the other calendar instead.
            if (Device.RuntimePlatform == Device.Android)
            {
                if (!DependencyService.Get<IsaveToDisk>().IsKitKatDevice())
                {
                    can_profile_LeavePlanCalendar_myeventcalendar.Refresh();
                }
            }
            
            // Cleared whether the fetch succeeded, failed or was skipped.
            vmObj.LoadingIndicator = false;
            // Detaching before attaching keeps exactly one handler, even though OnAppearing runs
            // every time the page is shown.
            LeftBarButton.Clicked -= LeftBarButton_Clicked;
            LeftBarButton.Clicked += LeftBarButton_Clicked;
        }

        private void LeftBarButton_Clicked(object sender, EventArgs e)
        {
            // Goes through Back so that pending changes ask for confirmation first.
            Back();
        }

        /// <summary>
        /// Pairs with the constructor, restoring the swipe gesture once the page leaves.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            App.mdpage.IsGestureEnabled = true;
         }

        /// <summary>
        /// Sets up the calendar, the count of planned leaves and the offline mode.
        /// </summary>  
        public void SetTheUI()
        {
            LoadCalender();
            // The count covers leave dates in the current calendar year. For example, leaves on
            // two dates this year and one next January give 2. The separate res_can_days_selected
            // label counts only the current month.
            res_can_profile_planned_leave_plan_days_selected.Text = string.Format(Localize.GetString("res_can_profile_planned_leave_plan_days_selected", "", null),
                                                                           totalLeaves.FindAll(x => x.Date.Year == DateTime.Now.Year).Count);
            SetBulkOffline();
        }

        /// <summary>
        /// Redraws the mode texts and icon from vmObj.IsOffline and wires the offline button.
        /// </summary>
        public void SetBulkOffline()
        {

            // When offline, the view model's OfflineDate string is shown as the until date.
            if (vmObj.IsOffline)
            {
                SetUIForOfflineMode(vmObj.OfflineDate);
            }
            else
            {
                SetUIForOnlineMode();
            }

            // Same detach-then-attach pattern as OnAppearing, because both SetTheUI and
            // resetValues call this more than once.
            cand_offline_Btn.Clicked -= OfflineButton_Clicked;
            cand_offline_Btn.Clicked += OfflineButton_Clicked;
        }

        /// <summary>
        /// Takes the current mode before toggling, so SelectOfflineOnlineMode offers the opposite
        /// one.
        /// </summary>
        private void OfflineButton_Clicked(object sender, EventArgs e)
        {
            isOffline = vmObj.IsOffline;

            SelectOfflineOnlineMode();
        }

        /// <summary>
        /// Sending online,offline mode to the functions
        /// </summary>  
        public void SelectOfflineOnlineMode()
        {
            // If the page is currently offline it asks to go online; if online it offers the
            // offline durations.
            if (isOffline)
            {
                SelectOnlineMode();
            }
            else
            {
                SelectOfflineMode();
            }
        }

        /// <summary>
        /// setting the properties of online mode
        /// </summary>   
        public async void SelectOnlineMode()
        {
            // True means the go-online button was tapped; cancel leaves the mode, texts and flags
            // unchanged.
            bool isOfflinebuttonClicked = await OfflineButtonClicked();

            if (isOfflinebuttonClicked)
            {
                // The order matters here. SetUIForOnlineMode makes vmObj.IsOffline false while
                // isOffline is still true, so SetSaveButton sees a difference and sets
                // ModeChanged. Updating isOffline first would hide the change.
                SetUIForOnlineMode();
                SetSaveButton();
                isOffline = false;
            }
        }

        /// <summary>
        /// setting the properties of offline mode
        /// </summary>   
        public async void SelectOfflineMode()
        {
            // The labels are read once, so the sheet buttons and the comparisons below use the
            // same strings.
            string oneweek = Localize.GetString("res_cand_leaveplan_oneweek", string.Empty, null);
            string onemonth = Localize.GetString("res_cand_leaveplan_onemonth", string.Empty, null);
            string twomonths = Localize.GetString("res_cand_leaveplan_twomonths", string.Empty, null);

            if (!actionSheetPresented)
            {
                actionSheetPresented = true;
                // Returns the tapped label, the cancel label, or null when the sheet is dismissed;
                // only the three duration labels change the mode.
                string action = await DisplayActionSheet(null, Localize.GetString("res_cand_profilephoto_cancelBtn", string.Empty, null), null, oneweek, onemonth, twomonths);
                if (action != null)
                {
                    if (action.Equals(oneweek) || action.Equals(onemonth) || action.Equals(twomonths))
                    {
                        // A display string and endTime are both derived from the pick. For
                        // example, one week gives an endTime seven days from now, and that date,
                        // formatted with the view model's date format, follows the until text.
                        string format = vmObj.GetDateFormat();
                        string timeForOffline = "";
                        if (action.Equals(oneweek))
                        {
                            timeForOffline = DateTime.Now.AddDays(7).ToString(format);
                            endTime = DateTime.Now.AddDays(7);
                        }
                        if (action.Equals(onemonth))
                        {
                            timeForOffline = DateTime.Now.AddMonths(1).ToString(format);
                            endTime = DateTime.Now.AddMonths(1);
                        }
                        if (action.Equals(twomonths))
                        {
                            timeForOffline = DateTime.Now.AddMonths(2).ToString(format);
                            endTime = DateTime.Now.AddMonths(2);
                        }
                        // Same order as SelectOnlineMode: vmObj.IsOffline becomes true while
                        // isOffline is still false, so ModeChanged is raised before isOffline is
                        // updated.
                        SetUIForOfflineMode(timeForOffline);
                        SetSaveButton();
                        isOffline = true;
                    }
                }
                // Also runs after cancel or dismissal, so the guard and the secondary indicator
                // are cleared after every sheet.
                vmObj.LoadingIndicator1 = false;
                actionSheetPresented = false;
            }
        }

        /// <summary>
        /// Confirmation dialog used before going online; it resolves to true only for the go-online
        /// button.
        /// </summary>
        private async Task<bool> OfflineButtonClicked()
        {
            return await DisplayAlert(Localize.GetString("res_cand_offline_alert_Title", "", null), Localize.GetString("res_cand_offline_alert_message", "", null), Localize.GetString("res_cand_leaveplan_goOnline", "", null), Localize.GetString("res_can_cancel", "", null));
        }

        /// <summary>
        /// Sets the offline for work text,when online or offline is selected.
        /// </summary>   
        public void SetUIForOfflineMode(string timeForOffline)
        {
            // Only the view model flag, texts and icon change here; nothing is sent until Save.
            vmObj.IsOffline = true;
            res_can_days_offline_for_work_Text.Text = Localize.GetString("res_cand_offline_Text3", string.Empty, null);
            res_can_offline_button_Image.Source = new FontImageSource()
            {
                Glyph = "\uE04F",
                FontFamily = (string)Resource.GetFont("MaterialFontFamily"),
                Color = Color.FromHex("#71818a"),
                Size = 30
            };
            // Localized until prefix, a space, then the given date string; the online layout
            // clears this label.
            res_can_days_offline_for_work_Text3.Text = (Localize.GetString("res_cand_offline_until", string.Empty, null)) + " " + (timeForOffline);
            res_can_days_offline_for_work_Text2.Text = Localize.GetString("res_cand_offline_Text5", string.Empty, null);
        }

        /// <summary>
        /// Sets the online for work text,when online or offline is selected.
        /// </summary>    
        public void SetUIForOnlineMode()
        {
            // Mirror of SetUIForOfflineMode: online flag, online icon, online texts, and an empty
            // until label.
            vmObj.IsOffline = false;
            res_can_offline_button_Image.Source = new FontImageSource()
            {
                Glyph = "\uE04D",
                FontFamily = (string)Resource.GetFont("MaterialFontFamily"),
                Color = Color.FromHex("#71818a"),
                Size = 30
            };
            res_can_days_offline_for_work_Text.Text = Localize.GetString("res_cand_offline_Text", string.Empty, null);
            res_can_days_offline_for_work_Text3.Text = "";
            res_can_days_offline_for_work_Text2.Text = Localize.GetString("res_cand_offline_Text2", string.Empty, null);
        }

        /// <summary>
        /// Marks the mode as changed when it differs from the current one.
        /// </summary>     
        public void SetSaveButton()
        {
            // This only ever sets ModeChanged to true; it is cleared in resetValues. For example,
            // on an online page the user picks one month: vmObj.IsOffline is true and isOffline is
            // false, so ModeChanged becomes true.
            if (vmObj.IsOffline != isOffline)
            {
                vmObj.ModeChanged = true;
            }
        }

        /// <summary>
        /// Saves the offline for work.
        /// </summary> 
        /// <param name="toTime"></param>
        /// <returns>The offline.</returns>
        public async Task<bool> SaveOffline(DateTime toTime)
        {
            try
            {
                // Passes the negation of vmObj.IsOffline as the mode, with a period from now to
                // toTime. Overlapping shifts get their own alert showing the exception message;
                // other errors use the common alert; both paths return false.
                await vmObj.GoOffline(!vmObj.IsOffline, DateTime.Now, toTime);
            }
            catch (ShiftsOverlappingException e)
            {
                Logger.Log("SelectOfflineMode", e, Utilities.AppLogLevel.ERROR);
                await DisplayAlert(Localize.GetString("res_cand_offline_alert_Shifts_Title", "", null), e.Message, null, Localize.GetString("res_can_chat_erroralertOk", "", null));
                return false;
            }
            catch (Exception exc)
            {
                Logger.Log("SelectOfflineMode", exc, Utilities.AppLogLevel.ERROR);
                await HandleExceptionAlert(exc, false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Goes back, asking for confirmation when there are unsaved changes.
        /// </summary>      
        public async void Back()
        {
            // EnableSave marks pending changes. In the dialog, OK leaves the page and drops them,
            // while Cancel keeps the user on the page.
            if (vmObj.EnableSave)
            {
                var answer = await DisplayAlert("", Localize.GetString("res_select_role_profile_msg_text_header", "", null), Localize.GetString("res_can_chat_erroralertOk", "", null), Localize.GetString("res_cand_profilephoto_cancelBtn", "", null));
                if (answer)
                {
                    await NavigateToBack();
                }
                else
                {
                    return;
                }
            }
            else
            {
                await NavigateToBack();
            }
        }

        /// <summary>
        /// Backs to previous page that comes from navigation stack.
        /// </summary>      
        public async Task NavigateToBack()
        {
            // Coming from the menu, the page opens the job offers card instead of popping the
            // navigation stack.
            if (_navigationFlow.Equals(NavigationFlow.Menu))
            {
                App.SetJobOffersCard();
            }
            else
            {
                await NavigateBackToPreviousPage();
            }
        }

        /// <summary>
        /// Loads the calendar.
        /// </summary>   
        void LoadCalender()
        {
            // work around for kitkat device
            if (Device.RuntimePlatform == Device.Android && DependencyService.Get<IsaveToDisk>().IsKitKatDevice())
            {
                // KitKat: the Syncfusion calendar is hidden and disabled and the XamForms one
                // shown, and dates are computed before that calendar is styled.
                can_profile_LeavePlanCalendar_myeventcalendar.IsVisible = false;
                can_profile_LeavePlanCalendar_myeventcalendar.IsEnabled = false;
                can_profile_LeavePlanCalendar_myeventcalendar_kitkat.IsVisible = true;
                can_profile_LeavePlanCalendar_myeventcalendar_kitkat.IsEnabled = true;
                calculateLeavesAndHolidays();
                LoadKitKatCalendar();
            }
            else
            {
                // Other devices use the Syncfusion calendar; SetMonthViewSfCal styles it and then
                // loads the dates.
                can_profile_LeavePlanCalendar_myeventcalendar.IsVisible = true;
                can_profile_LeavePlanCalendar_myeventcalendar.IsEnabled = true;
                can_profile_LeavePlanCalendar_myeventcalendar_kitkat.IsVisible = false;
                can_profile_LeavePlanCalendar_myeventcalendar_kitkat.IsEnabled = false;
                SetMonthViewSfCal();
            }
        }

        /// <summary>
        /// Loads the kit kat calendar.
        /// </summary>
        void LoadKitKatCalendar()
        {
            // Dates from January 1 of the current year to five years ahead;
            // DisableDatesLimitToMaxMinRange disables dates outside that range.
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.MinDate = new DateTime(DateTime.Now.Year, 1, 1);
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.MaxDate = DateTime.Now.AddYears(5);
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DisableDatesLimitToMaxMinRange = true;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DatesFontSize = 15;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DisabledFontSize = 15;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.SelectedFontSize = 15;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.WeekdaysFontSize = 15;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleLabelFontSize = 18;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleLeftArrowFontSize = 18;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleRightArrowFontSize = 18;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleLabelFontAttributes = FontAttributes.Bold;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DatesFontFamily = "Avenir Next";
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DisabledFontFamily = "Avenir Next";
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.SelectedFontFamily = "Avenir Next";
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.WeekdaysFontFamily = "Avenir Next";
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleLabelFontFamily = "Avenir Next";
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleLeftArrowFontFamily = "Avenir Next";
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleRightArrowFontFamily = "Avenir Next";
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DatesFontFamilyOutsideMonth = "Avenir Next";
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleLabelFormat = "MMMM yyyy";
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.HorizontalOptions = LayoutOptions.CenterAndExpand;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.BorderColor = Color.White;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DisabledBorderColor = Color.White;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.SelectedBorderColor = Color.White;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.SelectedBorderWidth = 10;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleLabelTextColor = Color.Gray;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleLeftArrowTextColor = Color.Gray;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleRightArrowTextColor = Color.Gray;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DatesTextColor = Utilities.Colors.BlackColor;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.SelectedTextColor = Color.White;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DisabledTextColor = Utilities.Colors.WhiteColor;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DatesTextColorOutsideMonth = Color.LightGray;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DisabledBackgroundColor = Color.White;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.WeekdaysBackgroundColor = Color.White;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleLeftArrowBackgroundColor = Color.White;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.TitleRightArrowBackgroundColor = Color.White;
            // Same highlight colour as the Syncfusion DateSelectionColor, so selected leave days
            // look alike on both calendars.
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.SelectedBackgroundColor = Color.FromHex("#ECA15E");
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.BackgroundColor = Color.White;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DatesBackgroundColor = Color.White;
            // Lets several leave days be picked on this calendar.
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.MultiSelectDates = true;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.ShowInBetweenMonthLabels = true;
            // Sets the view model's month to the current month after this calendar is styled.
            vmObj.CurrentMonth = DateTime.Now.Month;
           
        }

        /// <summary>
        /// Calculates the leaves and holidays from LeaveDetails.
        /// </summary>  
        public void calculateLeavesAndHolidays()
        {
            // Without leaveDetails nothing changes: not the lists, the calendar, or the label.
            if (vmObj.leaveDetails != null)
            {
                // Both lists are replaced by new lists derived from the view model, and the string
                // copy is rebuilt right away to match.
                clientHolidays = vmObj.DatesOfClientHolidays(vmObj.leaveDetails.clientHolidays);
                totalLeaves = vmObj.DatesOfLeaves(vmObj.leaveDetails.leavePlanDetails);
                SetPlannedLeavesCopy();
                // Only the month number is compared, so with CurrentMonth 3 a leave in March of
                // any year counts. This count feeds res_can_days_selected.
                var selectedLeaves = totalLeaves.FindAll(x => x.Date.Month == vmObj.CurrentMonth);
                if (Device.RuntimePlatform == Device.Android && DependencyService.Get<IsaveToDisk>().IsKitKatDevice())
                {
                    // Each holiday is added as a grey special date that cannot be selected. On
                    // KitKat, selection goes through vmObj.KitkatDaysSelected, which gets a copy
                    // of totalLeaves only when there is at least one leave.
                    foreach (var holiday in clientHolidays)
                    {
                        can_profile_LeavePlanCalendar_myeventcalendar_kitkat.SpecialDates.Add(new SpecialDate(holiday)
                        {
                            TextColor = Colors.WhiteColor,
                            Selectable = false,
                            BackgroundColor = Color.LightGray
                        });
                    }
                    if (totalLeaves.Count > 0)
                    {
                        vmObj.KitkatDaysSelected = new List<DateTime>(totalLeaves);
                    }
                }
                else
                {
                    // On the Syncfusion calendar, holidays are blacked out and only this month's
                    // leaves are selected.
                    can_profile_LeavePlanCalendar_myeventcalendar.BlackoutDates = clientHolidays;
                    can_profile_LeavePlanCalendar_myeventcalendar.SelectedDates = selectedLeaves;
                }
                res_can_days_selected.Text = string.Format(Localize.GetString("res_can_profile_leave_plan_days_selected", "", null), selectedLeaves.Count);
            }
        }

        /// <summary>
        /// Builds plannedleavesList from totalLeaves, one formatted string per leave date.
        /// </summary>
        private void SetPlannedLeavesCopy()
        {
            // Cleared first so that each call rebuilds the list instead of appending to it.
            plannedleavesList.Clear();
            foreach (DateTime leave in totalLeaves)
            {
                // Each DateTime is converted to DateTimeOffset, and its Date part, at midnight, is
                // formatted with the DateFormat6 pattern from DataService.
                DateTimeOffset dateValue = leave;
                plannedleavesList.Add(
                dateValue.Date.ToString(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.DateFormat6)));
            }
        }

        /// <summary>
        /// Sets the month view sf cal.
        /// </summary>  
        private void SetMonthViewSfCal()
        {
            // Day labels and a screen-based header height are set first; the HeaderHeight assigned
            // below overrides that height.
            SetDayLabel();
            MonthViewSettings settings = new MonthViewSettings();
            settings.DayCellFontFamily = "Avenir Next";
            settings.DayHeaderFontFamily = "Avenir Next";
            settings.HeaderFontFamily = "Avenir Next";
            settings.HeaderFont = Font.SystemFontOfSize(18, FontAttributes.Bold);
            settings.DayCellFont = Font.OfSize("Avenir Next", 15);
            settings.DateSelectionColor = Color.FromHex("#ECA15E");
            settings.DayHeight = 40;
            settings.HeaderTextColor = Color.Gray;
            settings.BorderColor = Color.White;
            settings.HeaderBackgroundColor = Color.White;
            settings.TodayTextColor = Color.Green;
            // Holiday blackout colour: gray on iOS, black elsewhere.
            settings.BlackoutColor = Device.RuntimePlatform == Device.iOS ? Color.Gray : Color.Black;
            settings.PreviousMonthBackgroundColor = Color.White;
            settings.PreviousMonthTextColor = Color.White;
            settings.DisabledTextColor = Resource.GetColor("zircon");
            settings.DayLabelTextAlignment = DayLabelTextAlignment.Start;
            settings.SelectedDayTextColor = Color.White;
            settings.DateTextAlignment = DateTextAlignment.Center;

            can_profile_LeavePlanCalendar_myeventcalendar.HeightRequest = 320;
            can_profile_LeavePlanCalendar_myeventcalendar.NavigationArrowThickness = 3;
            can_profile_LeavePlanCalendar_myeventcalendar.NavigationButtonHeight = 15;
            can_profile_LeavePlanCalendar_myeventcalendar.NavigationButtonWidth = 8;
            // Tapping a date from an adjacent month does not switch to that month.
            can_profile_LeavePlanCalendar_myeventcalendar.NavigateToMonthOnInActiveDatesSelection = false;
            can_profile_LeavePlanCalendar_myeventcalendar.MonthViewSettings = settings;

            // Runs after SetDayLabel, so the fixed 45 replaces the screen-based header height set
            // there.
            can_profile_LeavePlanCalendar_myeventcalendar.HeaderHeight = 45;
            can_profile_LeavePlanCalendar_myeventcalendar.ShowNavigationButtons = true;
            // Earlier days cannot be picked here, whereas the KitKat calendar starts at January 1.
            can_profile_LeavePlanCalendar_myeventcalendar.MinDate = DateTime.Now;
            // Dates are loaded last, once all the settings are in place.
            calculateLeavesAndHolidays();
        }

        /// <summary>
        /// Sets the day label.
        /// </summary>
        private void SetDayLabel()
        {
            can_profile_LeavePlanCalendar_myeventcalendar.ShowNavigationButtons = true;
            // Seven labels starting with Sunday; the Sunday and Saturday keys use their caps
            // variants.
            can_profile_LeavePlanCalendar_myeventcalendar.CustomDayLabels = new[] { Localize.GetString("res_can_profile_availability_sunday_caps", "", null), Localize.GetString("res_can_profile_availability_monday", "", null) ,
                                                                                Localize.GetString("res_can_profile_availability_tuesday", "", null),Localize.GetString("res_can_profile_availability_wednesday", "", null), 
                                                                                Localize.GetString("res_can_profile_availability_thursday", "", null),Localize.GetString("res_can_profile_availability_friday", "", null), 
                                                                                Localize.GetString("res_can_profile_availability_saturday_caps", "", null) };
            can_profile_LeavePlanCalendar_myeventcalendar.FirstDayofWeek = 1;
            // Header height is 6% of screen height above 700 and 5% otherwise; for example 800
            // gives 48 and 640 gives 32.
            if (App.ScreenHeight > 700)
            {
                can_profile_LeavePlanCalendar_myeventcalendar.HeaderHeight = (float)(App.ScreenHeight * 0.06);
            }
            else
            {
                can_profile_LeavePlanCalendar_myeventcalendar.HeaderHeight = (float)(App.ScreenHeight * 0.05);
            }
        }

        /// <summary>
        /// Handles the Clicked event for Save Button.
        /// </summary>
        /// <param name="sender">Send.</param>
        /// <param name="e">E.</param>
        async void Handle_ClickedSave(object sender, System.EventArgs e)
        {
            if (saveClicked)
            {
                return;
            }

            // The indicator stays on for the whole save; the finally block turns it off on every
            // path.
            vmObj.LoadingIndicator = true;

            try
            {
                if (!saveClicked)
                {
                    saveClicked = true;

                    // Navigation depends on the last call made. If only the mode changed, the
                    // GoOffline result decides; when dates changed, the SaveDates result
                    // overwrites it. If neither flag is set the value stays false and the page
                    // stays open.
                    bool isOfflineSuccessful = false;

                    if (vmObj.ModeChanged)
                    {
                        // isOffline holds the newly chosen mode, and the period runs from now to
                        // the endTime picked in the sheet.
                        isOfflineSuccessful = await vmObj.GoOffline(isOffline, DateTime.Now, endTime);
                    }

                    if (vmObj.DateSelectChanged)
                    {
                        // Sends the full totalLeaves list, every month included.
                        isOfflineSuccessful = await vmObj.SaveDates(totalLeaves);
                    }

                    if (isOfflineSuccessful)
                    {
                        await NavigateBackToPreviousPage();
                    }
                }
            }
            catch (ShiftsOverlappingException overlapExcptn)
            {
                // A failure in either call reverts pending mode and date changes through
                // resetValues before the alert is shown.
                resetValues();
                Logger.Log("Handle_ClickedSave", overlapExcptn, Utilities.AppLogLevel.ERROR);
                await DisplayAlert(Localize.GetString("res_cand_offline_alert_Shifts_Title", "", null), overlapExcptn.Message,
                                   Localize.GetString("res_can_chat_erroralertOk", "", null));
            }
            catch (Exception exc)
            {
                resetValues();
                Logger.Log("Handle_ClickedSave", exc, Utilities.AppLogLevel.ERROR);
                await HandleExceptionAlert(exc, false);
            }
            finally
            {
                // Reopens the guard on every path so that the user can retry.
                saveClicked = false;
                vmObj.LoadingIndicator = false;
            }
        }

        /// <summary>
        /// Puts the page back to its last saved state after a failed save, touching only the parts
        /// whose change flags are set.
        /// </summary>
        public void resetValues()
        {
            if (vmObj.ModeChanged)
            {
                vmObj.ModeChanged = false;
                // isOffline holds the attempted mode, so the view model flag becomes its opposite,
                // the earlier mode. For example, a failed switch to offline sets both back to
                // false, SetBulkOffline redraws the online UI, and ResetValues receives false and
                // endTime.
                vmObj.IsOffline = !isOffline;
                isOffline = vmObj.IsOffline;
                SetBulkOffline();
                vmObj.ResetValues(isOffline, endTime);
            }
            if (vmObj.DateSelectChanged)
            {
                vmObj.DateSelectChanged = false;
                // Dates are rebuilt from the loaded leave plan, or emptied when none is loaded;
                // the calendar gets its own copy of the list.
                if (vmObj.leaveDetails != null)
                {
                    totalLeaves = vmObj.DatesOfLeaves(vmObj.leaveDetails.leavePlanDetails);
                }
                else
                {
                    totalLeaves = new List<DateTime>();
                }
                can_profile_LeavePlanCalendar_myeventcalendar.SelectedDates = new List<DateTime>(totalLeaves);
            }
            // Runs whether or not anything was reverted, keeping plannedleavesList in line with
            // totalLeaves.
            SetPlannedLeavesCopy();
        }
    }
}
