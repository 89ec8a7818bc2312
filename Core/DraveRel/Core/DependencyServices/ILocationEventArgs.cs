/*
 * Interface for a pair of settable doubles, lat and lng, used for location events and results.
 */
namespace DraveRel.Core.DependencyServices
{
    public interface ILocationEventArgs
    {
        double lat
        {
            get; set;
        }
        double lng
        {
            get; set;
        }

    }
}
