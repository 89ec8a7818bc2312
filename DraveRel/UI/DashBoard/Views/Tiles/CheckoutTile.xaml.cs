/*
 * A dashboard check-out tile that binds a view model built from the shift it is given, keys itself
 * by that shift's timesheet id and bounces its button once the tile is placed in a parent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckoutTile : BaseCheckInCheckOutTile
    {
        private readonly ViewModels.Tiles.CheckoutTileVM vm;
        private int? _timeSheetId;
        /// <summary>
        /// With a null shift the id is null, so this reads "CheckoutTile - ".
        /// </summary>
        public override string Identifier => $"{nameof(CheckoutTile)} - {_timeSheetId}";

        public CheckoutTile(Models.MyShiftDetails nextCheckoutShift)
        {
            InitializeComponent();

            BindingContext = vm = new ViewModels.Tiles.CheckoutTileVM(nextCheckoutShift, currentPage);

            // The null-conditional keeps a null shift from throwing here.
            _timeSheetId = nextCheckoutShift?.TimesheetId;

            vm.Init();

            SetLargeSizes();
        }
        protected override void OnParentSet()
        {
            base.OnParentSet();
            // CheckoutButton is created by InitializeComponent, so it exists whenever the tile is
            // parented.
            BounceAnimation(CheckoutButton);
        }
    }
}
