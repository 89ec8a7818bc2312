/*
 * Looks up localized strings and app-level resource values. Strings come from the US_AppResources
 * set in the current UI culture, falling back to ErrorResources when that gives null or empty.
 * Other values come from the running Xamarin.Forms application's resource dictionary.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using DraveRel.Localization;
using Xamarin.Forms;

namespace DraveRel.Resources
{
    public class CustomResourceManager : ICustomResourceManager
    {
        private readonly ResourceManager _appResources;
        private readonly ResourceManager _errorResources;

        public static ICustomResourceManager Instance
        {
            get => new Lazy<ICustomResourceManager>(() => new CustomResourceManager()).Value;
        }

        private CustomResourceManager()
        {
            var appResourceType = typeof(US_AppResources).GetTypeInfo();
            if (appResourceType != null)
            {
                _appResources = new ResourceManager(appResourceType.FullName, appResourceType.Assembly);
            }

            var errorResourceType = typeof(ErrorResources).GetTypeInfo();
            if (errorResourceType != null)
            {
                _errorResources = new ResourceManager(errorResourceType.FullName, errorResourceType.Assembly);
            }
        }

        public object GetResource(string key)
        {
            object value = null;
            try
            {
                // Exceptions are swallowed, so a missing key or an absent Application.Current
                // yields null.
                Application.Current.Resources.TryGetValue(key, out value);
            }
            catch (Exception) 
            { 
            }
            return value;
        }

        public string GetString(string key)
        {
            var value = _appResources.GetString(key, CultureInfo.CurrentUICulture);

            if (string.IsNullOrEmpty(value))
            {
                value = _errorResources.GetString(key, CultureInfo.CurrentUICulture);
            }

            if (!string.IsNullOrEmpty(value))
            {
                // Turns literal backslash-n sequences in stored text into real line breaks, so
                // "a\nb" shows on two lines.
                value = value.Replace("\\n", Environment.NewLine);
                return value;
            }

            // Reached only when both sets gave null or empty; that value is returned unchanged.
            return value;
        }
    }
}
