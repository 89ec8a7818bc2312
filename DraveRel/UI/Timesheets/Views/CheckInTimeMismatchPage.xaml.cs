/*
 * Code-behind for a XAML-compiled Xamarin.Forms page that builds its layout when constructed and
 * ignores the hardware back button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraveRel.Enums;
using DraveRel.UI.Timesheets.ViewModels;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckInTimeMismatchPage : ContentPage
	{
		public CheckInTimeMismatchPage ()
		{
			InitializeComponent ();
		}

        /// <summary>
        /// Returning true marks the press as handled, so navigation does not pop this page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // disable default back button function
            return true;
        }
    }
}
