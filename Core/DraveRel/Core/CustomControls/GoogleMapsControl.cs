/*
 * A map view that holds map settings as bindable properties and a single string callback, with no
 * drawing logic of its own here. The settings cover pin visibility and movement, recenter, radius,
 * coordinates, zoom, location access and a page flag. Every bindable property here uses
 * OneWayToSource, so values travel from the control to the bound source and never the other way.
 * RegisterAction stores one callback, and InvokeAction forwards a string to it. Registering again
 * replaces the earlier callback.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace DraveRel.Core.CustomControls
{
    public class GoogleMapsControl : View
    {
        /// <summary>
        /// With OneWayToSource, applying a binding copies the control's current value into the
        /// source, and later changes in the source are not pushed into the control.
        /// </summary>
        public static readonly BindableProperty IsPinVisibleProperty = BindableProperty.Create(propertyName: "IsPinVisible", returnType: typeof(bool), declaringType: typeof(GoogleMapsControl), defaultValue: true, defaultBindingMode: BindingMode.OneWayToSource);
        public bool IsPinVisible
        {
            get { return (bool)GetValue(IsPinVisibleProperty); }
            set { SetValue(IsPinVisibleProperty, value); }
        }

        public static readonly BindableProperty EnableRecenterButtonProperty = BindableProperty.Create(propertyName: "EnableRecenterButton", returnType: typeof(bool), declaringType: typeof(GoogleMapsControl), defaultValue: false, defaultBindingMode: BindingMode.OneWayToSource);
        public bool EnableRecenterButton
        {
            get { return (bool)GetValue(EnableRecenterButtonProperty); }
            set { SetValue(EnableRecenterButtonProperty, value); }
        }

        /// <summary>
        /// The default is written as 0.0 because BindableProperty.Create requires the default's
        /// type to match returnType; an int 0 would be rejected. The same holds for the other
        /// double properties.
        /// </summary>
        public static readonly BindableProperty RadiusProperty = BindableProperty.Create(propertyName: "Radius", returnType: typeof(double), declaringType: typeof(GoogleMapsControl), defaultValue: 0.0, defaultBindingMode: BindingMode.OneWayToSource);
        public double Radius
        {
            get { return (double)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        /// <summary>
        /// A plain CLR property, not bindable: it raises no change notification, cannot be a
        /// binding target and starts at 0.
        /// </summary>
        public double RadiusFactor { get; set; }

        public static readonly BindableProperty LatitudeProperty = BindableProperty.Create(propertyName: "Latitude", returnType: typeof(double), declaringType: typeof(GoogleMapsControl), defaultValue: 0.0, defaultBindingMode: BindingMode.OneWayToSource);
        public double Latitude
        {
            get { return (double)GetValue(LatitudeProperty); }
            set { SetValue(LatitudeProperty, value); }
        }

        public static readonly BindableProperty LongitudeProperty = BindableProperty.Create(propertyName: "Longitude", returnType: typeof(double), declaringType: typeof(GoogleMapsControl), defaultValue: 0.0, defaultBindingMode: BindingMode.OneWayToSource);
        public double Longitude
        {
            get { return (double)GetValue(LongitudeProperty); }
            set { SetValue(LongitudeProperty, value); }
        }


        public static readonly BindableProperty ZoomLevelProperty = BindableProperty.Create(propertyName: "ZoomLevel", returnType: typeof(double), declaringType: typeof(GoogleMapsControl), defaultValue: 0.0, defaultBindingMode: BindingMode.OneWayToSource);
        public double ZoomLevel
        {
            get { return (double)GetValue(ZoomLevelProperty); }
            set { SetValue(ZoomLevelProperty, value); }
        }

        public static readonly BindableProperty RequestLocationAccessProperty = BindableProperty.Create(propertyName: "RequestLocationAccess", returnType: typeof(bool), declaringType: typeof(GoogleMapsControl), defaultValue: false, defaultBindingMode: BindingMode.OneWayToSource);
        public bool RequestLocationAccess
        {
            get { return (bool)GetValue(RequestLocationAccessProperty); }
            set { SetValue(RequestLocationAccessProperty, value); }
        }

        public static readonly BindableProperty IsPinMovableProperty = BindableProperty.Create(propertyName: "IsPinMovable", returnType: typeof(bool), declaringType: typeof(GoogleMapsControl), defaultValue: false, defaultBindingMode: BindingMode.OneWayToSource);
        public bool IsPinMovable
        {
            get { return (bool)GetValue(IsPinMovableProperty); }
            set { SetValue(IsPinMovableProperty, value); }
        }

        public static readonly BindableProperty IsPinDraggableProperty = BindableProperty.Create(propertyName: "IsPinDraggable", returnType: typeof(bool), declaringType: typeof(GoogleMapsControl), defaultValue: false, defaultBindingMode: BindingMode.OneWayToSource);
        public bool IsPinDraggable
        {
            get { return (bool)GetValue(IsPinDraggableProperty); }
            set { SetValue(IsPinDraggableProperty, value); }
        }

        public static readonly BindableProperty IsRadiusEnableProperty = BindableProperty.Create(propertyName: "IsRadiusEnable", returnType: typeof(bool), declaringType: typeof(GoogleMapsControl), defaultValue: false, defaultBindingMode: BindingMode.OneWayToSource);
        public bool IsRadiusEnable
        {
            get { return (bool)GetValue(IsRadiusEnableProperty); }
            set { SetValue(IsRadiusEnableProperty, value); }
        }
        public static readonly BindableProperty IsMyOrderDetailsPageProperty = BindableProperty.Create(propertyName: "IsMyOrderDetailsPage", returnType: typeof(bool), declaringType: typeof(GoogleMapsControl), defaultValue: false, defaultBindingMode: BindingMode.OneWayToSource);
        public bool IsMyOrderDetailsPage
        {
            get { return (bool)GetValue(IsMyOrderDetailsPageProperty); }
            set { SetValue(IsMyOrderDetailsPageProperty, value); }
        }

        /// <summary>
        /// Holds at most one callback; it is null until RegisterAction is called.
        /// </summary>
        private Action<string> action;

        /// <summary>
        /// Replaces any earlier callback; passing null turns InvokeAction into a no-op.
        /// </summary>
        public void RegisterAction(Action<string> callback)
        {
            this.action = callback;
        }



        /// <summary>
        /// Silently returns when no callback is registered or data is null; an empty string is
        /// still forwarded. The callback runs synchronously on the caller's thread.
        /// </summary>
        public void InvokeAction(string data)
        {
            if (action == null || data == null)
                return;

            this.action(data);
        }

    }
}
