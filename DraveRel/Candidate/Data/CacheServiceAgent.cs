/*
 * Puts ICacheServiceAgent in front of the platform's disk-storage and camera services.
 * Xamarin.Forms DependencyService resolves the implementation again on every call. Reads catch any
 * exception, log it at Error level and return default(T). Callers therefore get the same null or
 * zero for a failed read as for a stored default value.
 */
namespace DraveRel.Candidate.Data
{
    using DraveRel.Core;
    using DraveRel.Core.controls;
    using DraveRel.Core.DependencyServices;
    using DraveRel.Utilities;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    public class CacheServiceAgent : ICacheServiceAgent
    {
        /// <summary>
        /// encryptionRequired defaults to true, matching the decryptionRequired default used by
        /// ReadDataFromCache.
        /// </summary>
        public async Task SaveDataToCache<T>(string filename, T obj, bool encryptionRequired=true)
        {
            await DependencyService.Get<IsaveToDisk>().SaveDataToCache(filename, obj, encryptionRequired);
        }
        public async Task<T> ReadDataFromCache<T>(string filename, bool decryptionRequired = true)
        {
            try
            {
                return await DependencyService.Get<IsaveToDisk>().ReadDataFromCache<T>(filename, decryptionRequired);
            }
            catch (System.Exception ex)
            {
                Logger.Log("ReadDataFromCache cand", ex, AppLogLevel.Error);
            }
            // Reached only when the read threw; for reference types this is null.
            return default(T);
        }
        public void DeleteCacheFromDisk(string filename)
        {
            DependencyService.Get<IsaveToDisk>().DeleteFileFromDisk(filename);
        }

        /// <summary>
        /// Makes the same IsaveToDisk.DeleteFileFromDisk call as DeleteCacheFromDisk.
        /// </summary>
        public void ClearCache(string filename)
        {
            DependencyService.Get<IsaveToDisk>().DeleteFileFromDisk(filename);
        }
        public void ClearImageFromDisk(string filename)
        {
            // Image deletion goes through the iCamera service rather than IsaveToDisk.
            DependencyService.Get<iCamera>().DeletePictureFromDisk(filename);
        }

        public async Task<string> SaveImageToDisk(string filename, byte[] data)
        {
            // Hands back the string returned by the disk service's SaveImageToDisk.
            return DependencyService.Get<IsaveToDisk>().SaveImageToDisk(filename, data);
        }

        public bool IfFileExists(string filename)
        {
            return DependencyService.Get<IsaveToDisk>().IfFileExists(filename);
        }
    }
}
