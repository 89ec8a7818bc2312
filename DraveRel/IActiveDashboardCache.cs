/*
 * Declares saving, restoring and deleting a serialized ActiveDashboardModel.
 */
namespace DraveRel
{
    public interface IActiveDashboardCache
    {
        void SerialiseObject(ActiveDashboardModel obj);

        ActiveDashboardModel DeSerialiseObject();

        void DeleteCache();
    }
}
