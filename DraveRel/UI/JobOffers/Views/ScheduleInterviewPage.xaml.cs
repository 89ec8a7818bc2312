/*
 * Lets a user pick an interview date and time slot, then save the schedule and move on to a
 * confirmation stepper. Tap handlers on the page restyle the tapped date or slot and copy its
 * value into the shared view model. Dates can come from the list or from a calendar popup. Saving
 * goes through the view model; a DateTime.MinValue result leaves the user on the page. The Loading
 * flag is raised at the start of each handler and always cleared in its finally block.
 */
using Core.Base;
using DraveRel.Core;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.UI.Profile.Views.SkillAssessment;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using System;
using System.Linq;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;

namespace DraveRel.UI.JobOffers.Views
{
    public partial class ScheduleInterviewPage : BaseView
    {
        ScheduleInterviewPageVM vm;
        /// <summary>
        /// Tracks whether the calendar popup is open, so the hardware back button can close it.
        /// </summary>
        bool isPopupVisible = false;
        public ScheduleInterviewPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new ScheduleInterviewPageVM();
            BindingContext = vm;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribed here and removed in OnDisappearing, so the handler is attached once per
            // appearance and does not fire several times after the page is shown again.
            can_interview_Submit_back.Clicked += NavigateToPreviousPage;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            can_interview_Submit_back.Clicked -= NavigateToPreviousPage;
        }
        protected override bool OnBackButtonPressed()
        {
            // The popup is closed in a queued main-thread action that runs after this method has
            // already returned the base result, so back navigation is not blocked by the popup.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (isPopupVisible)
                {
                    await Navigation.PopPopupAsync();
                    isPopupVisible = false;
                }
            });

            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Handles a tap on a date tile. An "add date" tile opens the calendar; any other tile
        /// becomes the selected date.
        /// </summary>
        public async void Handle_Item_Tapped(object sender, EventArgs e)
        {
            try
            {
                // If the event is not a TappedEventArgs, this throws NullReferenceException, which
                // the catch below logs.
                var item = (e as TappedEventArgs).Parameter as InterviewDateSource;

                if (item != null)
                {
                    vm.Loading = true;
                    if (item.IsAddDate)
                    {
                        isPopupVisible = true;
                        // Open popup
                        var date = await ScheduleInterviewCalenderPopup.ShowDialog(vm.GetAllHolidays(), vm.CalenderMindate, vm.ScheduledDate);
                        // A DateTime.MinValue result skips the update, leaving the list and the
                        // scheduled date unchanged.
                        if (date != DateTime.MinValue)
                        {
                            vm.ResetSelectedItem();
                            // Keeps the list from growing past seven. For example, with 7 tiles
                            // the last is dropped, the new one is added, and the count stays 7.
                            if (vm.InterviewDateSources.Count == 7)
                            {
                                vm.InterviewDateSources.RemoveAt(vm.InterviewDateSources.Count - 1);
                            }
                            var date1 = new InterviewDateSource()
                            {
                                DateStringText = date.ToString("MMM dd, yyyy"),
                                WeekdayText = date.DayOfWeek.ToString(),
                                ScheduleDate = date,
                                FrameBackgroundColor = ResourceManager.Instance.GetColor("verditer"),
                                WeekdayTextColor = Colors.WhiteColor,
                                DateStringTextTextColor = Colors.WhiteColor,
                                IsSelected = true
                            };
                            vm.InterviewDateSources.Add(date1);
                            vm.ScheduledDate = date;
                        }
                        isPopupVisible = false;
                    }
                    else
                    {
                        // Clears the old selection before styling the tapped tile, so only one
                        // date shows as selected.
                        vm.ResetSelectedItem();
                        var tempIndex = vm.InterviewDateSources.IndexOf(item);
                        item.FrameBackgroundColor = ResourceManager.Instance.GetColor("verditer");
                        item.WeekdayTextColor = Colors.WhiteColor;
                        item.DateStringTextTextColor = Colors.WhiteColor;
                        item.IsSelected = true;
                        vm.ScheduledDate = item.ScheduleDate;
                        // Removing and reinserting at the same index raises collection-change
                        // notifications for this item, so a bound list redraws that tile.
                        vm.InterviewDateSources.Remove(item);
                        vm.InterviewDateSources.Insert(tempIndex, item);
                    }
                    var list = vm.InterviewDateSources.ToList();
                    // Replaces the collection with a copy holding the same items in the same
                    // order.
                    vm.InterviewDateSources = new System.Collections.ObjectModel.ObservableCollection<InterviewDateSource>(list);
                    // Recomputes partial holiday intervals for whichever date is now scheduled, on
                    // both the calendar and the list path.
                    vm.SetupPartialHolidayIntervals(vm.ScheduledDate);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(Handle_Item_Tapped), ex, AppLogLevel.Exception, ErrorInducedIn.View);
            }
            finally
            {
                vm.Loading = false;
            }
        }

        private void Handle_Time_Slot_Tapped(object sender, EventArgs e)
        {
            try
            {
                vm.Loading = true;
                var item = (e as TappedEventArgs).Parameter as InterviewTimeSource;
                // Taps on disabled slots, or on events without an InterviewTimeSource parameter,
                // change nothing.
                if (item != null && item.IsEnable == true)
                {
                    var tempIndex = vm.InterviewTimeSources.IndexOf(item);

                    foreach (var time in vm.InterviewTimeSources)
                    {
                        // Only enabled slots are reset, so disabled slots keep their own styling.
                        if (time.IsEnable)
                        {
                            time.FrameBackgroundColor = Colors.WhiteColor;
                            time.LabelTextColor = ResourceManager.Instance.GetColor("verditer");
                            time.IsSelected = false;
                        }
                    }
                    item.FrameBackgroundColor = ResourceManager.Instance.GetColor("verditer");
                    item.LabelTextColor = Colors.WhiteColor;
                    item.IsSelected = true;
                    vm.InterviewTimeSources.Remove(item);
                    vm.InterviewTimeSources.Insert(tempIndex, item);
                    // The time is stored separately from the date; saving reads both from the view
                    // model.
                    vm.ScheduledTime = item.ScheduleTime;
                    var list = vm.InterviewTimeSources.ToList();
                    vm.InterviewTimeSources = new System.Collections.ObjectModel.ObservableCollection<InterviewTimeSource>(list);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(Handle_Time_Slot_Tapped), ex, AppLogLevel.Exception, ErrorInducedIn.View);
            }
            finally
            {
                vm.Loading = false;
            }
        }
        public async void Handle_Schedule_Interview_Clicked(object sender, EventArgs e)
        {
            try
            {
                vm.Loading = true;
                // A DateTime.MinValue result means nothing was saved, so the page stays where it
                // is.
                var scheduledDate = await vm.SaveInterviewScheduledDate();
                if (scheduledDate != DateTime.MinValue)
                {
                    // Cleared before navigating so the loading indicator is off during the page
                    // transition. The finally block clears it again on the other paths.
                    vm.Loading = false;
                    await NavigateToNextPage(new QuestionnaireAllSetStepper(scheduledDate));
                }
            }
            catch (global::Core.SlotAlreadyFilledJobException ex)
            {
                // A filled slot is alerted and logged the same way as any other failure below.
                await HandleExceptionAlert(ex);
                Logger.Log(nameof(Handle_Schedule_Interview_Clicked), ex, AppLogLevel.Exception, ErrorInducedIn.View);
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
                Logger.Log(nameof(Handle_Schedule_Interview_Clicked), ex, AppLogLevel.Exception, ErrorInducedIn.View);
            }
            finally
            {
                vm.Loading = false;
            }
        }

        public async void NavigateToPreviousPage(object sender, System.EventArgs args)
        {
            await NavigateBackToPreviousPage();
        }
        /// <summary>
        /// Opens the support page, passing a "Schedule Interview" label and two false flags.
        /// </summary>
        public async void Handle_Clicked(object sender, System.EventArgs e)
        {
            await NavigateToNextPage(new SupportPage(false, "Schedule Interview", false));
        }
    }
}
