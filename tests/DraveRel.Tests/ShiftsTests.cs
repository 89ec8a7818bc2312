using System;
using System.Linq;
using System.Text.RegularExpressions;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Platform;
using DraveRel.UI.Timesheets.ViewModels;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xunit;

namespace DraveRel.Tests
{
    // The app signed in as candidate 42 in the US, against ShiftsData/Server, whose shift times
    // ("{now+4h}") are filled in relative to the test's start.
    [Collection(AppCollection.Name)]
    public class ShiftsTests
    {
        readonly AppFixture app;

        public ShiftsTests(AppFixture app)
        {
            this.app = app;
            app.UseData("ShiftsData/Server");
            Settings.applySettings(AppConstants.CANDIDATE_ID, "42");
        }

        /// <summary>
        /// What the dashboard's shift tiles do: the shifts are loaded, and the one tapped opens its
        /// overview on the navigation stack.
        /// </summary>
        void OpenOverview(int timesheetId) =>
            OpenPage(nav => new ShiftOverviewPage(nav, TimeSheetService.Instance().GetYouJobTrackerItem(timesheetId)));

        /// <summary>The shifts loaded, then the page pushed on a fresh navigation stack.</summary>
        void OpenPage(Func<INavigation, Page> create)
        {
            TimeSheetService.Instance().ReloadShiftsData(DateTime.Now, true).Wait();
            app.Open(() => new ContentPage());
            app.Ui(() => Application.Current.MainPage.Navigation.PushAsync(create(Application.Current.MainPage.Navigation)));
        }

        // Taps on the page shown and returns the screen after.
        string Tap(string target)
        {
            DraveRel.Platform.Screen.Tap(target);
            return app.Screen();
        }

        // Picks a moment on the time selection page shown: its day in the date picker (the shift's
        // day or the next) when another is shown, then its time in the time picker beside it, so
        // a moment on either side of midnight is picked on its own day.
        static void PickMoment(string screen, DateTime at)
        {
            if (!screen.Contains("picker [picker] \"" + at.ToString("ddd, MMM d") + "\""))
                DraveRel.Platform.Screen.Pick("picker", at.ToString("ddd, MMM d"));
            DraveRel.Platform.Screen.Pick("picker#2", at.ToString("HH:mm"));
        }

        // The shift as the data writes it (its planned and actual times).
        static Models.MyShiftDetails Shift(int timesheetId) => TimeSheetService.Instance().GetYouJobTrackerItem(timesheetId);

        // My Shifts, opened from the menu, fetches the candidate's shifts and shows the
        // month, the days with shifts and the cards of today; a card swiped aside leaves its booking.
        [Fact]
        public void MyShiftsShowsTodaysShiftCards()
        {
            app.OpenFromMenu(typeof(MyShiftPage));

            var screen = app.Screen();
            Assert.StartsWith("MyShiftPage", screen);
            Assert.Contains(DateTime.Now.ToString("MMMM").ToUpper() + " " + DateTime.Now.Year, screen);
            Assert.Contains("label \"Green Grill\"", screen);
            Assert.True(app.Sent("GET", "/assignment/tempJobs/42/timesheets"));
            DraveRel.Platform.Screen.Swipe("Green Grill");
            Tap("Leave booking");
            Tap("OK");
            Assert.True(app.Sent("POST", "/assignment/timesheet/dismisstimesheet"));
        }

        // The RSVP tile of a shift starting within a day asks yes or no; yes confirms the
        // shift with the server.
        [Fact]
        public void RsvpYesConfirmsTheShift()
        {
            OpenOverview(101);
            Assert.StartsWith("RsvpConfirmationPage", Tap("RSVP"));

            Assert.StartsWith("RsvpCompletionPage", Tap("RSVP Yes"));
            Assert.True(app.Sent("POST", "/assignment/Candidates/42/ShiftConfirm", "\"timesheetId\":101,\"confirmationStatus\":1"));
        }

        // RSVP no asks again, then for a reason, and sends the refusal with it.
        [Fact]
        public void RsvpNoSendsTheReason()
        {
            OpenOverview(101);
            Tap("RSVP");
            Assert.StartsWith("RsvpNoConfirmationPage", Tap("RSVP No"));
            Assert.StartsWith("RsvpNoReasonPage", Tap("Cancel (1) shifts"));
            DraveRel.Platform.Screen.Pick("picker", "Transportation issues");

            Assert.Contains("All shifts rejected", Tap("Submit"));
            Assert.True(app.Sent("POST", "/assignment/Candidates/42/ShiftConfirm", "\"timesheetId\":101,\"confirmationStatus\":2,\"reasonCode\":\"TransportationIssues\""));
        }

