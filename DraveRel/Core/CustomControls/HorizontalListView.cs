using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A list laid out in one scrolling row.
    /// </summary>
    public class HorizontalListView : CollectionView
    {
        public HorizontalListView()
        {
            ItemsLayout = LinearItemsLayout.Horizontal;
        }
    }
}
