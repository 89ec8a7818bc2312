/*
 * A dashboard tile for checking in to a shift. It binds a view model built from the given shift
 * and re-raises that view model's dismiss request as its own OnDismiss event.
 */
using System;
using DraveRel.UI.DashBoard.ViewModels.Tiles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraveRel.Models;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
	public partial class CheckInTile : BaseCheckInCheckOutTile, INotifyDismiss
	{
        readonly CheckInTileVM vm;
        private int? _timeSheetId = null;


        public event EventHandler OnDismiss;

        public override string Identifier
        {
            get
            {
                // A null shift leaves the timesheet id empty, giving for example "CheckInTile -
                // (status)".
                return $"{nameof(CheckInTile)} - {_timeSheetId} ({vm?.TimeStatus})";
            }
        }
        public CheckInTile (MyShiftDetails nextCheckInShift)
		{
			InitializeComponent ();
			BindingContext = vm = new CheckInTileVM(nextCheckInShift,currentPage);

            _timeSheetId = nextCheckInShift?.TimesheetId;
            // Subscribed before Init, so a dismiss raised during Init still reaches the tile.
            vm.OnDismissTile += DismissTile;

            vm.Init();
            SetLargeSizes();
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            BounceAnimation(grdCheckIn);
        }


        private void DismissTile(object sender,EventArgs e)
        {
            // The tile, not the view model, becomes the sender.
            OnDismiss?.Invoke(this, e);
        }
    }
}
