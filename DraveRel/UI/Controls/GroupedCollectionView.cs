/*
 * A CollectionView that is always grouped. Spacing and Padding are not kept as settings of their
 * own. Each change is turned into the base view's ItemsLayout or Margin.
 */
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A collection view of grouped items: each group shows its GroupHeaderTemplate above its
    /// items; Spacing is the gap between items.
    /// </summary>
    public class GroupedCollectionView : CollectionView
    {
        /// <summary>
        /// Each Spacing change replaces ItemsLayout with a new vertical linear layout, overwriting
        /// any ItemsLayout set elsewhere. While Spacing stays at its default 0, the callback never
        /// runs and the base layout stays.
        /// </summary>
        public static readonly BindableProperty SpacingProperty =
            BindableProperty.Create(nameof(Spacing), typeof(double), typeof(GroupedCollectionView), 0.0,
                propertyChanged: (b, o, n) => ((GroupedCollectionView)b).ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = (double)n });

        /// <summary>
        /// Padding is applied as Margin, so the space goes around the whole view rather than inside
        /// its scrolling area.
        /// </summary>
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(GroupedCollectionView), default(Thickness),
                propertyChanged: (b, o, n) => ((GroupedCollectionView)b).Margin = (Thickness)n);

        public GroupedCollectionView()
        {
            // Set in the constructor, before any ItemsSource arrives. The source is then read as a
            // collection of groups, each group being an enumerable of items.
            IsGrouped = true;
        }

        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }

        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
    }
}
