// Stands in for the platform head's storage services: the keychain/account store (ISaveAccount),
// the app's file cache (IsaveToDisk, iCamera) and the SQLite database location (ISqlite). They keep
// real data in files under the device folder (env DRAVEREL_HOME, else the temp dir).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.SQLite.Interfaces;
using DraveRel.Core.controls;
using DraveRel.Core.DependencyServices;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.Device
{
    static class Folders
    {
        /// <summary>The folder for the app's files, created on demand.</summary>
        public static string Files
        {
            get
            {
                var path = Path.Combine(DeviceFolder.Path, "files");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    /// <summary>Account store: values by account and key, kept in accounts.json (not encrypted on the stand-in device).</summary>
    public class SaveAccount : ISaveAccount
    {
        static readonly object gate = new object();

        static string FilePath => Path.Combine(DeviceFolder.Path, "accounts.json");

        static Dictionary<string, Dictionary<string, string>> Load() =>
            File.Exists(FilePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(FilePath))
                : new Dictionary<string, Dictionary<string, string>>();

        static void Save(Dictionary<string, Dictionary<string, string>> accounts)
        {
            Directory.CreateDirectory(DeviceFolder.Path);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(accounts));
        }

        public Task CreateandSaveUniqueID() => SetValueForKeyAndAccountAsync(Guid.NewGuid().ToString(), "UniqueId", "value");

        public string nextSessionId() => Guid.NewGuid().ToString("N");

        public Task<string> GetValueFromAccountAndKeyAsync(string accountName, string key)
        {
            lock (gate)
                return Task.FromResult(accountName != null && Load().TryGetValue(accountName, out var values) && values.TryGetValue(key, out var value) ? value : null);
        }

        public Task SetValueForKeyAndAccountAsync(string value, string accountName, string key)
        {
            lock (gate)
            {
                var accounts = Load();
                if (!accounts.TryGetValue(accountName, out var values))
                    accounts[accountName] = values = new Dictionary<string, string>();
                values[key] = value;
                Save(accounts);
            }
            return Task.CompletedTask;
        }

        public Task DeleteKeyAsync(string accountName)
        {
            lock (gate)
            {
                var accounts = Load();
                if (accountName != null && accounts.Remove(accountName))
                    Save(accounts);
            }
            return Task.CompletedTask;
        }

        /// <summary>The account's key/value pairs, or null when there is no such account.</summary>
        public Task<object> GetAccountAsync(string userName)
        {
            lock (gate)
                return Task.FromResult<object>(userName != null && Load().TryGetValue(userName, out var values) ? values : null);
        }

        /// <summary>Gives the device a new registration tracking id (the "RegUniqueId" preference).</summary>
        public Task SetRegistrationTrackingID()
        {
            Preferences.Set("RegUniqueId", Guid.NewGuid().ToString());
            return Task.CompletedTask;
        }
    }

    /// <summary>The app's file cache: objects as JSON and bytes as files in the files folder (not encrypted on the stand-in device).</summary>
    public class SaveToDisk : IsaveToDisk
    {
        // The phone's store takes any title ("ChatImage" + a date with slashes): the file is named safe from it.
        static string Full(string filename) => Path.Combine(Folders.Files, string.Join("_", filename.Split(Path.GetInvalidFileNameChars())));

        public Task SaveDataToCache<T>(string filename, T obj, bool encryptionRequired)
        {
            File.WriteAllText(Full(filename), JsonConvert.SerializeObject(obj));
            return Task.CompletedTask;
        }

        public Task<T> ReadDataFromCache<T>(string filename, bool decryptionRequired)
        {
            return Task.FromResult(File.Exists(Full(filename)) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(Full(filename))) : default(T));
        }

        public void DeleteFileFromDisk(string filename) => File.Delete(Full(filename));

        public string SaveImageToDisk(string filename, byte[] data)
        {
            File.WriteAllBytes(Full(filename), data);
            return Full(filename);
        }

        public byte[] ReadImageTFromDisk(string filename) => File.Exists(Full(filename)) ? File.ReadAllBytes(Full(filename)) : null;

        public byte[] ReadCVfromLocalDisk(string filename) => ReadImageTFromDisk(filename);

        public void DeleteCVfromLocalDisk(string filename) => DeleteFileFromDisk(filename);

        public Task SaveLinxChatImageToDisk(string filename, byte[] data)
        {
            SaveImageToDisk(filename, data);
            return Task.CompletedTask;
        }

        public async Task SaveChatImageToDisk(string filename, ImageSource image)
        {
            if (image is FileImageSource file)
                File.Copy(file.File, Full(filename), true);
            else if (image is StreamImageSource streamSource)
            {
                using (var stream = await streamSource.Stream(CancellationToken.None))
                using (var target = File.Create(Full(filename)))
                    await stream.CopyToAsync(target);
            }
        }

        public bool IfFileExists(string filename) => File.Exists(Full(filename));

        public void DeleteCacheFiles(List<string> excludedFilesList = null)
        {
            foreach (var file in Directory.GetFiles(Folders.Files).Where(f => excludedFilesList == null || !excludedFilesList.Contains(Path.GetFileName(f))))
                File.Delete(file);
        }

        public bool IsKitKatDevice() => false;

        /// <summary>The stand-in device's app package holds no drawable icons.</summary>
        public bool IsImageIconPresent(string imageName) => false;

        public string GetApplicationState() => Application.Current == null ? "App not started" : "App in foreground";
    }

    /// <summary>Pictures by file name in the files folder.</summary>
    public class Camera : iCamera
    {
        static string Full(string filename) => Path.Combine(Folders.Files, filename);

        /// <summary>Copies the picture file at src.</summary>
        public void SavePictureToDisk(string src, string filename) => File.Copy(src, Full(filename), true);

        public string GetPictureFromDisk(string filename) => File.Exists(Full(filename)) ? Full(filename) : null;

        public bool DeletePictureFromDisk(string filename)
        {
            if (!File.Exists(Full(filename)))
                return false;
            File.Delete(Full(filename));
            return true;
        }

        public bool SaveImageToDiskFromUrl(string uri, string filename)
        {
            try
            {
                using (var client = new System.Net.Http.HttpClient())
                    File.WriteAllBytes(Full(filename), client.GetByteArrayAsync(uri).Result);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>The SQLite database file lives in the device folder; sqlite-net opens it there.</summary>
    public class Sqlite : ISqlite
    {
        public string GetDataBasePath()
        {
            Directory.CreateDirectory(DeviceFolder.Path);
            return Path.Combine(DeviceFolder.Path, "DraveRel.db3");
        }

        public bool CheckForChatDataBaseExists() => File.Exists(GetDataBasePath());
    }
}
