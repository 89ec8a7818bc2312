using DraveRel.Resources;

namespace DraveRel.UI.Resources
{
    /// <summary>
    /// Looks a text up by its resource name in the app's string tables.
    /// </summary>
    public static class ResourceLoader
    {
        public static string GetString(string key)
        {
            return CustomResourceManager.Instance.GetString(key);
        }
    }
}
