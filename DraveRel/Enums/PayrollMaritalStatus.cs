namespace DraveRel
{
    /// <summary>
    /// Marital status on the federal and state tax forms.
    /// </summary>
    public enum PayrollMaritalStatus
    {
        None,
        Single,
        Married,
        MarriedWhereBothSpousesWork,
        MarriedButWithheldSepParately
    }
}