        // Clocking in at the venue at the shift's time sends the check-in and its position,
        // and says so.
        [Fact]
        public void ClockInAtTheVenueIsSent()
        {
            OpenOverview(102);
            Assert.StartsWith("ClockInTimeSelectionPage", Tap("Clock in"));

            Assert.Contains("You're clocked in!", Tap("Clock in"));
            Assert.True(app.Sent("POST", "/assignment/assignment/102/checkIn", "\"AssignmentId\":102"));
            Assert.True(app.Sent("POST", "/assignment/TimeSheet/geolocation", "\"TimeSheetId\":102,\"CandidateId\":42,\"Phase\":1"));
        }

        // A California meal break is started, then, from the shift's overview again, ended.
        [Fact]
        public void MealBreakStartsAndEnds()
        {
            OpenOverview(103);
            var screen = Tap("Meal break");
            Assert.StartsWith("MealBreakStartTimeSelectionPage", screen);
            PickMoment(screen, Shift(103).PlannedCheckOutTime.AddMinutes(-40));
            Assert.Contains("Have a good break!", Tap("Start break"));
            Assert.True(app.Sent("POST", "/assignment/timesheet/103/savebreak", "\"BreakId\":9"));

            // The overview again, as the dashboard's shift tile opens it from the shifts held.
            UiPlatform.Invoke(() => Application.Current.MainPage.Navigation.PushAsync(new ShiftOverviewPage(Application.Current.MainPage.Navigation, TimeSheetService.Instance().GetYouJobTrackerItem(103))));
            screen = Tap("Meal break");
            Assert.StartsWith("MealBreakEndTimeSelectionPage", screen);
            PickMoment(screen, DateTime.Now);
            Assert.Contains("Welcome back!", Tap("End break"));
            Assert.True(app.Sent("POST", "/assignment/timesheet/103/savebreak", "\"ActualBreakEndTime\":\"" + DateTime.Now.Year));
        }

        // A meal break start time saved for a timesheet and break is read back for that pair.
        [Fact]
        public void MealBreakStartTimeIsReadBack()
        {
            var storage = new Controllers.SecureStorageController();
            var startTime = Shift(103).PlannedCheckOutTime.AddMinutes(-40);
            storage.SaveMealBreakStartTime(103, 9, startTime);

            Assert.Equal(startTime, storage.GetMealBreakStartTime(103, 9));
        }

        // Clocking out with cash tips submits the timesheet, and the success page
        // leads to the shift's summary.
        [Fact]
        public void ClockOutSubmitsTheTimesheetAndShowsTheSummary()
        {
            OpenOverview(103);
            Assert.StartsWith("ClockOutTimeSelectionPage", Tap("Clock out"));
            DraveRel.Platform.Screen.Type("entry", "12");

            Assert.Contains("You're clocked out!", Tap("Clock out"));
            Assert.True(app.Sent("POST", "/assignment/assignment/103/SubmitTimeSheet", "\"TipAmount\":12.0"));
            var screen = Tap("View shift summary");
            Assert.StartsWith("ShiftSummaryPage", screen);
            Assert.Contains("Hours worked: 4h 0m", screen);
        }

        // The submitted timesheet carries the meal break with its actual times in the same
        // fields as its planned ones (the end in the check-in fields), here the plan as no break
        // was recorded.
        [Fact]
        public void ClockOutSendsTheMealBreakLikeItsPlan()
        {
            OpenOverview(103);
            Tap("Clock out");
            Assert.Contains("You're clocked out!", Tap("Clock out"));

            var body = app.Requests.Last(r => r.Path == "/assignment/assignment/103/SubmitTimeSheet").Body;
            string Time(string field) => Regex.Match(body, "\"" + field + "\":\"([^\"]+)\"").Groups[1].Value;
            Assert.Equal(Time("PlannedBreakCheckInTime"), Time("ActualBreakCheckInTime"));
            Assert.Equal(Time("PlannedBreakCheckOutTime"), Time("ActualBreakCheckOutTime"));
        }

        // The timesheet summary of a shift paid in cash names cash as its payment method.
        [Fact]
        public void TimesheetSummaryShowsCashPayment()
        {
            TimeSheetService.Instance().ReloadShiftsData(DateTime.Now, true).Wait();
            Shift(103).PaymentMethod = PaymentPreference.Cash;
            var summary = new TimesheetSummaryVM();
            summary.GetBusinessData(103);

            Assert.Equal("Cash", summary.PaymentMethod);
        }

        // Error path: a check-in the back end refuses is told in an alert over the clock-in page.
        [Fact]
        public void ClockInRefusedByTheServerShowsAnError()
        {
            OpenOverview(105);
            PickMoment(Tap("Clock in"), DateTime.Now);

            var screen = Tap("Clock in");
            Assert.StartsWith("[alert] \"Error\"", screen);
            Assert.Contains("\nClockInTimeSelectionPage", screen);
        }

