namespace Core.Helpers
{
    /// <summary>
    /// A crop request handed to the platform's IImageCropperWrapper.
    /// </summary>
    public class ImageCropper
    {
    }
}
