/*
 * Dashboard tile view that builds its layout from compiled XAML, then calls SetLargeSizes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.UI.DashBoard.ViewModels.Tiles;
using DraveRel.Core;
using Lottie.Forms;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FunFactTile : BaseTile
    {
        #region Identifiers

        /// <summary>
        /// Interpolation has no placeholders, so every tile instance reports the same fixed
        /// identifier.
        /// </summary>
        public override string Identifier => $"FunFactTile";

        #endregion

        public FunFactTile()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so any XAML elements it touches already exist.
            SetLargeSizes();
        }

    }
}
