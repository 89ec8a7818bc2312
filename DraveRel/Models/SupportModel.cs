/*
 * Support FAQ content nested three levels deep: the model holds sections, each section has an id,
 * a name and questions, and each question has an id, its text and a list of answers.
 */
using System.Collections.Generic;
namespace DraveRel.Models
{
    public class SupportModel
    {
        public List<SupportFaq> supportFaqs { get; set; }
    }

    public class SupportFaq
    {
        public int sectionId { get; set; }
        public string sectionName { get; set; }

        public List<Question> questions { get; set; }
    }

    public class Question
    {
        public int questionId { get; set; }
        public string question { get; set; }
        public List<string> answers { get; set; }
    }
}
