/*
 * Declares async storage of string values by account name and key, deletion per account, account
 * lookup by user name, and generation of unique, session and registration-tracking identifiers.
 */
using System.Threading.Tasks;


namespace DraveRel.Core.DependencyServices
{
    public interface ISaveAccount
    {
        Task CreateandSaveUniqueID();
        string nextSessionId();
        Task<string> GetValueFromAccountAndKeyAsync(string accountName, string key);
        Task SetValueForKeyAndAccountAsync(string value, string accountName, string key);
        Task DeleteKeyAsync(string accountName);
        Task<object> GetAccountAsync(string userName);
        Task SetRegistrationTrackingID();
    }
}
