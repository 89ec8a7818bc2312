using System.Collections.Generic;
using System.Threading.Tasks;
using DraveRel.Candidate.Models;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// Keeps the social sign-in accounts of a service (the app name) in secure storage, as one JSON
    /// list under the service's key.
    /// </summary>
    public static class SecureStorageAccountStore
    {
        public static async Task SaveAsync(AuthAccount account, string serviceId)
        {
            var accounts = await FindAccountsForServiceAsync(serviceId);
            accounts.RemoveAll(a => a.Username == account.Username);
            accounts.Add(account);
            await SecureStorage.SetAsync(serviceId, JsonConvert.SerializeObject(accounts));
        }

        public static async Task<List<AuthAccount>> FindAccountsForServiceAsync(string serviceId)
        {
            var json = await SecureStorage.GetAsync(serviceId);
            return string.IsNullOrEmpty(json) ? new List<AuthAccount>() : JsonConvert.DeserializeObject<List<AuthAccount>>(json);
        }

        public static void RemoveAccount(string serviceId)
        {
            SecureStorage.Remove(serviceId);
        }
    }
}
