/*
 * Builds a page from its compiled XAML layout and hides the navigation bar.
 */
using DraveRel.UI.Profile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9 {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9TutorialStep2 : BaseI9Tutorial {
        public I9TutorialStep2() {
            InitializeComponent();
            // This only takes effect once a NavigationPage hosts this page.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
