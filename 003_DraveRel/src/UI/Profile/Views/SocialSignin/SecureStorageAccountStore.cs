using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Candidate.Models;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// Keeps the signed-in social accounts of a service in secure storage, as a JSON list under the
    /// service id. Saving an account replaces the one with the same user name.
    /// </summary>
    public static class SecureStorageAccountStore
    {
        public static async Task<List<AuthAccount>> FindAccountsForServiceAsync(string serviceId)
        {
            var json = await SecureStorage.GetAsync(serviceId);
            return string.IsNullOrEmpty(json) ? new List<AuthAccount>() : JsonConvert.DeserializeObject<List<AuthAccount>>(json);
        }

        public static async Task SaveAsync(AuthAccount account, string serviceId)
        {
            var accounts = (await FindAccountsForServiceAsync(serviceId)).Where(a => a.Username != account.Username).ToList();
            accounts.Add(account);
            await SecureStorage.SetAsync(serviceId, JsonConvert.SerializeObject(accounts));
        }

        public static void RemoveAccount(string serviceId)
        {
            SecureStorage.Remove(serviceId);
        }
    }
}
