/*
 * Shapes an interview submission as tags and question forms. Each tag holds steps with an id, a
 * numeric status and a date string, and each question form carries a serial number, a question id,
 * the question text and preferred answers.
 */
using System.Collections.Generic;

namespace DraveRel.Models
{
    public class SubmitInterviewModel
    {
        /// <summary>
        /// Nested types are named from outside as SubmitInterviewModel.Step,
        /// SubmitInterviewModel.Tag and so on.
        /// </summary>
        public class Step
        {
            public string stepId { get; set; }
            public int status { get; set; }
            public string date { get; set; }
        }

        public class Tag
        {
            public string definitionId { get; set; }
            public List<Step> steps { get; set; }
        }

        public List<Tag> tags { get; set; }

        public class QuestionForm
        {
            public string serialNumber { get; set; }
            public string questionId { get; set; }
            public string question { get; set; }
            public List<string> preferredAnswers { get; set; }
        }

        public List<QuestionForm> questionForms { get; set; }
    }
}
