/*
 * A dashboard tile control whose XAML half is compiled at build time. It exposes an image, header
 * text, body text, font size and background image as bindable properties for its markup to bind
 * to, and reports TileName as its Identifier.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.UI.DashBoard.Views.Tiles;

namespace DraveRel.Core.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardLayoutTemplate :BaseTile
    {
        /// <summary>
        /// Returns TileName unchanged, so Identifier stays null until TileName is set.
        /// </summary>
        public override string Identifier => TileName;

        public string TileName { get; set; }

        public DashboardLayoutTemplate()
        {
            // Loads the compiled XAML; the elements it declares exist only after this call.
            InitializeComponent();
        }

        /// <summary>
        /// Each property here is registered as an attached property with a TwoWay default, so a
        /// binding without an explicit mode also writes control-side changes back to its source;
        /// unset, the value is null.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.CreateAttached(
         propertyName: "ImageSource",
         returnType: typeof(ImageSource),
         declaringType: typeof(DashboardLayoutTemplate),
         defaultValue: default(ImageSource), defaultBindingMode:BindingMode.TwoWay);

        public ImageSource ImageSource
        {
            // The cast holds because the property was registered with returnType ImageSource, so
            // only an ImageSource or null can be stored.
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public static readonly BindableProperty TemplateHeaderContentProperty = BindableProperty.CreateAttached(
         propertyName: "TemplateHeaderContent",
         returnType: typeof(string),
         declaringType: typeof(DashboardLayoutTemplate),
         defaultValue: default(string),defaultBindingMode: BindingMode.TwoWay);

        public string TemplateHeaderContent
        {
            get { return (string)GetValue(TemplateHeaderContentProperty); }
            set { SetValue(TemplateHeaderContentProperty, value); }
        }

        public static readonly BindableProperty TemplateBodyContentProperty = BindableProperty.CreateAttached(
         propertyName: "TemplateBodyContent",
         returnType: typeof(string),
         declaringType: typeof(DashboardLayoutTemplate),
         defaultValue: default(string), defaultBindingMode: BindingMode.TwoWay);

        public string TemplateBodyContent
        {
            get { return (string)GetValue(TemplateBodyContentProperty); }
            set { SetValue(TemplateBodyContentProperty, value); }
        }

        /// <summary>
        /// The default is default(int), so Fontsize reads 0 until it is set or bound.
        /// </summary>
        public static readonly BindableProperty FontsizeProperty = BindableProperty.CreateAttached(
        propertyName: "Fontsize",
        returnType: typeof(int),
        declaringType: typeof(DashboardLayoutTemplate),
        defaultValue: default(int), defaultBindingMode: BindingMode.TwoWay);

        public int Fontsize
        {
            get { return (int)GetValue(FontsizeProperty); }
            set { SetValue(FontsizeProperty, value); }
        }

        public static readonly BindableProperty BackgroundImageProperty = BindableProperty.CreateAttached(
         propertyName: "BackgroundImage",
         returnType: typeof(ImageSource),
         declaringType: typeof(DashboardLayoutTemplate),
         defaultValue: default(ImageSource), defaultBindingMode: BindingMode.TwoWay);

        public ImageSource BackgroundImage
        {
            get { return (ImageSource)GetValue(BackgroundImageProperty); }
            set { SetValue(BackgroundImageProperty, value); }
        }
    }
}
