/*
 * Runs the interview start page, with the page as its own binding context. Three flags choose the
 * visible section. The constructor shows the start section for PreQuestionnaire, the done section
 * for InterviewSubmitted, and none for any other value. "Got it" swaps the done section for the
 * scheduling one. Start and Schedule each load data through ProfileService, navigate only after
 * the loads succeed, and report failures with an alert.
 */
using System;
using DraveRel.Candidate.Business;
using DraveRel.UI.JobOffers.Views;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.JobOffers.Views
{
    /// <summary>
    /// The interview start page opened from the app's start (PreQuestionnaireScreen.xaml.cs builds
    /// its three sections): start the questionnaire; once it is submitted, "got it" leads to
    /// scheduling the interview call. The page is its own binding context.
    /// </summary>
    public partial class PreQuestionnaireScreen
    {
        /// <summary>
        /// Kept only to hand on to AutonomousInterviewPage.
        /// </summary>
        readonly string _tagId;
        readonly string _stepId;
        bool _isPreQuestionnaireVisible;
        bool _isQuestionnaireDoneVisible;
        bool _isPreScheduleVisible;

        public bool IsPreQuestionnaireVisible
        {
            get { return _isPreQuestionnaireVisible; }
            set { _isPreQuestionnaireVisible = value; OnPropertyChanged(); }
        }

        public bool IsQuestionnaireDoneVisible
        {
            get { return _isQuestionnaireDoneVisible; }
            set { _isQuestionnaireDoneVisible = value; OnPropertyChanged(); }
        }

        public bool IsPreScheduleVisible
        {
            get { return _isPreScheduleVisible; }
            set { _isPreScheduleVisible = value; OnPropertyChanged(); }
        }

        public PreQuestionnaireScreen(string tagId, string stepId, InterviewPages page = InterviewPages.PreQuestionnaire)
        {
            _tagId = tagId;
            _stepId = stepId;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The scheduling section always starts hidden; only Handle_GotItClicked shows it.
            IsPreQuestionnaireVisible = page == InterviewPages.PreQuestionnaire;
            IsQuestionnaireDoneVisible = page == InterviewPages.InterviewSubmitted;
            // The flags above are set before the context, and bindings read their current values
            // once the context is assigned.
            BindingContext = this;
        }

        async void Handle_StartClicked(object sender, EventArgs e)
        {
            try
            {
                // IsBusy is cleared in finally on every path. An error in either load, or in
                // navigation, goes to HandleExceptionAlert instead of escaping the async void
                // handler.
                IsBusy = true;
                await ProfileService.Instance().GetInterviewQuestionnaire();
                // Both loads are awaited in order, so the interview page opens only after the
                // questionnaire and the submitted answers have both loaded.
                await ProfileService.Instance().GetAllSubmittedQuestionsFromCache();
                await NavigateToNextPage(new AutonomousInterviewPage(_tagId, _stepId));
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        void Handle_GotItClicked(object sender, EventArgs e)
        {
            IsQuestionnaireDoneVisible = false;
            IsPreScheduleVisible = true;
        }

        async void Handle_ScheduleClicked(object sender, EventArgs e)
        {
            try
            {
                IsBusy = true;
                // The holiday window starts one day from now, at the current local time, and ends
                // one day short of three months after that start. If now is the 10th, it runs from
                // the 11th to the 10th three months later.
                var startDate = new DateTimeOffset(DateTime.Now.AddDays(1));
                await ProfileService.Instance().LoadHolidays(startDate, new DateTimeOffset(startDate.DateTime.AddMonths(3).AddDays(-1)));
                await NavigateToNextPage(new ScheduleInterviewPage());
            }
            catch (Exception ex)
            {
                await HandleExceptionAlert(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        async void BackToPrevoiusPage(object sender, EventArgs e)
        {
            await NavigateBackToPreviousPage();
        }
    }
}
