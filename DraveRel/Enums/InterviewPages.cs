/// <summary>
/// Which part of the interview start page shows: the questionnaire to start, or the submitted
/// questionnaire (then the call to schedule).
/// </summary>
public enum InterviewPages
{
    PreQuestionnaire,
    InterviewSubmitted
}
