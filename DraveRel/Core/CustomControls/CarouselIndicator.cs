/*
 * Shows one dot Image per item of ItemsSource in a horizontal row. The dot at index Position uses
 * the SelectedIndicator image and every other dot uses UnselectedIndicator. Any property change
 * rebuilds the whole row from scratch through Rebuild.
 */
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// One dot image per item of ItemsSource; the dot at Position shows SelectedIndicator, the
    /// others UnselectedIndicator.
    /// </summary>
    public class CarouselIndicator : StackLayout
    {
        /// <summary>
        /// Every property here calls Rebuild. The dots are redrawn only when the ItemsSource
        /// property itself is replaced. Adding items to the same collection changes nothing,
        /// because no collection change notification is watched.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselIndicator), default(IEnumerable),
                propertyChanged: (b, o, n) => ((CarouselIndicator)b).Rebuild());

        /// <summary>
        /// Position is a zero-based index. A value that is negative or not below the item count
        /// selects no dot, and all dots then show UnselectedIndicator.
        /// </summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselIndicator), 0,
                propertyChanged: (b, o, n) => ((CarouselIndicator)b).Rebuild());

        public static readonly BindableProperty IndicatorWidthProperty =
            BindableProperty.Create(nameof(IndicatorWidth), typeof(double), typeof(CarouselIndicator), 10.0,
                propertyChanged: (b, o, n) => ((CarouselIndicator)b).Rebuild());

        public static readonly BindableProperty IndicatorHeightProperty =
            BindableProperty.Create(nameof(IndicatorHeight), typeof(double), typeof(CarouselIndicator), 10.0,
                propertyChanged: (b, o, n) => ((CarouselIndicator)b).Rebuild());

        public static readonly BindableProperty SelectedIndicatorProperty =
            BindableProperty.Create(nameof(SelectedIndicator), typeof(string), typeof(CarouselIndicator), default(string),
                propertyChanged: (b, o, n) => ((CarouselIndicator)b).Rebuild());

        public static readonly BindableProperty UnselectedIndicatorProperty =
            BindableProperty.Create(nameof(UnselectedIndicator), typeof(string), typeof(CarouselIndicator), default(string),
                propertyChanged: (b, o, n) => ((CarouselIndicator)b).Rebuild());

        public CarouselIndicator()
        {
            Orientation = StackOrientation.Horizontal;
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public int Position { get => (int)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }

        public double IndicatorWidth { get => (double)GetValue(IndicatorWidthProperty); set => SetValue(IndicatorWidthProperty, value); }

        public double IndicatorHeight { get => (double)GetValue(IndicatorHeightProperty); set => SetValue(IndicatorHeightProperty, value); }

        public string SelectedIndicator { get => (string)GetValue(SelectedIndicatorProperty); set => SetValue(SelectedIndicatorProperty, value); }

        public string UnselectedIndicator { get => (string)GetValue(UnselectedIndicatorProperty); set => SetValue(UnselectedIndicatorProperty, value); }

        private void Rebuild()
        {
            // The old dots are all discarded, and each rebuild creates fresh Images.
            Children.Clear();
            // The count comes from a full enumeration of ItemsSource. A null ItemsSource gives 0
            // and leaves the row empty.
            var count = ItemsSource?.Cast<object>().Count() ?? 0;
            for (var i = 0; i < count; i++)
            {
                // Example: with 3 items and Position 1, the row is unselected, selected,
                // unselected, and each dot is IndicatorWidth by IndicatorHeight (10 by 10 by
                // default).
                Children.Add(new Image
                {
                    Source = i == Position ? SelectedIndicator : UnselectedIndicator,
                    WidthRequest = IndicatorWidth,
                    HeightRequest = IndicatorHeight
                });
            }
        }
    }
}
