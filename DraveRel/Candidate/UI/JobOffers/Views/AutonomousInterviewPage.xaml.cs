/*
 * Runs a questionnaire screen that shows one question at a time. The constructor creates and binds
 * the view model, passes it the tag and step ids, and loads data synchronously. Each time the page
 * appears it marks the workflow step in progress and hooks up the bar buttons, then unhooks them
 * when it disappears so repeated appearances do not stack handlers. Tapping an answer switches
 * radio or checkbox images on the options that share the tapped option's question id and decides
 * whether Next is enabled. Next either saves and repopulates or submits, and Back repopulates and
 * steps the question index down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraveRel.Candidate.UI.JobOffers.ViewModels;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.UI.Profile.Views.SkillAssessment;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutonomousInterviewPage : global::Core.Base.BaseView
    {
        AutonomousInterviewPageVM vm;
        /// <summary>
        /// The tapped option, shared by the tap handler and its helpers; it is assigned and
        /// null-checked before any helper runs, and the helpers dereference it without checking.
        /// </summary>
        QuestionAnswerTemplateModel selectedAnswer;
        public AutonomousInterviewPage(string tagId, string stepId)
        {
            // BindingContext is set before InitializeComponent, so the bindings created from XAML
            // start out on this view model.
            vm = new AutonomousInterviewPageVM();
            BindingContext = vm;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            vm.TagId = tagId;
            vm.StepId = stepId;
            // Runs after TagId and StepId are assigned, so the load sees both ids.
            LoadData();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // UpdateStatus catches every exception itself, so the bar button handlers below are
            // attached even when the status update fails.
            await UpdateStatus();
            LeftBarButton.Clicked += GoBack;
            RightBarButton.Clicked += HelpTapped;
        }

        async System.Threading.Tasks.Task UpdateStatus()
        {
            try
            {
                await vm.UpdateStatus(CandidateWorkflowStatus.InProgress);
            }
            catch (System.Exception ex)
            {
                Core.Logger.Log("AutonomousInterviewPage - UpdateStatus", ex, AppLogLevel.Error, ErrorInducedIn.INAPP, false);
                vm.Loading = false;
            }
        }
        /// <summary>
        /// Failures are logged and the loading flag is cleared, but the user sees no alert.
        /// </summary>
        void LoadData()
        {
            try
            {
                vm.Loading = true;
                vm.LoadData();
                vm.Loading = false;
            }
            catch (System.Exception ex)
            {   
                Core.Logger.Log("AutonomousInterviewPage - Load data", ex, AppLogLevel.Error, ErrorInducedIn.INAPP, false);
                vm.Loading = false;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LeftBarButton.Clicked -= GoBack;
            RightBarButton.Clicked -= HelpTapped;
        }
        async void HelpTapped(object sender, EventArgs e)
        {
            await NavigateToNextPage(new SupportPage(false, "Interview Questionnaire", false));
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the default back handling, so hardware back follows the same
            // path as the left bar button.
            GoBack(null,null);
            return true;
        }
        public async void GoBack(object sender, EventArgs e)
        {
            List<System.Type> types = new List<System.Type>();
            types.Add(typeof(QuestionnaireStart));
            RemovePagesFromStack(types);
            await NavigateBackToPreviousPage();
        }
        void Handle_AnswerItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    if (sender is ListView ListViewControl)
                    {
                        selectedAnswer = ListViewControl.SelectedItem as QuestionAnswerTemplateModel;
                        if (selectedAnswer != null && vm.InterviewQuestionsAnswers != null && vm.InterviewQuestionsAnswers.Any())
                        {
                            // A lazy query over all answer options that keeps only the tapped
                            // question's options; each helper enumerates it again and sees the
                            // current state.
                            var currentQuestionData = vm.InterviewQuestionsAnswers.Where(q => q.QuestionId == selectedAnswer.QuestionId);
                            ResetOptionsOfCurrentQuestion(currentQuestionData);
                            SetTapedOptionAsSelected(currentQuestionData);
                            can_interview_questionAnswer_choices_listview.SelectedItem = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                vm.Loading = false;
                Core.Logger.Log("AutonomousInterviewPage - Handle_AnswerItemTapped", ex, AppLogLevel.Error, ErrorInducedIn.INAPP, false);
            }
        }
        /// <summary>
        /// Only multiple-choice options are cleared, including the tapped one. The next step then
        /// finds the tapped radio unselected and selects it, so tapping a selected radio keeps it
        /// selected. Multi-select options are left untouched.
        /// </summary>
        void ResetOptionsOfCurrentQuestion(IEnumerable<QuestionAnswerTemplateModel> currentQuestionData)
        {
            if (currentQuestionData != null && currentQuestionData.Any())
            {
                foreach (var item in currentQuestionData)
                {
                    if (selectedAnswer.QuestionType == QuestionType.MultipleChoice)
                    {
                        item.ImageSource = "radio_unselected.png";
                        item.IsSelected = false;
                    }
                }
            }
        }
        /// <summary>
        /// Example: a multi-select option showing "checkbox_unselected.png" becomes checked and
        /// enables Next. Tapping it again while it shows "checkbox_selected.png" routes to the
        /// deselect helper. An image matching none of these names falls to the default case.
        /// </summary>
        void SetTapedOptionAsSelected(IEnumerable<QuestionAnswerTemplateModel> currentQuestionData)
        {
            if (selectedAnswer.ImageSource == "radio_unselected.png" || selectedAnswer.ImageSource == "checkbox_unselected.png")
            {
                selectedAnswer.ImageSource = selectedAnswer.QuestionType == QuestionType.MultipleChoice ? "radio_selected.png" : "checkbox_selected.png";
                selectedAnswer.IsSelected = true;
                vm.IsNextEnabled = true;
            }
            else if (selectedAnswer.QuestionType == QuestionType.MultiSelect && selectedAnswer.ImageSource == "checkbox_selected.png")
                DeselectMultipleChoiceQuestionOnDoubleTap(currentQuestionData);
            else
                SetOptionsInDefaultCase();
        }
        /// <summary>
        /// The tapped option is unchecked before the count. With two options checked, unchecking
        /// one leaves one, so Next stays enabled; unchecking the last one disables Next.
        /// </summary>
        void DeselectMultipleChoiceQuestionOnDoubleTap(IEnumerable<QuestionAnswerTemplateModel> currentQuestionData)
        {
            selectedAnswer.ImageSource = "checkbox_unselected.png";
            selectedAnswer.IsSelected = false;
            if (currentQuestionData != null && currentQuestionData.Any() && currentQuestionData.Count(i => i.ImageSource == "checkbox_selected.png") > 0)
                vm.IsNextEnabled = true;
            else
                vm.IsNextEnabled = false;
        }
        /// <summary>
        /// Only multiple-choice options are reset here; any other question type keeps its image and
        /// IsSelected value.
        /// </summary>
        void SetOptionsInDefaultCase()
        {
            if (selectedAnswer.QuestionType == QuestionType.MultipleChoice)
            {
                selectedAnswer.ImageSource = "radio_unselected.png";
                selectedAnswer.IsSelected = false;
            }
        }
        async void NextButtonClicked(object sender, System.EventArgs e)
        {
            try
            {
                vm.Loading = true;
                // The button's text decides the branch: it submits only when the text equals the
                // localized submit label, so whatever sets NextButtonText controls when the
                // questionnaire ends.
                if (vm.NextButtonText.Equals(Localize.GetString("res_cd_jobcontract_Submitbtn", string.Empty, null)))
                {
                   
                    await vm.SubmitInterviewQuestionnaire();
                    // Runs only if submission returns without an exception; a failure skips this
                    // navigation and shows the alert instead.
                    await NavigateToNextPage(new QuestionnaireSubmitted());
                }
                else
                {
                    await vm.SaveQuestionAnswerData();
                    // This handler leaves CurrentQuestion unchanged; Back passes true and then
                    // decrements the index itself.
                    vm.PopulateData(false);
                }
                vm.Loading = false;
            }
            catch (Exception ex)
            {
                vm.Loading = false;
                Core.Logger.Log("AutonomousInterviewPage - NextButtonClicked", ex, AppLogLevel.Error,ErrorInducedIn.INAPP,false);
                await HandleExceptionAlert(ex);
            }
        }

        void BackButtonClicked(object sender, System.EventArgs e)
        {
            try
            {
                vm.Loading = true;
                vm.PopulateData(true);
                // The decrement comes after PopulateData(true), so population sees the index from
                // before the step back.
                vm.CurrentQuestion = vm.CurrentQuestion - 1;
                vm.Loading = false;
            }
            catch (System.Exception ex)
            {
                vm.Loading = false;
                // Errors here are only logged and the user gets no alert, unlike the Next handler.
                Core.Logger.Log("AutonomousInterviewPage - NextButtonClicked", ex, AppLogLevel.Error, ErrorInducedIn.INAPP, false);
            }
        }
    }
}
