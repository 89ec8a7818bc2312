using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraveRel.UI.Profile.Views;

namespace DraveRel.UI.Profile.Views.SocialSignin
{
    public partial class SocialSignInView : ContentView
    {
    }
}
