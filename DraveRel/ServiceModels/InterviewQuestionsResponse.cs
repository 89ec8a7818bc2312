/*
 * Returns interview questions as a list of nested QuestionForm entries, each with a string serial
 * number and id, the question text, its QuestionType and a list of preferred answers.
 */
using System.Collections.Generic;
using Core.Base;
using DraveRel.Utilities;

namespace DraveRel.ServiceModels
{
    public class InterviewQuestionsResponse : BaseResponse
    {

        public class QuestionForm
        {
            public string serialNumber { get; set; }
            public string questionId { get; set; }
            public string question { get; set; }
            public QuestionType questionType { get; set; }
            public List<string> preferredAnswers { get; set; }
        }
        public List<QuestionForm> questionForms { get; set; }
    }
}
