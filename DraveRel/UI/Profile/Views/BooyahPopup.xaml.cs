/*
 * Displays a view model's referral points as a progress bar in a popup. The view model serves as
 * the binding context and is kept for the progress update each time the popup appears; Close
 * dismisses it.
 */
using DraveRel.Core.CustomControls;
using DraveRel.UI.Profile.ViewModels;
using Rg.Plugins.Popup.Services;

using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views
{
    public partial class BooyahPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        PaySlipViewModel VM;
        public BooyahPopup (PaySlipViewModel vm)
        {
            BindingContext = VM = vm;
            InitializeComponent ();
        }

        protected override void OnAppearing ()
        {
            base.OnAppearing ();
            // Set on every appearance, so reopening the popup shows the current referral points
            // rather than the value at construction.
            progressbar.Progress = Convert.ToInt32 (VM.ReferralPoints);
        }

        async void Close (object sender, EventArgs args)
        {
            // Removes the topmost popup with animation.
            await PopupNavigation.Instance.PopAsync (true);
        }
    }
}
