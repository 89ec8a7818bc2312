namespace DraveRel
{
    /// <summary>
    /// How the candidate is paid.
    /// </summary>
    public enum PaymentPreference
    {
        NoneDefined,
        None,
        ToBeDecided,
        DirectDeposit,
        PaperCheck,
        Cash,
        BankAccount
    }
}
