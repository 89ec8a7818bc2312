namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// State of an action button: ready, busy with its request, or showing that the request
    /// succeeded or failed.
    /// </summary>
    public enum ActionButtonState
    {
        Default,
        Working,
        Success,
        Failure
    }
}
