using DraveRel.Enums;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using I9Language = DraveRel.Resources.Strings.Language.I9;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9EmployeeInfoPage : I9BasePage
    {
    }
}
