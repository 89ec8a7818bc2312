/*
 * Subclasses ScrollView without adding members, so it behaves as a plain ScrollView.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class CustomHorizontalScrollView : ScrollView
    {
        public CustomHorizontalScrollView()
        {
        }
    }
}
