/*
 * Declares image work: compressing a stream or byte array, compressing with EXIF data, reading
 * rotation and a dimension, opening a document, and capturing a view as bytes.
 */
using System.IO;
using Xamarin.Forms;


namespace DraveRel.Core.DependencyServices
{
	/// <summary>
	/// Interface for CompressImage
	/// </summary>
	public interface ICompressImage
	{
		byte[] CompressUploadedImage(Stream image );
		void OpenDoc(string docName);
		byte[] CompressUploadedImage(byte[] image, string docName);
		int getRotation(string filepath);
		byte[] CompressUploadedImageWithExif(Stream image, string userId, string rotationDegree);
		int GetImageDimen();
		byte[] CaptureAsync(View viewToTakeScreenshot);
	}
}
