namespace Core.Managers
{
    /// <summary>
    /// Permission the app asks for; Common.GetDeviceSpecificPermission maps it to the platform's.
    /// </summary>
    public enum AppPermission
    {
        GPS,
        Call,
        CALENDAR
    }
}
