using Xamarin.Essentials;

namespace DraveRel.Services
{
    /// <summary>
    /// Reads the device's network state through Xamarin.Essentials on every call.
    /// </summary>
    public class ConnectivityManager : Interfaces.IConnectivityManager
    {
        public bool HasNetworkConnection => Connectivity.NetworkAccess == NetworkAccess.Internet;
    }
}
