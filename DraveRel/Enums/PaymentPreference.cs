namespace DraveRel
{
    /// <summary>
    /// How the candidate is paid.
    /// </summary>
    public enum PaymentPreference
    {
        NoneDefined,
        // One value, "not chosen yet", under the names its readers use: the payroll status rows
        // (NoneDefined), the payment method tile (None) and the direct deposit form (ToBeDecided,
        // shown as direct deposit) all lead the candidate to the same form.
        None = NoneDefined,
        ToBeDecided = NoneDefined,
        DirectDeposit,
        PaperCheck,
        Cash,
        BankAccount
    }
}
