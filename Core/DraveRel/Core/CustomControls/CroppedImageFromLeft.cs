/*
 * An Image subclass that only adds bindable FileSource, BorderColor, HasBorder and IsUrl values.
 * It stores them without adding any layout or drawing code of its own. Bindings, styles and
 * property-changed listeners on any renderer see them through the standard bindable-property
 * system.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class CroppedImageFromLeft : Image
    {
        /// <summary>
        /// This generic Create overload takes the property name from the getter expression.
        /// FileSource defaults to an empty string, not null, so readers can test length without a
        /// null check.
        /// </summary>
        public static readonly BindableProperty FileSourceProperty =
            BindableProperty.Create<CroppedImageFromLeft, string>(p => p.FileSource, string.Empty);

        /// <summary>
        /// White is stored even while HasBorder is false, so enabling the border alone yields a
        /// white one.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create<CroppedImageFromLeft, Color>(p => p.BorderColor, Color.White);

        public static readonly BindableProperty HasBorderProperty =
         BindableProperty.Create<CroppedImageFromLeft, bool>(p => p.HasBorder, false);

        public static readonly BindableProperty IsUrlProperty =
         BindableProperty.Create<CroppedImageFromLeft, bool>(p => p.HasBorder, false);
        /// <summary>
        /// Each wrapper below reads and writes only through the bindable store. Values set in code
        /// and values set by bindings therefore stay in one place.
        /// </summary>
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
