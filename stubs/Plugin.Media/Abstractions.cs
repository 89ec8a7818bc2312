// Stand-in for Plugin.Media.Abstractions (IMedia, MediaFile, StoreVideoOptions, StoreCameraMediaOptions, PickMediaOptions, CameraDevice, VideoQuality, MediaPermissionException).
using System;
using System.IO;
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// Declares the camera and gallery interface with its option types, file handle and permission
    /// error.
    /// </summary>
    public enum CameraDevice { Rear, Front }

    public enum VideoQuality { Low, Medium, High }

    public class StoreMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
    }

    public class StoreCameraMediaOptions : StoreMediaOptions
    {
        public CameraDevice DefaultCamera { get; set; }
        public bool AllowCropping { get; set; }
    }

    public class StoreVideoOptions : StoreCameraMediaOptions
    {
        public TimeSpan DesiredLength { get; set; } = TimeSpan.FromMinutes(10);
        public VideoQuality Quality { get; set; } = VideoQuality.High;
    }

    public class PickMediaOptions
    {
    }

    /// <summary>A picked or taken file: its path and a way to open it.</summary>
    public class MediaFile : IDisposable
    {
        Func<Stream> streamGetter;

        public MediaFile(string path, Func<Stream> streamGetter)
        {
            Path = path;
            this.streamGetter = streamGetter;
        }

        public string Path { get; }

        /// <summary>A new stream on the file each call; null when the file has no stream or is disposed.</summary>
        public Stream GetStream() => streamGetter?.Invoke();

        /// <summary>
        /// Disposing only drops the stream source, so GetStream then gives null; the plugin's
        /// MediaFile throws ObjectDisposedException instead.
        /// </summary>
        public void Dispose() => streamGetter = null;
    }

    public class MediaPermissionException : Exception
    {
        public MediaPermissionException(params string[] permissions)
            : base("Permissions not granted: " + string.Join(", ", permissions ?? Array.Empty<string>()))
        {
            Permissions = permissions;
        }

        public string[] Permissions { get; }
    }

    public interface IMedia
    {
        Task<bool> Initialize();
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        bool IsPickPhotoSupported { get; }
        bool IsTakeVideoSupported { get; }
        bool IsPickVideoSupported { get; }
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
        Task<MediaFile> TakeVideoAsync(StoreVideoOptions options);
        Task<MediaFile> PickVideoAsync();
    }
}
