using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using DraveRel.Validation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section1ReviewEditPage : I9BasePage
    {
    }
}
