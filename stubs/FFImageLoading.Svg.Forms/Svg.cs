// Stand-in for FFImageLoading.Svg.Forms (SvgCachedImage, SvgImageSource): an SVG image and source that keep their file and the text replacements (ReplaceStringMap) a renderer applies to the SVG.
using System.Collections.Generic;
using Xamarin.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : FFImageLoading.Forms.CachedImage
    {
        public static readonly BindableProperty ReplaceStringMapProperty = BindableProperty.Create(nameof(ReplaceStringMap), typeof(Dictionary<string, string>), typeof(SvgCachedImage), null);

        public Dictionary<string, string> ReplaceStringMap
        {
            get => (Dictionary<string, string>)GetValue(ReplaceStringMapProperty);
            set => SetValue(ReplaceStringMapProperty, value);
        }
    }

    public class SvgImageSource : ImageSource
    {
        public static readonly BindableProperty ReplaceStringMapProperty = BindableProperty.Create(nameof(ReplaceStringMap), typeof(Dictionary<string, string>), typeof(SvgImageSource), null,
            propertyChanged: (b, o, n) => ((SvgImageSource)b).OnSourceChanged());

        public SvgImageSource(string file) { File = file; }

        public string File { get; }

        public Dictionary<string, string> ReplaceStringMap
        {
            get => (Dictionary<string, string>)GetValue(ReplaceStringMapProperty);
            set => SetValue(ReplaceStringMapProperty, value);
        }

        public override bool IsEmpty => string.IsNullOrEmpty(File);

        /// <summary>
        /// Takes only the file name, with none of the vector size, scaling or replacement arguments
        /// of the library's FromFile, and loads nothing.
        /// </summary>
        public static new SvgImageSource FromFile(string file) => new SvgImageSource(file);
    }
}
