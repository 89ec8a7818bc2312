using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// Ring around a profile image: an inner circle and an outer arc covering IndicatorPercentage
    /// of it. The platform renderer draws it.
    /// </summary>
    public class ProgressRing : View
    {
        public double IndicatorPercentage { get; set; }
        public Color InnnerCircleColor { get; set; }
        public Color OuterCircleColor { get; set; }
        public double ImageWidthRequest { get; set; }
    }
}
