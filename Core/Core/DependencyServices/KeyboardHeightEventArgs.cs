/*
 * Event payload carrying a single height value, set once in the constructor and exposed read-only
 * through Height.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Core.DependencyServices
{
    public class KeyboardHeightEventArgs : EventArgs
    {
        private readonly double _height;

        public KeyboardHeightEventArgs(double height)
        {
            _height = height;
        }

        public double Height => _height;
    }
}
