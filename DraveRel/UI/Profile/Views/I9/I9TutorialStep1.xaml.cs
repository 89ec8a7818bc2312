/*
 * First tutorial step page: loads its compiled XAML layout, then hides the navigation bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9TutorialStep1 : BaseI9Tutorial
    {
        public I9TutorialStep1()
        {
            InitializeComponent();
            // Takes effect only when this page is hosted inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
