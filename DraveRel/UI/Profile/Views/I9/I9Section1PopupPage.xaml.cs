/*
 * Popup page that loads its compiled XAML, then binds itself to a page view model wrapping its own
 * navigation and the given section view model.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class I9Section1PopupPage : PopupPage
    {
        public I9Section1PopupPage (DraveRel.UI.Profile.ViewModel.Interfaces.I9.II9Section1ViewModel section1)
		{
			InitializeComponent();
            this.BindingContext = new DraveRel.UI.Profile.ViewModels.I9.Pages.I9Section1PopupPageViewModel(this.Navigation,section1);
		}
	}
}
