// Stand-in for FFImageLoading.Forms.CachedImage (and FFImageLoading.Cache.CacheType): an Image that keeps its cache settings and can hand back its picture as PNG bytes.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using FFImageLoading.Cache;
using SkiaSharp;
using Xamarin.Forms;

namespace FFImageLoading.Cache
{
    public enum CacheType { Memory, Disk, All, None }
}

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        static readonly HttpClient http = new HttpClient();

        public static readonly BindableProperty CacheDurationProperty = BindableProperty.Create(nameof(CacheDuration), typeof(TimeSpan), typeof(CachedImage), TimeSpan.FromDays(30));
        public static readonly BindableProperty CacheTypeProperty = BindableProperty.Create(nameof(CacheType), typeof(CacheType), typeof(CachedImage), FFImageLoading.Cache.CacheType.All);

        public TimeSpan CacheDuration { get => (TimeSpan)GetValue(CacheDurationProperty); set => SetValue(CacheDurationProperty, value); }
        public CacheType CacheType { get => (CacheType)GetValue(CacheTypeProperty); set => SetValue(CacheTypeProperty, value); }

        /// <summary>The picture of Source (file, address or stream) as PNG bytes; null when there is none or it cannot be read.</summary>
        public async Task<byte[]> GetImageAsPngAsync()
        {
            try
            {
                byte[] bytes = null;
                switch (Source)
                {
                    case FileImageSource file when File.Exists(file.File):
                        bytes = File.ReadAllBytes(file.File);
                        break;
                    case UriImageSource uri when uri.Uri != null:
                        bytes = await http.GetByteArrayAsync(uri.Uri);
                        break;
                    case StreamImageSource stream when stream.Stream != null:
                        using (var s = await stream.Stream(CancellationToken.None))
                        using (var copy = new MemoryStream())
                        {
                            await s.CopyToAsync(copy);
                            bytes = copy.ToArray();
                        }
                        break;
                }
                if (bytes == null)
                    return null;
                using (var bitmap = SKBitmap.Decode(bytes))
                {
                    if (bitmap == null)
                        return null;
                    using (var data = bitmap.Encode(SKEncodedImageFormat.Png, 100))
                        return data.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>Turns an image name or address into an ImageSource, the way XAML does for Source.</summary>
    public class ImageSourceConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value) =>
            string.IsNullOrWhiteSpace(value) ? null
            : Uri.TryCreate(value, UriKind.Absolute, out var uri) && uri.Scheme != "file" ? ImageSource.FromUri(uri)
            : ImageSource.FromFile(value);
    }
}

namespace FFImageLoading
{
    /// <summary>CachedImage under the namespace that one page's XAML names for it.</summary>
    public class CachedImage : FFImageLoading.Forms.CachedImage
    {
    }
}
