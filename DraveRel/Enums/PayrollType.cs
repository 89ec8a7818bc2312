namespace DraveRel
{
    /// <summary>
    /// Payroll form of a tax form entry.
    /// </summary>
    public enum PayrollType
    {
        DirectDeposit,
        FederalAllowance,
        // The payment preference row of the payroll status page: tapping it opens the direct
        // deposit form, as a DirectDeposit entry does.
        PaymentDetails = DirectDeposit
    }
}
