/*
 * Looks up theme colors and platform-specific font values by resource name through an extension on
 * the current application's resource dictionary, passing one of two fixed keys to select which
 * merged set is searched.
 */
using System;
using DraveRel.Extensions;
using Xamarin.Forms;

namespace DraveRel.UI.Theming
{
    public class ResourceManager : IResourceManager
    {
        private const string Colors = "LightTheme";
        private const string Fonts = "Fonts";
        
        public static IResourceManager Instance => new Lazy<IResourceManager>(() => new ResourceManager()).Value;
        
        public Color GetColor(string resourceName) =>
            (Color)Application.Current?.Resources.GetValueFromMergedDictonary(Colors, resourceName);

        public OnPlatform<string> GetFont(string resourceName) =>
            Application.Current?.Resources.GetValueFromMergedDictonary(Fonts, resourceName) as OnPlatform<string>;
    }
}
