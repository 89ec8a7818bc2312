/*
 * Draws a row of step dots and rebuilds every child whenever IndicatorCount or ActiveIndex
 * changes. No dot is kept between changes.
 */
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A row of IndicatorCount step dots; the dot at the zero-based ActiveIndex is highlighted.
    /// </summary>
    public class IndicatorViewControl : StackLayout
    {
        public static readonly BindableProperty IndicatorCountProperty =
            BindableProperty.Create(nameof(IndicatorCount), typeof(int), typeof(IndicatorViewControl), 0,
                propertyChanged: (b, o, n) => ((IndicatorViewControl)b).Rebuild());

        /// <summary>
        /// Not range-checked. An index outside 0 to IndicatorCount minus 1 simply leaves every dot
        /// gray.
        /// </summary>
        public static readonly BindableProperty ActiveIndexProperty =
            BindableProperty.Create(nameof(ActiveIndex), typeof(int), typeof(IndicatorViewControl), 0,
                propertyChanged: (b, o, n) => ((IndicatorViewControl)b).Rebuild());

        public IndicatorViewControl()
        {
            Orientation = StackOrientation.Horizontal;
        }

        public int IndicatorCount { get => (int)GetValue(IndicatorCountProperty); set => SetValue(IndicatorCountProperty, value); }

        public int ActiveIndex { get => (int)GetValue(ActiveIndexProperty); set => SetValue(ActiveIndexProperty, value); }

        private void Rebuild()
        {
            // Every change throws away all dots and recreates them, so setting both properties
            // costs two rebuilds. A count of 0 or below leaves the row empty.
            Children.Clear();
            for (var i = 0; i < IndicatorCount; i++)
            {
                // 8 by 8 with corner radius 4 draws a circle. For example, a count of 3 with an
                // index of 1 gives gray, black, gray.
                Children.Add(new BoxView
                {
                    WidthRequest = 8,
                    HeightRequest = 8,
                    CornerRadius = 4,
                    Color = i == ActiveIndex ? Color.Black : Color.LightGray
                });
            }
        }
    }
}
