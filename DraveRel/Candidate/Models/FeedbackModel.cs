/*
 * Rating questions with their feedback tags: each RatingItem pairs a question string with a list
 * of FeedbackTag code-and-name pairs.
 */
namespace DraveRel.Candidate.Models
{
    using System.Collections.Generic;

    public class FeedbackTag
    {
        public string feedbackCode
        {
            get;
            set;
        }

        public string codeName
        {
            get;
            set;
        }
    }

    public class RatingItem
    {
        public string question
        {
            get;
            set;
        }

        public List<FeedbackTag> feedbacks
        {
            get;
            set;
        }
    }
}
