/*
 * Declares device file storage. Generic objects are cached by file name, with optional encryption
 * on write and decryption on read. It also covers image, CV and chat-image files, existence
 * checks, and cache clearing that takes an optional list of excluded files. A few device and state
 * queries sit alongside.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Core.DependencyServices
{
	public interface IsaveToDisk
	{
        Task SaveDataToCache<T>(string filename, T obj, bool encryptionRequired);
        Task<T> ReadDataFromCache<T>(string filename, bool decryptionRequired);
        void DeleteFileFromDisk(string filename);
        string SaveImageToDisk(string filename, byte[] data);
		byte[] ReadImageTFromDisk(string filename);
		byte[] ReadCVfromLocalDisk(string filename);
		void DeleteCVfromLocalDisk(string filename);
		Task SaveLinxChatImageToDisk(string filename, byte[] data);
		Task SaveChatImageToDisk(string filename, ImageSource image);
		bool IfFileExists(string filename);
		void DeleteCacheFiles(List<string> excludedFilesList = null);
		bool IsKitKatDevice();		
		bool IsImageIconPresent (string imageName);
        string GetApplicationState();
    }
}
