/// <summary>
/// Where a survey question is shown in the app (its Type number).
/// </summary>
public enum SurveyMobileType
{
    Job = 1,
    Both = 2
}
