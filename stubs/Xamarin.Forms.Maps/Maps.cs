// Stand-in for Xamarin.Forms.Maps (Map, Pin, Position, MapSpan, Distance, MapType): a map view that keeps its pins, type and visible region, drawing nothing.
using System;
using System.Collections.ObjectModel;

namespace Xamarin.Forms.Maps
{
    /// <summary>
    /// Keeps a map's pins, type and region without drawing anything; MoveToRegion sets
    /// VisibleRegion at once, raising change events around it, whereas in Xamarin.Forms.Maps the
    /// platform renderer reports it.
    /// </summary>
    public enum MapType { Street, Satellite, Hybrid }

    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = Math.Min(Math.Max(latitude, -90.0), 90.0);
            // This stub stores longitude as given, unlike Xamarin.Forms.Maps, which clamps it to
            // -180..180 as it does latitude.
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public struct Distance
    {
        const double MetersPerMile = 1609.344;

        public Distance(double meters) { Meters = meters; }

        public double Meters { get; }
        public double Kilometers => Meters / 1000.0;
        public double Miles => Meters / MetersPerMile;
    }

    public class MapSpan
    {
        const double MetersPerDegree = 111320.0;

        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = Math.Min(Math.Max(latitudeDegrees, 8e-6), 90.0);
            LongitudeDegrees = Math.Min(Math.Max(longitudeDegrees, 8e-6), 180.0);
        }

        public Position Center { get; }
        public double LatitudeDegrees { get; }
        public double LongitudeDegrees { get; }
        public Distance Radius => new Distance(Math.Min(LatitudeDegrees, LongitudeDegrees) * MetersPerDegree / 2);

        /// <summary>A span around the same centre scaled down by the zoom factor (2x zoom halves both spans).</summary>
        public MapSpan WithZoom(double zoomFactor) =>
            new MapSpan(Center, LatitudeDegrees / zoomFactor, LongitudeDegrees / zoomFactor);
    }

    public class Pin : BindableObject
    {
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(Pin), default(string));
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(Position), typeof(Pin), default(Position));

        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
        public Position Position { get => (Position)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }
    }

    public class Map : View
    {
        public static readonly BindableProperty MapTypeProperty = BindableProperty.Create(nameof(MapType), typeof(MapType), typeof(Map), MapType.Street);

        public Map() { }

        public Map(MapSpan region) { MoveToRegion(region); }

        public ObservableCollection<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public MapType MapType { get => (MapType)GetValue(MapTypeProperty); set => SetValue(MapTypeProperty, value); }

        /// <summary>The region last moved to; null until the first MoveToRegion.</summary>
        public MapSpan VisibleRegion { get; private set; }

        public void MoveToRegion(MapSpan mapSpan)
        {
            OnPropertyChanging(nameof(VisibleRegion));
            VisibleRegion = mapSpan;
            OnPropertyChanged(nameof(VisibleRegion));
        }
    }
}
