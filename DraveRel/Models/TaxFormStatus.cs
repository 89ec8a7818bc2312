namespace DraveRel.Models
{
    /// <summary>
    /// Tax form states the payroll tile's matcher compares a form's PayrollStatus with: a form
    /// submitted and awaiting approval is pending, so the tile shows while a form still needs the
    /// candidate (not done yet, or rejected).
    /// </summary>
    public static class TaxFormStatus
    {
        public const PayrollStatus Pending = PayrollStatus.Submitted_For_Approval;
    }
}
