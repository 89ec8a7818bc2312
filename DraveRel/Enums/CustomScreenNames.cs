/// <summary>
/// Screen names logged to analytics when a form page shows.
/// </summary>
public enum CustomScreenNames
{
    ConsentForm,
    EmploymentPaperWorkForm,
    BackgroundConsentForm,
    i9EmployeeInformation,
    i9EmployeeAttestation,
    i9EmployeeDocument,
    i9PrepaperInformation,
    i9AgentInformation
}
