/*
 * Declares saving, reading and deleting pictures by file name, including saving from a URL.
 */
namespace DraveRel.Core.controls
{
	public interface iCamera
	{
		void SavePictureToDisk (string src, string filename);
		string GetPictureFromDisk (string filename);
		bool DeletePictureFromDisk (string filename);
		bool SaveImageToDiskFromUrl(string uri, string filename);
	}
}
