using DraveRel.Enums;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9EmployeeInfoPage : I9BasePage
    {
    }
}
