/*
 * Gives the citizenship attestation page null-tolerant read and write access to its view model:
 * its commands, each Section1 field wrapper's Value, and the attestation field's ErrorMessage and
 * IsValid. Each getter walks viewModel, Section1 and the field with null-conditional access, so a
 * missing link yields null, or for value types the enum's zero value or false, instead of an
 * exception. Each setter checks the same chain and does nothing when any link is null, so a write
 * made before the view model or Section1 exists is dropped, not kept for later. Nothing is cached
 * here; every call reads the view model passed in.
 */
using System;
using System.Windows.Input;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9CitizenshipAttestationPage : I9BasePage
    {
        #region ViewModel

        /// <summary>
        /// Commands come straight off the view model, so a null view model yields a null command
        /// rather than an exception.
        /// </summary>
        private ICommand GetBackButtonCommand(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.BackButtonCommand;

        private ICommand GetExitCommand(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.ExitCommand;

        private ICommand GetShowHelpFlyoutCommand(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.ShowHelpFlyoutCommand;

        private string GetAlienRegistrationNumber(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.Section1?.AlienAlienRegistrationNumber?.Value;

        /// <summary>
        /// Guards the whole chain down to the field wrapper; if Section1 or
        /// AlienAlienRegistrationNumber is null the value is discarded with no signal to the
        /// caller.
        /// </summary>
        private void SetAlienRegistrationNumber(II9CitizenshipAttestationPageViewModel viewModel, string value) { if (viewModel?.Section1?.AlienAlienRegistrationNumber != null) viewModel.Section1.AlienAlienRegistrationNumber.Value = value; }

        private string GetAlienForeignPassportNumber(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.Section1?.AlienForeignPassportNumber?.Value;

        private void SetAlienForeignPassportNumber(II9CitizenshipAttestationPageViewModel viewModel, string value) { if (viewModel?.Section1?.AlienForeignPassportNumber != null) viewModel.Section1.AlienForeignPassportNumber.Value = value; }

        private string GetAlienI94AdmissionNumber(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.Section1?.AlienI94AdmissionNumber?.Value;

        private void SetAlienI94AdmissionNumber(II9CitizenshipAttestationPageViewModel viewModel, string value) { if (viewModel?.Section1?.AlienI94AdmissionNumber != null) viewModel.Section1.AlienI94AdmissionNumber.Value = value; }

        private string GetAlienPassportCountry(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.Section1?.AlienPassportCountry?.Value;

        private void SetAlienPassportCountry(II9CitizenshipAttestationPageViewModel viewModel, string value) { if (viewModel?.Section1?.AlienPassportCountry != null) viewModel.Section1.AlienPassportCountry.Value = value; }

        private string GetAlienUscisNumber(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.Section1?.AlienUscisNumber?.Value;

        private void SetAlienUscisNumber(II9CitizenshipAttestationPageViewModel viewModel, string value) { if (viewModel?.Section1?.AlienUscisNumber != null) viewModel.Section1.AlienUscisNumber.Value = value; }

        /// <summary>
        /// A null result is ambiguous: it comes both from a missing view model, Section1 or field,
        /// and from a field whose Value is itself null.
        /// </summary>
        private DateTime? GetAlienWorkExpirationDate(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.Section1?.AlienWorkExpirationDate?.Value;

        private void SetAlienWorkExpirationDate(II9CitizenshipAttestationPageViewModel viewModel, DateTime? value) { if (viewModel?.Section1?.AlienWorkExpirationDate != null) viewModel.Section1.AlienWorkExpirationDate.Value = value; }

        /// <summary>
        /// The ?? turns a broken chain into default(Enums.CitizenshipEnum), the enum's value 0, so
        /// callers can't tell a missing view model from a stored value of 0.
        /// </summary>
        private Enums.CitizenshipEnum GetCitizenshipAttestation(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.Section1?.CitizenshipAttestation?.Value ?? default(Enums.CitizenshipEnum);

        private void SetCitizenshipAttestation(II9CitizenshipAttestationPageViewModel viewModel, Enums.CitizenshipEnum value) { if (viewModel?.Section1?.CitizenshipAttestation != null) viewModel.Section1.CitizenshipAttestation.Value = value; }

        /// <summary>
        /// Returns the view model's ShowExpandedFormCommand; the accessor name and the property
        /// name differ, so search for both when renaming either.
        /// </summary>
        private ICommand GetShowExtendedFormCommand(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.ShowExpandedFormCommand;

        private Enums.I9CitizenshipAttestationFieldsEnum GetCurrentlyFocusedField(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.CurrentlyFocusedField ?? default(Enums.I9CitizenshipAttestationFieldsEnum);

        /// <summary>
        /// Only the view model itself is checked, because CurrentlyFocusedField sits directly on it
        /// rather than under Section1.
        /// </summary>
        private void SetCurrentlyFocusedField(II9CitizenshipAttestationPageViewModel viewModel, Enums.I9CitizenshipAttestationFieldsEnum value) { if (viewModel != null) viewModel.CurrentlyFocusedField = value; }

        private string GetPermanentResidentAlienRegistrationNumber(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.Section1?.PermanentResidentAlienRegistrationNumber?.Value;

        private void SetPermanentResidentAlienRegistrationNumber(II9CitizenshipAttestationPageViewModel viewModel, string value) { if (viewModel?.Section1?.PermanentResidentAlienRegistrationNumber != null) viewModel.Section1.PermanentResidentAlienRegistrationNumber.Value = value; }

        private string GetPermanentResidentUscisNumber(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.Section1?.PermanentResidentUscisNumber?.Value;

        private void SetPermanentResidentUscisNumber(II9CitizenshipAttestationPageViewModel viewModel, string value) { if (viewModel?.Section1?.PermanentResidentUscisNumber != null) viewModel.Section1.PermanentResidentUscisNumber.Value = value; }

        /// <summary>
        /// ErrorMessage and IsValid belong to the same CitizenshipAttestation wrapper whose Value
        /// is read above, so all three become unavailable together when that wrapper is null.
        /// </summary>
        private string GetCitizenshipAttestationErrorMessage(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.Section1?.CitizenshipAttestation?.ErrorMessage;

        private void SetCitizenshipAttestationErrorMessage(II9CitizenshipAttestationPageViewModel viewModel, string value) { if (viewModel?.Section1?.CitizenshipAttestation != null) viewModel.Section1.CitizenshipAttestation.ErrorMessage = value; }

        /// <summary>
        /// Falls back to false, so with Section1 null the attestation reads as invalid rather than
        /// throwing.
        /// </summary>
        private bool GetCitizenshipAttestationIsValid(II9CitizenshipAttestationPageViewModel viewModel) => viewModel?.Section1?.CitizenshipAttestation?.IsValid ?? false;

        private void SetCitizenshipAttestationIsValid(II9CitizenshipAttestationPageViewModel viewModel, bool value) { if (viewModel?.Section1?.CitizenshipAttestation != null) viewModel.Section1.CitizenshipAttestation.IsValid = value; }
        #endregion
    }
}
