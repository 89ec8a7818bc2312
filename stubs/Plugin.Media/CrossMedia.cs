// Stand-in for Plugin.Media.CrossMedia: the camera and gallery hand back the file named by MediaImplementation.FilePath or env DRAVEREL_MEDIA_FILE; with neither (or no such file) they return null, as a cancelled pick does.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; set; } = new MediaImplementation();
    }

    public class MediaImplementation : IMedia
    {
        /// <summary>The file the camera and gallery hand back; when null, DRAVEREL_MEDIA_FILE is read.</summary>
        public static string FilePath { get; set; }

        public Task<bool> Initialize() => Task.FromResult(true);

        public bool IsCameraAvailable => true;
        public bool IsTakePhotoSupported => true;
        public bool IsPickPhotoSupported => true;
        public bool IsTakeVideoSupported => true;
        public bool IsPickVideoSupported => true;

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult(Store(options));

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Task.FromResult(Pick());

        public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options) => Task.FromResult(Store(options));

        public Task<MediaFile> PickVideoAsync() => Task.FromResult(Pick());

        static string Source()
        {
            var path = FilePath ?? Environment.GetEnvironmentVariable("DRAVEREL_MEDIA_FILE");
            return !string.IsNullOrEmpty(path) && File.Exists(path) ? path : null;
        }

        static MediaFile Open(string path) => new MediaFile(path, () => File.OpenRead(path));

        static MediaFile Pick()
        {
            var source = Source();
            return source == null ? null : Open(source);
        }

        /// <summary>A taken picture or video is stored as the options name it: under Directory, as Name, in a folder of this run's own in the temp folder.</summary>
        static MediaFile Store(StoreMediaOptions options)
        {
            var source = Source();
            if (source == null)
                return null;
            var folder = Path.Combine(Path.GetTempPath(), "DraveRelMedia", Environment.ProcessId.ToString(), options?.Directory ?? "");
            Directory.CreateDirectory(folder);
            var target = Path.Combine(folder, string.IsNullOrEmpty(options?.Name) ? Path.GetFileName(source) : options.Name);
            File.Copy(source, target, true);
            return Open(target);
        }
    }
}
