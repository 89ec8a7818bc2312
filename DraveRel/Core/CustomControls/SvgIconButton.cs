/*
 * Extends Button with three bindable icon settings. Only Icon acts here, by copying its string
 * into ImageSource; the two color settings are just stored for a renderer to read.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A button with an icon before its text. The icon is tinted with IconColor unless
    /// IconPreserveOriginalColor is set; the renderer does the tinting.
    /// </summary>
    public class SvgIconButton : Button
    {
        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(string), typeof(SvgIconButton), default(string),
                propertyChanged: (b, o, n) => ((SvgIconButton)b).ImageSource = (string)n);

        public static readonly BindableProperty IconColorProperty =
            BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(SvgIconButton), Color.Default);

        public static readonly BindableProperty IconPreserveOriginalColorProperty =
            BindableProperty.Create(nameof(IconPreserveOriginalColor), typeof(bool), typeof(SvgIconButton), true);

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        public bool IconPreserveOriginalColor
        {
            get => (bool)GetValue(IconPreserveOriginalColorProperty);
            set => SetValue(IconPreserveOriginalColorProperty, value);
        }
    }
}
