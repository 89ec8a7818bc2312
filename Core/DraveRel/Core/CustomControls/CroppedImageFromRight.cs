/*
 * An Image subclass with the same four bindable values as the left-cropping variant: FileSource,
 * BorderColor, HasBorder and IsUrl. It only stores them and adds no layout or drawing code of its
 * own. The matching property names let the same bindings or styles target either class.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class CroppedImageFromRight : Image
    {
        /// <summary>
        /// The name is taken from the getter expression, and the default is an empty string rather
        /// than null.
        /// </summary>
        public static readonly BindableProperty FileSourceProperty =
            BindableProperty.Create<CroppedImageFromRight, string>(p => p.FileSource, string.Empty);

        /// <summary>
        /// Defaults to white whether or not HasBorder is set, so turning the border on alone gives
        /// a white edge.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create<CroppedImageFromRight, Color>(p => p.BorderColor, Color.White);

        public static readonly BindableProperty HasBorderProperty =
         BindableProperty.Create<CroppedImageFromRight, bool>(p => p.HasBorder, false);

        public static readonly BindableProperty IsUrlProperty =
         BindableProperty.Create<CroppedImageFromRight, bool>(p => p.HasBorder, false);
        public string FileSource
        {
            get { return (string)GetValue(FileSourceProperty); }
            set { SetValue(FileSourceProperty, value); }
        }
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
        public bool HasBorder
        {
            get { return (bool)GetValue(HasBorderProperty); }
            set { SetValue(HasBorderProperty, value); }
        }

        public bool IsUrl
        {
            get { return (bool)GetValue(IsUrlProperty); }
            set { SetValue(IsUrlProperty, value); }
        }




    }
}
