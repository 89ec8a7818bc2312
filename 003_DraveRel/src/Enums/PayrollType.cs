namespace DraveRel
{
    /// <summary>
    /// Payroll form of a tax form entry.
    /// </summary>
    public enum PayrollType
    {
        DirectDeposit,
        FederalAllowance,
        PaymentDetails
    }
}
