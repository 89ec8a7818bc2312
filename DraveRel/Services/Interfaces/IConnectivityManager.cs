/*
 * Reports whether a network connection is present.
 */
namespace DraveRel.Services.Interfaces
{
    public interface IConnectivityManager
    {
        bool HasNetworkConnection { get; }
    }
}
