/*
 * Code-behind for a compiled XAML page that the back button cannot leave.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckOutTimeMismatchPage : ContentPage {
        public CheckOutTimeMismatchPage() {
            InitializeComponent();
        }

        /// <summary>
        /// Returning true marks the press as handled, so Xamarin.Forms skips its default page pop.
        /// </summary>
        protected override bool OnBackButtonPressed() {
            // no back button
            return true;
        }
    }
}
