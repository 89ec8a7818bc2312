using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// Entry whose platform renderer can drop the native border (HasBorder false).
    /// </summary>
    public class CustomEntry : Entry
    {
        public bool HasBorder { get; set; } = true;
    }
}
