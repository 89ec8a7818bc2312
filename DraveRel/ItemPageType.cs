/// <summary>
/// Lists the app's page kinds, plus separate shift action and calendar views.
/// </summary>
public enum ItemPageType
{
    DashBoard,
    Profile,
    JobOffers,
    MyShifts,
    Chat,
    Settings,
    PaySlip,
    SupportScreen
}

public enum ShiftPageSubType
{
    ShiftActionView,
    ShiftCalendarView
}
