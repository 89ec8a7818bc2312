/*
 * Shows a shift-cancellation popup whose Open call returns a task that completes once. It becomes
 * true when the view model reports the cancellation done, and false when the user taps the
 * background or a caller uses CloseAndDismiss.
 */
using DraveRel.Models;
using DraveRel.UI.DashBoard.ViewModels.Tiles;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Threading.Tasks;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    public partial class CancellationPopup : PopupPage
    {
        CancellationPopupVM vm;
        /// <summary>
        /// Created in the constructor and set to null by Dismiss, so only the first outcome reaches
        /// the caller.
        /// </summary>
        TaskCompletionSource<bool> _cancellationComplete;

        public CancellationPopup(MyShiftDetails shiftDetails)
        {
            InitializeComponent();

            BindingContext = vm = new CancellationPopupVM(shiftDetails);
            vm.OnCancellationComplete += OnCancellationComplete;

            _cancellationComplete = new TaskCompletionSource<bool>();
        }

        public Task<bool> Open()
        {
            // The push is not awaited; callers await the outcome task instead.
            Navigation.PushPopupAsync(this);

            return _cancellationComplete.Task;
        }

        public async Task CloseAndDismiss()
        {
            Dismiss();
            await Close();
        }

        async Task Close()
        {
            await Navigation.PopPopupAsync();
        }

        void Dismiss(bool isCancelled = false)
        {
            // Completes the task returned by Open, then drops it, so later calls do nothing;
            // false means the shift was not cancelled.
            _cancellationComplete?.SetResult(isCancelled);
            _cancellationComplete = null;
        }

        async void OnCancellationComplete(object sender, EventArgs e)
        {
            // Reports true to the Open caller before the page is popped.
            Dismiss(true);
            await Close();
        }

        protected override bool OnBackgroundClicked()
        {
            // A background tap counts as not cancelled.
            Dismiss();

            return base.OnBackgroundClicked();
        }
    }
}
