/// <summary>
/// Whether the candidate withdraws an application or declines an offer.
/// </summary>
public enum WithdrawDeclineApplication
{
    WithdrawApplication,
    DeclineApplication
}
