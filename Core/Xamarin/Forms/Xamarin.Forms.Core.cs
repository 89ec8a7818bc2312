/*
 * Extends IItemViewController with selected-item and position notifications and a flag for
 * ignoring position updates.
 */
namespace Xamarin.Forms
{
    public interface ICarouselController : IItemViewController
    {
        bool IgnorePositionUpdates { get; }

        void SendSelectedItemChanged(object item);
        void SendSelectedPositionChanged(int position);
    }
}
