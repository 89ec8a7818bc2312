/*
 * Platform hook that opens app or location settings and exposes a location-authorization event
 * handler.
 */
using System;
using System.Threading.Tasks;

namespace DraveRel.DependencyServiceInterfaces
{
    public interface IAppSettingHelper
    {
        Task OpenAppSettings();
        void OpenLocationServiceSettings();
        EventHandler AuthorizationLocationHandler { get; set; }
        void DisposeLocationManager();
    }
}
