/*
 * Shows a modal certificate popup and hands a list of certificate tags back to whoever opened it.
 * ShowDialog builds the page and OpenPopup pushes it, then awaits a task that, in this file, only
 * the close handler completes, so the caller waits until Close is tapped. Background taps and the
 * back button do not dismiss it.
 */
using DraveRel.Core;
using DraveRel.Core.Extensions;
using DraveRel.ServiceModels;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.Utilities;
using Microsoft.AppCenter.Crashes;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadCertsPropup : PopupPage
    {
        private UploadCertsPopupVM ViewModel;

        /// <summary>
        /// Created in OpenPopup and completed and cleared in Close_Clicked, so OpenPopup must run
        /// before Close is tapped.
        /// </summary>
        TaskCompletionSource<IEnumerable<CandidateJobOffersResponse.Tags>> _TaskCompletion;

        #region SCREEN RESPONSIVE

        readonly UIResponsiveHandlerWithDefaults _responsiveHandler;

        #endregion

        public UploadCertsPropup(IEnumerable<CandidateJobOffersResponse.Tags> certs)
        {
            // Each screen-size category sets its own BigFont: 21 for Large, 20 for Medium and 18
            // for Small.
            _responsiveHandler = new UIResponsiveHandlerWithDefaults(this);
            _responsiveHandler.On<Core.Extensions.Large>(() =>
            {
                _responsiveHandler.BigFont = 21;
            });
            _responsiveHandler.On<Core.Extensions.Medium>(() =>
            {
                _responsiveHandler.BigFont = 20;
            });
            _responsiveHandler.On<Core.Extensions.Small>(() =>
            {
                _responsiveHandler.BigFont = 18;
            });

            // The view model is set before InitializeComponent so the XAML bindings resolve
            // against it when the page loads.
            BindingContext = ViewModel = new UploadCertsPopupVM(certs);
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// Returning false keeps the popup open when the area around it is tapped.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }

        /// <summary>
        /// Returning true marks the back press as handled, so it does not pop the popup.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        private async void Close_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Hands the view model's Certs to the awaiting caller, then drops the source
                // before the popup is removed.
                _TaskCompletion.TrySetResult(ViewModel.Certs);
                _TaskCompletion = null;
                await Navigation.PopPopupAsync(true);
            }
            catch (Exception ex)
            {
                Logger.Log("Close_Clicked", ex);
            }
        }

		public static async Task<IEnumerable<CandidateJobOffersResponse.Tags>> ShowDialog(IEnumerable<CandidateJobOffersResponse.Tags> certs)
		{
            var dialog = new UploadCertsPropup(certs);
            return await dialog.OpenPopup();
		}

        private async Task<IEnumerable<CandidateJobOffersResponse.Tags>> OpenPopup()
        {
            _TaskCompletion = new TaskCompletionSource<IEnumerable<CandidateJobOffersResponse.Tags>>();
            try
            {
                await Navigation.PushPopupAsync(this, true);
            }
            catch (Exception ex)
            {
                Logger.Log($"OpenPopup Certificates", ex);
            }

            // Waits until Close_Clicked sets the result.
            return await _TaskCompletion.Task;
        }

        private async void SpanNowTapped(object sender, EventArgs e)
        {
            await Browser.OpenAsync("https://workers.example/worker-certs/");
        }
    }
}
