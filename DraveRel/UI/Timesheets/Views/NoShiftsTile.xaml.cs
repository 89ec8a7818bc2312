/*
 * Code-behind for a compiled XAML view whose click handler asks App to switch to the job offers
 * card, logging any exception so it does not escape the handler.
 */
using System;
using DraveRel.Core;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoShiftsTile : ContentView
    {
        public NoShiftsTile()
        {
            InitializeComponent();
        }

        public void EmptyShiftGridClicked(object sender, EventArgs args)
        {
            try
            {
                App.SetJobOffersCard();
            }
            catch(Exception e)
            {
                // The log tag names MyShiftsPage rather than this class, so search logs for that
                // text.
                Logger.Log("MyShiftsPage EmptyShiftGridTapped", e);
            }
        }
    }
}
