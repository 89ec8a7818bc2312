// Stands in for Xamarin.Essentials.Interfaces IPreferences and its PreferencesImplementation.
namespace Xamarin.Essentials.Interfaces
{
    /// <summary>Application preferences as an injectable service.</summary>
    public interface IPreferences
    {
        /// <summary>Reads a value, or the default when the key is not set.</summary>
        string Get(string key, string defaultValue);
        /// <summary>Stores a value.</summary>
        void Set(string key, string value);
        /// <summary>Removes a key.</summary>
        void Remove(string key);
    }
}

namespace Xamarin.Essentials.Implementation
{
    /// <summary>IPreferences over the static <see cref="Xamarin.Essentials.Preferences"/>.</summary>
    public class PreferencesImplementation : Xamarin.Essentials.Interfaces.IPreferences
    {
        /// <inheritdoc/>
        public string Get(string key, string defaultValue) => Preferences.Get(key, defaultValue);
        /// <inheritdoc/>
        public void Set(string key, string value) => Preferences.Set(key, value);
        /// <inheritdoc/>
        public void Remove(string key) => Preferences.Remove(key);
    }
}
