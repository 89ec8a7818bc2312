/*
 * Sorts App.ScreenWidth into three bands for the responsive handlers: small below 360, medium from
 * 360 up to but not including 410, and large from 410 up.
 */
using Xamarin.Forms;

namespace DraveRel.Core.Extensions
{
    public class Small : IVisualSize
    {
        public bool IsApplicable()
        {

            // A width of 0 or less matches no band, so no band handlers run while the width is
            // still unset.
            return App.ScreenWidth > 0 && App.ScreenWidth < SizeConstants.MinMediumScreenWidth;
        }
    }

    public class Medium : IVisualSize
    {
        public bool IsApplicable()
        {
            return App.ScreenWidth >= SizeConstants.MinMediumScreenWidth && App.ScreenWidth < SizeConstants.MinLargeScreenWidth;
        }
    }

    public class Large : IVisualSize
    {
        public bool IsApplicable()
        {
            return App.ScreenWidth >= SizeConstants.MinLargeScreenWidth;
        }
    }

    public class SizeConstants
    {
        public static double MinLargeScreenWidth = 410;
        public static double MinMediumScreenWidth = 360;
    }
}
