/*
 * Extension counterparts of the handler's resource helpers, usable on any visual element directly,
 * with the key defaulting to the calling member's name.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace DraveRel.Core.Extensions
{
    public static class ViewExtensions
    {
        public static void SetValueToResourceEx(this VisualElement view, [CallerMemberName]string resourceKey = null, object value = null)
        {
            // Indexer assignment on an existing key avoids the duplicate-key exception that Add
            // would throw.
            if (view.Resources.ContainsKey(resourceKey))
            {
                view.Resources[resourceKey] = value;
            }
            else
            {
                view.Resources.Add(resourceKey, value);
            }
        }

        public static double GetDoubleValueFromResourceEx(this VisualElement view, [CallerMemberName]string resourceKey = null)
        {
            return GetValueFromResourceEx<double>(view, resourceKey);
        }

        public static T GetValueFromResourceEx<T>(this VisualElement view, [CallerMemberName]string resourceKey = null)
        {
            if (!view.Resources.ContainsKey(resourceKey))
            {
                // A missing key reads as default(T), for example 0 for double. A stored value of
                // another type fails the unboxing cast below.
                return default(T);
            }

            return (T)view.Resources[resourceKey];
        }
    }
}
