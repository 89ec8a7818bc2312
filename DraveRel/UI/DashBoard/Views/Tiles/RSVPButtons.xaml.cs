/*
 * Code-behind for a Grid whose content is declared in compiled XAML and which adds no behavior.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RSVPButtons : Grid
    {
        public RSVPButtons()
        {
            // Builds the XAML-declared children, so none exist until this call returns.
            InitializeComponent();
        }
    }
}
