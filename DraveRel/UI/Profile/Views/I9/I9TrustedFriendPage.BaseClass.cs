using DraveRel.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9TrustedFriendPage : I9BasePage
    {
    }
}
