/*
 * Shows a clock-in confirmation page bound to a new view model, and keeps the back button from
 * leaving it.
 */
using Core.Base;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ClockInSuccessPage : BaseView
	{
		public ClockInSuccessPage()
		{
			InitializeComponent();

			BindingContext = new ClockInSuccessPageViewModel();
		}

		protected override bool OnBackButtonPressed()
		{
			// Returning true marks the back press as handled, so the page stays open.
			return true;
		}
	}
}
