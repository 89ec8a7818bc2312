/*
 * Returns survey questions, each with an id, text, an int type and a list of Scale values.
 */
using Core.Base;
using DraveRel.Models;
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
    public class SurveyQuestionsResponse : BaseResponse
    {
		public List<SurveyQuestions> surveyQuestions { get; set; }
    }
    public class SurveyQuestions
    {
	    public string question { get; set; }
		public string questionId { get; set; }
		public int type { get; set; }
		
		public List<Scale> scaleValues { get; set; }
    }
}