        // Rules: a clock-out time other than now asks why, who saw it and the hours worked (the
        // photo is optional), and sends that survey for the clock-out before the timesheet.
        [Fact]
        public void ClockOutTimeMismatchSendsTheSurvey()
        {
            OpenOverview(103);
            var screen = Tap("Clock out");
            PickMoment(screen, Shift(103).PlannedCheckOutTime.AddMinutes(-40));
            Assert.StartsWith("ClockOutTimeMismatchPage", Tap("Clock out"));
            DraveRel.Platform.Screen.Type("editor", "Left without clocking out");
            DraveRel.Platform.Screen.Type("entry", "Maria Lopez");
            DraveRel.Platform.Screen.Type("entry#2", "3.5");

            Assert.Contains("You're clocked out!", Tap("Complete clock out"));
            Assert.True(app.Sent("POST", "/assignment/timesheet/geostampsurvey", "\"TimesheetId\":103,\"CandidateId\":42,\"SurveyType\":1,\"Phase\":2,\"MismatchReason\":\"Left without clocking out\",\"ManagerName\":\"Maria Lopez\",\"HoursWorked\":\"3.5\""));
        }

        // Rules: an off-site position or a clock-in time other than now each leads to its
        // mismatch page instead of clocking in.
        [Fact]
        public void ClockInMismatchesAskForProof()
        {
            OpenOverview(104);
            Tap("Clock in");
            Assert.StartsWith("ClockInLocationMismatchPage", Tap("Clock in"));

            OpenOverview(105);
            var screen = Tap("Clock in");
            PickMoment(screen, Shift(105).PlannedCheckInTime);
            Assert.StartsWith("ClockInTimeMismatchPage", Tap("Clock in"));
            Assert.DoesNotContain(app.Requests, r => r.Path.EndsWith("/104/checkIn") || r.Path.EndsWith("/105/checkIn"));
        }

        // A meal break whose planned window is running, on a shift clocked in, is the tracker's
        // next step, pending (orange), not disabled.
        [Fact]
        public void RunningMealBreakIsPendingOnTheTracker()
        {
            TimeSheetService.Instance().ReloadShiftsData(DateTime.Now, true).Wait();
            Shift(103).BreakDetails[0].PlannedBreakEndTime = DateTime.Now.AddMinutes(30);

            var meal = TimeSheetService.Instance().GetYouJobTrackerItem(103).JobTrackerItemList.Single(m => m.ActionType == YouTrackerActionType.MealBreak);
            Assert.Equal(YouTrackerStatus.Pending, meal.TrackerStatus);
            Assert.Equal(JobTrackerAnimationType.Orange, meal.AnimationType);
        }

        // On a phone east of UTC the shifts load, one whose last part has no end time (106)
        // included.
        [Fact]
        public void ShiftsLoadEastOfUtcWithAPartWithoutEndTime()
        {
            var tz = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
            TimeZoneInfo.ClearCachedData();
            try
            {
                TimeSheetService.Instance().ReloadShiftsData(DateTime.Now, true).Wait();
                Assert.Equal(DateTime.MinValue, Shift(106).AllShifts[1].toTime.DateTime);
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", tz);
                TimeZoneInfo.ClearCachedData();
            }
        }

        // The legacy job tracker, opened for a shift as its constructor takes it: tapping the
        // check-in stage asks for the time in a popup, and confirming sends the check-in.
        [Fact]
        public void JobTrackerChecksIn()
        {
            OpenPage(nav => new JobTracker(102));
            Assert.Contains(" | Checkin\"", app.Screen());

            TapCheckinStage();
            Assert.StartsWith("ShiftCheckinPopup", app.Screen());

            Tap("Shift confirm");
            Assert.True(app.Sent("POST", "/assignment/assignment/102/checkIn", "\"Phase\":1"));
        }

        // The check-in stage's tap area (its icon) has no name or text: the tap goes to its gesture.
        static void TapCheckinStage()
        {
            UiPlatform.Invoke(() =>
            {
                var list = ((Page)Application.Current.MainPage.Navigation.NavigationStack.Last()).FindByName<ListView>("cand_jobtracker_ListView");
                var cell = (ViewCell)list.TemplatedItems.First(c => ((TrackerItemTemplate)c.BindingContext).ShiftActionText == "Checkin");
                var stage = cell.View.Descendants().OfType<View>().First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any(g => g.CommandParameter is TrackerItemTemplate) && v is Grid);
                stage.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(stage);
                return 0;
            });
        }

        // A shift planned to start the day before (e.g. 23:50, clocked in at 00:10) checks in
        // at the time picked, counted on today, and is not refused as too early.
        [Fact]
        public void JobTrackerChecksInAfterTheShiftsDay()
        {
            OpenPage(nav =>
            {
                Shift(102).PlannedCheckInTime = DateTime.Now.AddHours(-23.5);
                return new JobTracker(102);
            });
            TapCheckinStage();

            Tap("Shift confirm");
            Assert.True(app.Sent("POST", "/assignment/assignment/102/checkIn", "\"checkInTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd")));
        }
    }
}
