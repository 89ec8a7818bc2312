namespace DraveRel
{
    /// <summary>
    /// List (A, B or C) of an I-9 identity document.
    /// </summary>
    public enum I9ListType
    {
        ListA,
        ListB,
        ListC
    }
}
