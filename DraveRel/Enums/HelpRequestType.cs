namespace DraveRel
{
    /// <summary>
    /// Kind of help request sent to support.
    /// </summary>
    public enum HelpRequestType
    {
        TALKTOAPERSION,
        TYPEUSMESSAGE
    }
}
