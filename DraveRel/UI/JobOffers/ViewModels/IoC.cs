using DraveRel.Models.Enums;
using DraveRel.Resources;

namespace DraveRel.UI.JobOffers.ViewModels
{
    /// <summary>
    /// The services the driving record pages reach without a constructor argument.
    /// </summary>
    public static class IoC
    {
        public static AppDataDictionaryPageService AppDataDictionaryPageService { get; } = new AppDataDictionaryPageService();
    }

    /// <summary>
    /// Texts of the app looked up by AppDataKeyEnum; the key's name is the resource name.
    /// </summary>
    public class AppDataDictionaryPageService
    {
        public string GetString(AppDataKeyEnum key)
        {
            return CustomResourceManager.Instance.GetString(key.ToString());
        }
    }
}
