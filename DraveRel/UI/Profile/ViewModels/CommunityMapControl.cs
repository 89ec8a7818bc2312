using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// A community member shown on the community map: the map pin with the member's name, photo,
    /// role and earnings text.
    /// </summary>
    public class CustomPin : Pin
    {
        public string UserName { get; set; }
        public string ImageUrl { get; set; }
        public byte[] imageData { get; set; }
        public string Role { get; set; }
        public string EarnDescription { get; set; }
        public double CandLatitude { get; set; }
        public double CandLongitude { get; set; }
        public bool IsRegisteredNow { get; set; }
    }

    /// <summary>
    /// The community map: a map centred on a position at a zoom level, with the members' pins. It
    /// calls back when a pin's info is tapped and, once shown, to have the members' profiles
    /// loaded.
    /// </summary>
    public class CommunityMapControl : Map
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double ZoomLevel { get; set; }
        public bool RequestLocationAccess { get; set; }
        public bool IsPinDraggable { get; set; }
        public bool IsPostregistration { get; set; }
        public bool MapUpdated { get; set; }
        public bool IsPinVisible { get; set; } = true;
        public Action InfoTapAction { get; private set; }
        public ObservableCollection<CustomPin> CustomPins { get; set; }

        public void RegisterInfoTapAction(Action action)
        {
            InfoTapAction = action;
        }

        /// <summary>
        /// The map is ready as soon as it exists here, so the profiles are asked for at once (on
        /// the UI thread, after the page has finished setting the map up).
        /// </summary>
        public void RegisterUserprofileLoadedAction(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }
    }
}
