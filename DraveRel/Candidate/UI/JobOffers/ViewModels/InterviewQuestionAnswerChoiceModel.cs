/*
 * Holds one question's answer choices as a list, together with the question text and its numbered
 * label shown on the interview page.
 */
using System.Collections.Generic;

namespace DraveRel.Candidate.UI.JobOffers.ViewModels
{
    public class InterviewQuestionAnswerChoiceModel : List<QuestionAnswerTemplateModel>
    {
        public string Question { get; set; }
        public string QuestionNumber { get; set; }
        public InterviewQuestionAnswerChoiceModel(string question,string questionNumber)
        {
            Question = question;
            QuestionNumber = questionNumber;
        }
    }
}
