namespace DraveRel
{
    /// <summary>
    /// Bank account type for direct deposit.
    /// </summary>
    public enum DirectDepositAccountTypes
    {
        Checking,
        Savings
    }
}
