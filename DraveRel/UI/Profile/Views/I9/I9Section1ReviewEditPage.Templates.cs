/*
 * Builds the review controls for the section 1 employee data and the citizenship attestation. Each
 * method creates a new control and binds its properties to "Section1.<Field>.Value" paths. These
 * paths are resolved against the binding context the control gets from the page, so changes to the
 * edited fields appear in the review. The preparer/translator item is not built here and reuses
 * whatever LoadDataTemplate returns.
 */
using DraveRel.UI.Controls;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.Views.I9
{
    /// <summary>
    /// The review items of the three section 1 containers built by InitializeComponent (.2): the
    /// employee-info and attestation bindings of copies .4 and .6, and the preparer content of
    /// I9Section1ReviewEditPage.cs.
    /// </summary>
    public partial class I9Section1ReviewEditPage
    {
        /// <summary>
        /// Every call creates a fresh control, so nothing is shared between items built from this
        /// method.
        /// </summary>
        private object LoadEmployeeInfoItemTemplate()
        {
            // Thickness(0, 10, 0, 0) adds 10 units of space above the control only. The
            // attestation control below gets no margin.
            var control = new I9EmployeeInfoReviewContentControl() { Margin = new Thickness(0, 10, 0, 0) };
            // Binding paths are plain strings and are not checked at compile time. If a property
            // on the bound context is renamed, the field shows empty instead of causing a build
            // error.
            control.SetBinding(I9EmployeeInfoReviewContentControl.FirstNameProperty, "Section1.FirstName.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.MiddleInitialProperty, "Section1.MiddleInitial.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.LastNameProperty, "Section1.LastName.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.OtherLastNameProperty, "Section1.OtherLastNamesUsed.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.AddressProperty, "Section1.Address.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.ApartmentNumberProperty, "Section1.ApartmentNumber.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.CityProperty, "Section1.CityOrTown.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.StateProperty, "Section1.State.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.ZipCodeProperty, "Section1.ZipCode.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.DateOfBirthProperty, "Section1.DateOfBirth.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.SocialSecurityNumberProperty, "Section1.SocialSecurityNumber.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.EmployeeEmailProperty, "Section1.EmployeeEmail.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.EmployeePhoneNumberProperty, "Section1.EmployeePhoneNumber.Value");
            // The selected security question is bound the same way as the text fields, through its
            // Value.
            control.SetBinding(I9EmployeeInfoReviewContentControl.SecurityQuestionProperty, "Section1.SelectedSecurityQuestion.Value");
            control.SetBinding(I9EmployeeInfoReviewContentControl.SecurityQuestionAnswerProperty, "Section1.SecurityQuestionAnswer.Value");
            return control;
        }

        private object LoadAttestationItemTemplate()
        {
            // These properties cover both the permanent-resident and the alien work-authorization
            // numbers, so the control gets every value the form can hold.
            var control = new I9CitizenshipAttestationReviewContentControl();
            control.SetBinding(I9CitizenshipAttestationReviewContentControl.PermanentResidentAlienRegistrationNumberProperty, "Section1.PermanentResidentAlienRegistrationNumber.Value");
            control.SetBinding(I9CitizenshipAttestationReviewContentControl.PermanentResidentUscisNumberProperty, "Section1.PermanentResidentUscisNumber.Value");
            control.SetBinding(I9CitizenshipAttestationReviewContentControl.AlienWorkExpirationDateProperty, "Section1.AlienWorkExpirationDate.Value");
            // AlienAlienRegistrationNumber is the control's own property name and has to match
            // exactly.
            control.SetBinding(I9CitizenshipAttestationReviewContentControl.AlienAlienRegistrationNumberProperty, "Section1.AlienAlienRegistrationNumber.Value");
            control.SetBinding(I9CitizenshipAttestationReviewContentControl.AlienUscisNumberProperty, "Section1.AlienUscisNumber.Value");
            control.SetBinding(I9CitizenshipAttestationReviewContentControl.AlienI94AdmissionNumberProperty, "Section1.AlienI94AdmissionNumber.Value");
            control.SetBinding(I9CitizenshipAttestationReviewContentControl.AlienForeignPassportNumberProperty, "Section1.AlienForeignPassportNumber.Value");
            control.SetBinding(I9CitizenshipAttestationReviewContentControl.AlienPassportCountryProperty, "Section1.AlienPassportCountry.Value");
            // The chosen attestation is bound last, along with the numbers that depend on it.
            control.SetBinding(I9CitizenshipAttestationReviewContentControl.AttestationProperty, "Section1.CitizenshipAttestation.Value");
            return control;
        }

        /// <summary>
        /// Unlike the two methods above, this sets no bindings here and returns what
        /// LoadDataTemplate produces.
        /// </summary>
        private object LoadPreparerTranslatorItemTemplate() => LoadDataTemplate();
    }
}
