/*
 * Popup page that loads its compiled XAML, then binds it to a view model built from this page's
 * Navigation plus the given section 2 data and name parts.
 */
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9Section2PopupPage : PopupPage
    {
        public I9Section2PopupPage(DraveRel.UI.Profile.ViewModel.Interfaces.I9.II9Section2ViewModel section2, string firstName, string lastName, string middleInitial)
        {
            InitializeComponent();
            BindingContext = new I9Section2PopupPageViewModel(Navigation, section2, firstName, lastName, middleInitial);
        }
    }
}
