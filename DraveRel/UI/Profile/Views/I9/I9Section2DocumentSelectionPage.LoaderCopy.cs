/*
 * Loads this page's XAML markup at runtime and then looks up three named elements from it, storing
 * them in the page's fields so the rest of the partial class can use the toolbar and toggle
 * controls.
 */
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Utilities;
using AngleSharp.Dom;
using DraveRel.Enums;
using DraveRel.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section2DocumentSelectionPage : I9BasePage
    {
        private void __InitComponentRuntime()
        {
            // This load has to come first, because the lookups below can only find named elements
            // once the markup has been loaded into the page.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(I9Section2DocumentSelectionPage));
            ThisPage = this.FindByName<I9BasePage>("ThisPage");
            NavigationBarControl = this.FindByName<I9ToolbarControl>("NavigationBarControl");
            TwoButtonToggleControl = this.FindByName<TwoButtonToggle>("TwoButtonToggleControl");
        }
    }
}
