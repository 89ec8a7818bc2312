using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A frame drawn as a raised card; Elevation is the shadow depth the platform renderer uses.
    /// </summary>
    public class MaterialFrame : Frame
    {
        public static readonly BindableProperty ElevationProperty =
            BindableProperty.Create(nameof(Elevation), typeof(float), typeof(MaterialFrame), 0f);

        public float Elevation
        {
            get => (float)GetValue(ElevationProperty);
            set => SetValue(ElevationProperty, value);
        }
    }
}
