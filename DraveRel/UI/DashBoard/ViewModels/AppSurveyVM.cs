using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Models;

namespace DraveRel.UI.DashBoard.ViewModels
{
    /// <summary>
    /// View model for the in-app survey popup: shows the questions one after another, each with
    /// its scale, and posts the picked value of each answered question.
    /// </summary>
    public class AppSurveyVM : BaseViewModel
    {
        private readonly List<MutipleSurveyQuestions> _questions;
        private MutipleSurveyQuestions _current;
        private string _question;
        private string _minValueDescription;
        private string _maxValueDescription;
        private ObservableCollection<AppSurveyScaleModel> _scaleValueList;

        public AppSurveyVM(List<MutipleSurveyQuestions> surveyQuestions)
        {
            _questions = surveyQuestions?.ToList() ?? new List<MutipleSurveyQuestions>();
            ShowQuestion(_questions.FirstOrDefault());
        }

        public int SelectedScale { get; set; }

        public string Question { get => _question; set => SetObservableProperty(ref _question, value); }
        public string MinValueDescription { get => _minValueDescription; set => SetObservableProperty(ref _minValueDescription, value); }
        public string MaxValueDescription { get => _maxValueDescription; set => SetObservableProperty(ref _maxValueDescription, value); }
        public ObservableCollection<AppSurveyScaleModel> ScaleValueList { get => _scaleValueList; set => SetObservableProperty(ref _scaleValueList, value); }

        /// <summary>
        /// True while another question follows the one shown.
        /// </summary>
        public bool CheckMultipleSurveyQuestion()
        {
            return _questions.Count > 1;
        }

        /// <summary>
        /// Posts the picked value for the shown question and moves on; true when no question is
        /// left.
        /// </summary>
        public async Task<bool> SubmitSurvey()
        {
            if (_current != null)
            {
                await ProfileService.Instance().PostAppSurveyResponses(SelectedScale, _current.Type, _current.QuestionId);
            }
            return NextQuestion();
        }

        /// <summary>
        /// Skips the shown question without an answer; true when no question is left.
        /// </summary>
        public Task<bool> CancelSurvey()
        {
            return Task.FromResult(NextQuestion());
        }

        public void HighlightSelectedScale(int index)
        {
            foreach (var scale in ScaleValueList ?? new ObservableCollection<AppSurveyScaleModel>())
            {
                scale.IsSelected = scale.Index == index;
            }
        }

        private bool NextQuestion()
        {
            _questions.Remove(_current);
            ShowQuestion(_questions.FirstOrDefault());
            return _current == null;
        }

        private void ShowQuestion(MutipleSurveyQuestions question)
        {
            _current = question;
            if (question == null)
            {
                return;
            }

            var scales = question.ScaleValues ?? new List<Scale>();
            Question = question.Question;
            MinValueDescription = scales.FirstOrDefault()?.Description;
            MaxValueDescription = scales.LastOrDefault()?.Description;
            ScaleValueList = new ObservableCollection<AppSurveyScaleModel>(scales.Select((s, i) => new AppSurveyScaleModel { Index = i, ScaleValue = s.Value }));
        }
    }

    /// <summary>
    /// One button of the survey scale.
    /// </summary>
    public class AppSurveyScaleModel : BaseViewModel
    {
        private bool _isSelected;

        public int Index { get; set; }
        public int ScaleValue { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                SetObservableProperty(ref _isSelected, value);
                OnPropertyChanged(nameof(IsNotSelected));
            }
        }

        public bool IsNotSelected => !IsSelected;
    }
}
