/*
 * Handles radio-button changes on the I-9 citizenship attestation page by copying the selected
 * option index from the bound view model into the matching Section1 field as an enum. Each handler
 * reads the binding context again on every event and writes nothing if no view model is obtained.
 */
using System;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.Validation.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9CitizenshipAttestationPage : DraveRel.UI.Controls.I9BasePage
    {
        void CitizenshipAttestationOptionCheckedChanged(System.Object sender, Xamarin.Forms.CheckedChangedEventArgs e)
        {
            var viewModel = this.BindingContext.As<DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages.II9CitizenshipAttestationPageViewModel>();
            // The cast maps the index directly to the enum's numeric value, so index 2 becomes the
            // member whose value is 2; radio order must match the enum order.
            if (viewModel != null)
                viewModel.Section1.CitizenshipAttestation.Value = (DraveRel.Enums.CitizenshipAttestationTypeEnum)viewModel.SelectedCitizenshipOptionIndex;
        }

        void PermanentResidentDocTypeCheckedChanged(System.Object sender, Xamarin.Forms.CheckedChangedEventArgs e)
        {
            var viewModel = this.BindingContext.As<DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages.II9CitizenshipAttestationPageViewModel>();
            // Like the citizenship handler, the radio order must match the enum order.
            if (viewModel != null)
                viewModel.Section1.PermanentResidentDocType.Value = (DraveRel.Enums.PermanentResidentDocTypeEnum)viewModel.SelectedPermanentResidentDocOptionIndex;
        }
    }
}
