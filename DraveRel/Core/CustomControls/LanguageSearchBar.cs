using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// The search bar of the language list; its look is left to the platform renderer.
    /// </summary>
    public class LanguageSearchBar : SearchBar
    {
    }
}
