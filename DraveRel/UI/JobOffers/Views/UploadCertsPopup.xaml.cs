/*
 * Shows a certificate-upload popup for a selected job. The navigation, compliance definitions, job
 * and wait-list collection are passed to a view model that becomes the page's binding context.
 * Callers use the static ShowDialog, which builds the page and then pushes it onto the popup
 * stack.
 */
using DraveRel.Core;
using DraveRel.UI.JobOffers.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadCertsPopup : PopupPage
    {
        /// <summary>
        /// The returned task finishes when OpenPopup's push attempt returns, whether or not that
        /// push succeeded.
        /// </summary>
        public static async Task ShowDialog(INavigation navigation, List<DraveRel.Candidate.Models.ComplianceModel> allComplianceDefinitions, JobCardModel selectedJobModel, ObservableCollection<JobCardListModel> waitListCardsList)
        {
            UploadCertsPopup popup = new UploadCertsPopup(navigation, allComplianceDefinitions, selectedJobModel, waitListCardsList);

            await popup.OpenPopup();
        }

        public UploadCertsPopup(INavigation navigation, List<DraveRel.Candidate.Models.ComplianceModel> allComplianceDefinitions, JobCardModel selectedJobModel, ObservableCollection<JobCardListModel> waitListCardsList)
        {
            InitializeComponent();          
            // The view model receives all four arguments, and the page keeps no other reference to
            // them.
            this.BindingContext = new UploadCertsPopupViewModel(navigation, allComplianceDefinitions, selectedJobModel, waitListCardsList);
        }

        private async Task OpenPopup()
        {
            try
            {
                // The push uses the page's own Navigation property, not the navigation argument
                // handed to the view model.
                await Navigation.PushPopupAsync(this);
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so ShowDialog completes normally even
                // if the popup never opens.
                Logger.Log("OpenPopup Certificates", e);
            }
        }
    }
}
