/// <summary>
/// Which requirements the compliance requirements page lists: those of one job offer, or all.
/// </summary>
public enum ComplianceRequirementScreen
{
    All,
    JobOffer
}
