/*
 * Constructs the page, derived from I9BasePage, and loads its layout from the paired XAML markup.
 */
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9ReviewEditPage : UI.Controls.I9BasePage
    {
        public I9ReviewEditPage()
        {
            // Must run before any other code touches the page's XAML-declared controls, which stay
            // unset until then.
            InitializeComponent();
        }
    }
}
