using DraveRel.Enums;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.Validation;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.Views.I9
{
	public partial class I9Section2DocumentEntryPage : I9BasePage
	{
	}
}
