using DraveRel.Interfaces;
using DraveRel.UI.Controls;
using DraveRel.Enums;
using DraveRel.Sanitizers;
using DraveRel.Validation.Interfaces;
using DraveRel.Extensions;
using DraveRel.UI.Expanders.StaticClasses;
using DraveRel.UI.Interfaces;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.UI.Popups;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section1ReviewEditPage : I9BasePage
    {
    }
}
