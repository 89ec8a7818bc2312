/*
 * Attaches the view built by InitializeComponent to a ShiftPrepTileVM for the given shift and
 * recomputes the shift's figures on each Init, such as the hours left before it starts. The
 * more-info handler opens that shift.
 */
using System;
using Core.Base;
using DraveRel.Models;
using DraveRel.UI.DashBoard.ViewModels.Tiles;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    /// <summary>
    /// The shift-prep tile's behaviour; its view is built in ShiftPrepTile.cs.
    /// </summary>
    public partial class ShiftPrepTile : IInitable
    {
        readonly ShiftPrepTileVM vm;

        public override string Identifier => $"{nameof(ShiftPrepTile)} - {vm?.CurrentShift?.TimesheetId}";

        BaseView currentPage => (App.mdpage?.Detail as NavigationPage)?.CurrentPage as BaseView;

        public ShiftPrepTile(MyShiftDetails currentShift)
        {
            InitializeComponent();
            BindingContext = vm = new ShiftPrepTileVM(currentShift);
            SetLargeSizes();
        }

        public System.Threading.Tasks.Task Init()
        {
            // The view model already computed these figures once in its constructor; this call
            // brings them up to date at each refresh.
            vm.Refresh();
            return System.Threading.Tasks.Task.CompletedTask;
        }

        async void MoreInfoClicked(object sender, EventArgs e)
        {
            await CheckInTileVM.OpenShift(vm.CurrentShift, currentPage);
        }
    }
}
