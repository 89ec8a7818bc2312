namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// Status bar content colour asked of IChangeStatusBar.
    /// </summary>
    public enum StatusBarTheme
    {
        Dark,
        Light
    }
}
