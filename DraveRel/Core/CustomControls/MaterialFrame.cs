using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A frame drawn as a raised card; Elevation is the shadow depth and HasDashedBorderStyle
    /// asks for a dashed border; the platform renderer draws both.
    /// </summary>
    public class MaterialFrame : Frame
    {
        public static readonly BindableProperty ElevationProperty =
            BindableProperty.Create(nameof(Elevation), typeof(float), typeof(MaterialFrame), 0f);

        public static readonly BindableProperty HasDashedBorderStyleProperty =
            BindableProperty.Create(nameof(HasDashedBorderStyle), typeof(bool), typeof(MaterialFrame), false);

        public float Elevation
        {
            get => (float)GetValue(ElevationProperty);
            set => SetValue(ElevationProperty, value);
        }

        public bool HasDashedBorderStyle
        {
            get => (bool)GetValue(HasDashedBorderStyleProperty);
            set => SetValue(HasDashedBorderStyleProperty, value);
        }
    }
}
