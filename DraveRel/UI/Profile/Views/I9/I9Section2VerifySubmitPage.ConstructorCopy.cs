/*
 * Builds the page from its XAML, then hands its container and error list to AddDirectional.
 */
using System.ComponentModel;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section2VerifySubmitPage : I9BasePage
    {
        public I9Section2VerifySubmitPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which assigns the XAML-named Container and
            // ErrorListView; before that call they are null.
            AddDirectional(Container);
            AddDirectional(ErrorListView);
        }
    }
}
