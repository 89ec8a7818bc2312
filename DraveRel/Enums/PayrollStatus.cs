namespace DraveRel
{
    /// <summary>
    /// State of the candidate's payroll paperwork.
    /// </summary>
    public enum PayrollStatus
    {
        NeedToDoPayroll,
        Submitted_For_Approval,
        Rejected
    }
}
