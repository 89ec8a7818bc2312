/*
 * Rebuilds its children as light gray boxes whenever its size changes.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A thin vertical line of short dashes that fills its height.
    /// </summary>
    public class VerticalDashedLine : StackLayout
    {
        private const double DashLength = 4;

        public VerticalDashedLine()
        {
            Spacing = DashLength;
            SizeChanged += (sender, e) =>
            {
                // Each dash plus its gap takes 2 × 4 = 8 units, so a height of 100 gives 12.5,
                // truncated to 12 dashes.
                var dashes = (int)(Height / (2 * DashLength));
                // Skips sizes before layout and rebuilds only when the dash count changes.
                if (Height <= 0 || Children.Count == dashes) return;
                Children.Clear();
                for (var i = 0; i < dashes; i++)
                {
                    Children.Add(new BoxView { HeightRequest = DashLength, WidthRequest = WidthRequest, Color = Color.LightGray });
                }
            };
        }
    }
}
