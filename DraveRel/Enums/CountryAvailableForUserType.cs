namespace DraveRel
{
    /// <summary>
    /// Which users a country is open to.
    /// </summary>
    public enum CountryAvailableForUserType
    {
        None,
        All
    }
}
