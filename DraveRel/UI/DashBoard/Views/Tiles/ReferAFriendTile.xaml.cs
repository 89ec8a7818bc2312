/*
 * Dashboard tile that creates its view model from the page shown in the app's navigation detail,
 * initializes it, then applies large sizes and container padding.
 */
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using DraveRel.UI.DashBoard.ViewModels.Tiles;
using Core.Base;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    public partial class ReferAFriendTile : BaseTile
    {
        private readonly ReferAFriendTileVM vm;
        public override string Identifier => "ReferAFriendTile";
        /// <summary>
        /// Null when mdpage is null, Detail isn't a NavigationPage, or the current page isn't a
        /// BaseView; the view model then receives null.
        /// </summary>
        protected BaseView currentPage => (App.mdpage?.Detail as NavigationPage)?.CurrentPage as BaseView;
        public Thickness MainPadding
        {
            // Stored as a resource keyed "MainPadding".
            get => GetValueFromResource<Thickness>(nameof(MainPadding));
            set => SetValueToResource(nameof(MainPadding), value);
        }
        public ReferAFriendTile()
        {
            InitializeComponent();
            BindingContext = vm = new ReferAFriendTileVM(currentPage);
            vm.Init();
            SetLargeSizes();
            MainPadding = MainContainerPadding;
        }
    }
}
