namespace DraveRel.Utilities
{
    /// <summary>
    /// Provides the Current interview page.
    /// </summary>
    public enum InterviewPages
    {
        /// <summary>
        /// The prequestionnaire interview page value is 0
        /// </summary>
        Prequestionnaire,
        /// <summary>
        /// The Questionnaire done interview page value is 1
        /// </summary>
        QuestionnaireDone,
        /// <summary>
        /// The Preschedule interview page value is 2
        /// </summary>
        PreSchedule,
        InterviewSubmitted
    }
}
