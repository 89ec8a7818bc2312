/*
 * Records one survey answer as an integer value and type for a question id.
 */
namespace DraveRel.ServiceModels
{
    public class SurveyUserResponses
    {
        public int Value { get; set; }
        public int Type { get; set; }
        public string QuestionId { get; set; }
    }
}
