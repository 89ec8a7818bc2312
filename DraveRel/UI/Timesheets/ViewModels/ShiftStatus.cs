namespace DraveRel.UI.Timesheets.ViewModels
{
    /// <summary>
    /// The job tracker's answer to a shift confirmation request (ShiftConfirmRequest.confirmationStatus).
    /// </summary>
    public enum ShiftStatus
    {
        Confirmed = 1,
        Cancelled = 2
    }
}
