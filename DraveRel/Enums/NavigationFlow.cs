/// <summary>
/// Where the leave plan page was opened from: the menu, the profile's leave flow, or the
/// dashboard's profile tile (Main); None when opened otherwise.
/// </summary>
public enum NavigationFlow
{
    None,
    Menu,
    Leaveflow,
    Main
}
