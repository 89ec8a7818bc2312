using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A label whose lines are centred.
    /// </summary>
    public class SpacedCenteredLabel : Label
    {
        public SpacedCenteredLabel()
        {
            HorizontalTextAlignment = TextAlignment.Center;
        }
    }
}
