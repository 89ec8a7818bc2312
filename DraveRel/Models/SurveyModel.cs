/*
 * Survey content: a list of questions, each with text, an id, an integer type and scale values
 * that pair a number with its description.
 */
using System.Collections.Generic;

namespace DraveRel.Models
{
    public class AppSurveyModel
    {
        public List<MutipleSurveyQuestions> SurveyQuestions { get; set; }
    }

    public class MutipleSurveyQuestions
    {
        public string Question { get; set; }
        public string QuestionId { get; set; }
        public int Type { get; set; }

        public List<Scale> ScaleValues { get; set; }
    }

    public class Scale
    {
        public int Value { get; set; }

        public string Description { get; set; }
    }
}
