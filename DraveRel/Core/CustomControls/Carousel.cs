using System;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A carousel of pages that reports each newly shown position through PositionSelected.
    /// </summary>
    public class Carousel : CarouselView
    {
        public event EventHandler<SelectedPositionChangedEventArgs> PositionSelected;

        public Carousel()
        {
            PositionChanged += (sender, e) => PositionSelected?.Invoke(this, new SelectedPositionChangedEventArgs(e.CurrentPosition));
        }
    }
}
