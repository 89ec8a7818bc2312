/*
 * A dashboard tile that loads its XAML, binds to itself, is flagged to show alone and takes the
 * large size when constructed.
 */
using DraveRel.Utilities;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DisabledCandidateTile : BaseTile
    {
        public DisabledCandidateTile()
        {
            InitializeComponent();

            ShowAlone = true;
            // Binding to the tile itself lets its XAML bind directly to this tile's own
            // properties.
            BindingContext = this;
            SetLargeSizes();
        }

        public override string Identifier => "DisabledCandidateTile";
    }
}
