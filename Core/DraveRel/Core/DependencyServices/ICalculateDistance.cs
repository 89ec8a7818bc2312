/*
 * Location service contract that computes the distance between two coordinate pairs, requests the
 * device location, checks whether location services are enabled, and returns the last known
 * location.
 */
using System;

namespace DraveRel.Core.DependencyServices
{
    public interface ICalculateDistance
    {
        event EventHandler<ILocationEventArgs> locationObtained;
        double CalculateDistance(double Startlatitude, double StartLongitude,
        double Endlatitude, double EndLongitude);
        void GetDeviceLocation();
        bool CheckLocationServicesEnabled();

        ILocationEventArgs GetLastKnownLocation();
    }
}
