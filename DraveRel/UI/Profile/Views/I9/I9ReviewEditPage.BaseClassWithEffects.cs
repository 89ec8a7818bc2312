using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamEffects;

namespace DraveRel.UI.Profile.Views.I9
{

	public partial class I9ReviewEditPage : I9BasePage
	{
	}
}
