/*
 * Declares showing an ImageCropper on an image given by a file string.
 */
using Core.Helpers;

namespace Core.DependencyServices
{
    public interface IImageCropperWrapper
    {
        void ShowFromFile(ImageCropper imageCropper, string imageFile);
    }
}
