/*
 * Bindable model for one answer choice of an interview question. It carries the question's serial
 * number, id and text, the choice text, the question type, the selection flag and the icon file
 * name. Each public setter raises a change notification only when the value actually differs, so
 * assigning the same value again does nothing.
 */
using Core.Base;
using DraveRel.Utilities;

namespace DraveRel.Candidate.UI.JobOffers.ViewModels
{
    public class QuestionAnswerTemplateModel : BaseViewModel
    {
        /// <summary>
        /// These private properties serve as backing stores for the public ones below.
        /// </summary>
        string slNo { get; set; }
        string questionId { get; set; }
        string question { get; set; }
        string choice { get; set; }
        string imageSource { get; set; }
        QuestionType questionType { get; set; }
        bool isSelected { get; set; }

        /// <summary>
        /// Compared as text with the one-based CurrentQuestion when the interview page saves an
        /// answer.
        /// </summary>
        public string SlNo
        {
            get { return slNo; }
            set
            {
                if (slNo != value)
                {
                    slNo = value;
                    OnPropertyChanged(nameof(SlNo));
                }
            }
        }
        public string QuestionId
        {
            get { return questionId; }
            set
            {
                if (questionId != value)
                {
                    questionId = value;
                    OnPropertyChanged(nameof(QuestionId));
                }
            }
        }
        public string Question
        {
            get { return question; }
            set
            {
                if (question != value)
                {
                    question = value;
                    OnPropertyChanged(nameof(Question));
                }
            }

        }
        /// <summary>
        /// Matched by exact text against cached answers to restore the selection.
        /// </summary>
        public string Choice
        {
            get { return choice; }
            set
            {
                if (choice != value)
                {
                    choice = value;
                    OnPropertyChanged(nameof(Choice));
                }
            }

        }
        public QuestionType QuestionType
        {
            get { return questionType; }
            set
            {
                if (questionType != value)
                {
                    questionType = value;
                    OnPropertyChanged(nameof(QuestionType));
                }
            }
        }

        /// <summary>
        /// The interview page enables Next when any choice of the shown question has this set.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }
        /// <summary>
        /// Holds a radio or checkbox icon file name, chosen from the question type.
        /// </summary>
        public string ImageSource
        {
            get { return imageSource; }
            set
            {
                if (imageSource != value)
                {
                    imageSource = value;
                    OnPropertyChanged(nameof(ImageSource));
                }
            }
        }
    }
}
