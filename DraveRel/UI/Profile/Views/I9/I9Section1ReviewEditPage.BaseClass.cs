using DraveRel.UI.Controls;
using DraveRel.Enums;
using DraveRel.Validation.Interfaces;
using DraveRel.Extensions;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section1ReviewEditPage : I9BasePage
    {
    }
}
