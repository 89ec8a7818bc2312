namespace DraveRel.UI.Profile.Views.I9
{
    using DraveRel.UI.Controls;
    using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class I9ReviewEditPage : I9BasePage
    {

    }
}
