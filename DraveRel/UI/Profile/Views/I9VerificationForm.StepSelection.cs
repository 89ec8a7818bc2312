/*
 * Switches the I9 verification form between its workflow steps and opens the home-address editor.
 * SetUpSelectedStep first asks the view model whether the current step can be left. On unset,
 * forward or edit flow it restyles the step markers, hides the section grids and passes the
 * requested step to GetSelectedPage. On backward flow it either shows the candidate-details error
 * or hands off to HandleI9WorkFlowDirections. The busy indicator covers the whole switch and is
 * cleared in finally, even after a logged exception.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DraveRel.Utilities;
using Utilities;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using XamForms.Controls;
using DraveRel.Core;
using Rg.Plugins.Popup.Services;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;
using Xamarin.Essentials;
using Core.Base;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.UI.JobOffers.ViewModels;
using BasicDropDownPopUpPage = DraveRel.UI.Common.PopUpViews.BasicDropDownPopUp.BasicDropDownPopUpPage;

namespace DraveRel.UI.Profile.Views
{
    public partial class I9VerificationForm : BaseView
    {
        async Task SetUpSelectedStep(int stepCount, bool fromNavBar)
        {
            try
            {
                _vm.ShowUSPassportUploadError = false;
                string i9PageNotValidErrorMessage = string.Empty;
                EnableDisableIndicator(true);
                // The error message comes back by ref, and the boolean result is only checked in
                // the backward branch.
                bool result = _vm.CheckNextButtonClick(stepCount, fromNavBar, ref i9PageNotValidErrorMessage);
                if (_vm.FlowDirection == I9FlowDirection.None || _vm.FlowDirection == I9FlowDirection.Forward || _vm.IsEdit)
                {
                    // The step's StepCount is later cast to I9WorkFlows, so one number identifies
                    // both the marker and the workflow.
                    FormI9WorkFlowStep i9NextPage = _vm.StepSources.FirstOrDefault(x => x.StepCount == stepCount);
                    // The old highlight is reset first so that only one step carries the selected
                    // styling. On first load nothing is selected and this is skipped.
                    FormI9WorkFlowStep selectedPageRemove = _vm.StepSources.FirstOrDefault(x => x.IsStepSelected == true);
                    if (selectedPageRemove != null)
                    {
                        selectedPageRemove.StepBackgroundColor = Colors.I9PageStatusBackgroundColor;
                        selectedPageRemove.StepCountColor = Colors.WhiteColor;
                        selectedPageRemove.IsStepSelected = false;
                    }

                    // All sections are hidden so none from the old step stays visible once
                    // GetSelectedPage shows the new one.
                    i9EmployeeInformationGrid.IsVisible = false;
                    i9EmployeeAttestation.IsVisible = false;
                    i9EmployeePrepaper.IsVisible = false;
                    i9EmployeeDocument.IsVisible = false;
                    cand_i9verificationForm_agentDetails_MainGrid.IsVisible = false;

                    i9NextPage.StepBackgroundColor = Colors.WhiteColor;
                    i9NextPage.StepCountColor = Colors.LoginGreen;
                    _vm.PreviousPageIndex = i9NextPage.StepCount;
                    i9NextPage.IsStepSelected = true;
                    // In edit mode the button reads Done instead of Next.
                    can_i9Verification_form_next_btn.Text = _vm.IsEdit ? Localize.GetString("res_cand_jobmatches_partialShiftSelection_Done_txt") : Localize.GetString("res_can_pincanlocation_next");
                    _vm.CurrentworkFlow = (I9WorkFlows)i9NextPage.StepCount;
                    GetSelectedPage(i9NextPage);
                    _vm.EnableSaveButton(_vm.CurrentworkFlow);
                }
                else if (_vm.FlowDirection == I9FlowDirection.Backward)
                {
                    // A candidate-details error blocks the move only when a form id is set.
                    // Otherwise the move goes ahead only if validation passed.
                    if (_vm.I9VerificationFormSelectedId > 0 && _vm.I9VerificationCandidateDetailsErrorMessage.Length>0)
                    {
                        await DisplayAlert(string.Empty, _vm.I9VerificationCandidateDetailsErrorMessage, Localize.GetString("res_cand_ok"));
                    }
                    else if (result)
                    {
                        await HandleI9WorkFlowDirections(fromNavBar);

                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Log("SetUpSelectedStep", ex);
            }
            finally
            {
                EnableDisableIndicator(false);
            }
        }
        async void HomeAddress_Tapped(object sender, EventArgs e)
        {
            // This marks address data as the item being edited.
            editItemText = "AddressData";
            var homePage = new HomeAddress(false,HomeAddressPageRequests.AddessFromI9VerificationForm);
            // On iOS, dismissing the modal re-runs OnAppearing to refresh the form. Other
            // platforms attach no handler.
            if (Device.RuntimePlatform == Device.iOS)
            {
                homePage.OnDismiss += (s, args) =>
                {
                    OnAppearing();
                };
            }
            await Navigation.PushModalAsync(homePage);
        }
        async Task<UriImageSource> GetImageAsync(Uri uri)
        {
            // The image source is built on a thread-pool task. Caching is enabled so that repeated
            // requests for the same URI can reuse the download.
            return await Task.Factory.StartNew(() => new UriImageSource
            {
                Uri = uri,
                CachingEnabled = true
            });
        }
    }
}
