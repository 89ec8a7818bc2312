/*
 * Reads a key from the first merged dictionary whose Source URI contains the given text, returning
 * null if no such dictionary exists.
 */
using System.Linq;
using Xamarin.Forms;

namespace DraveRel.Extensions
{
    public static class ResourceDictionaryExtensions
    {
        public static object GetValueFromMergedDictonary(this ResourceDictionary pairs, string dictonary, string key)
        {
            var resDict = pairs.MergedDictionaries.FirstOrDefault(x => x.Source?.ToString().Contains(dictonary) == true);
            if (resDict == null) return null;
            return resDict[key];
        }
    }
}
