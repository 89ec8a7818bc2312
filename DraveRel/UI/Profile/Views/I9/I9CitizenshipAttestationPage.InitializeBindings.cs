/*
 * Binds the page's bindable properties to paths on its binding context, with each path built from
 * member names of II9CitizenshipAttestationPageViewModel. The targets are the candidate
 * e-signature, three alien-document fields and the next-page command. Each document field gets
 * four bindings: its value, error message and validity come from a field object under Section1,
 * and its visibility comes from a flag on the view model itself. Because the paths are built with
 * nameof, renaming or removing a named member in the interface causes a compile error instead of
 * leaving a stale path string.
 */
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9CitizenshipAttestationPage : Controls.I9BasePage
    {
        /// <summary>
        /// SetBinding paths resolve against the page's BindingContext, so these bindings can be
        /// registered before a view model is assigned.
        /// </summary>
        partial void Initialize()
        {
            // nameof returns only the last identifier, so nameof(...Section1.CandidateESign)
            // yields "CandidateESign". Each segment is therefore named separately and joined with
            // dots, giving "Section1.CandidateESign".
            SetBinding(CandidateESignatureProperty, nameof(II9CitizenshipAttestationPageViewModel.Section1) + "." + nameof(II9CitizenshipAttestationPageViewModel.Section1.CandidateESign));
            
            // The value path here is three levels deep, "Section1.AlienI94AdmissionNumber.Value",
            // while the visibility flag on the next line sits at the top level of the view model.
            SetBinding(AlienI94AdmissionNumberTextProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.Section1) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienI94AdmissionNumber) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienI94AdmissionNumber.Value) }");
            SetBinding(AlienI94AdmissionNumberEntryIsVisibleProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.IsAlienI94AdmissionNumberEntryVisible) }");
            // ErrorMessage and IsValid are read from the same AlienI94AdmissionNumber object as
            // Value, not from separate view model properties.
            SetBinding(AlienI94AdmissionNumberErrorMessageProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.Section1) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienI94AdmissionNumber) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienI94AdmissionNumber.ErrorMessage) }");
            SetBinding(AlienI94AdmissionNumberIsValidProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.Section1) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienI94AdmissionNumber) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienI94AdmissionNumber.IsValid) }");
            
            SetBinding(AlienForeignPassportNumberProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.Section1) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienForeignPassportNumber) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienForeignPassportNumber.Value) }");
            SetBinding(AlienForeignPassportNumberEntryIsVisibleProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.IsAlienForeignPassportNumberEntryVisible) }");
            SetBinding(AlienForeignPassportNumberErrorMessageProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.Section1) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienForeignPassportNumber) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienForeignPassportNumber.ErrorMessage) }");
            SetBinding(AlienForeignPassportNumberIsValidProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.Section1) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienForeignPassportNumber) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienForeignPassportNumber.IsValid) }");
            
            SetBinding(AlienPassportCountryProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.Section1) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienPassportCountry) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienPassportCountry.Value) }");
            // The property named AlienPassportCountryEntryIsVisible is bound to a picker flag,
            // IsAlienPassportCountryPickerVisible, not an entry flag like the other two fields.
            SetBinding(AlienPassportCountryEntryIsVisibleProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.IsAlienPassportCountryPickerVisible) }");
            SetBinding(AlienPassportCountryErrorMessageProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.Section1) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienPassportCountry) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienPassportCountry.ErrorMessage) }");
            SetBinding(AlienPassportCountryIsValidProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.Section1) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienPassportCountry) }.{ nameof(II9CitizenshipAttestationPageViewModel.Section1.AlienPassportCountry.IsValid) }");
            
            // The command is bound at the top level of the context, outside Section1, so this
            // interpolated string produces just "NextPageCommand".
            SetBinding(NextPageCommandProperty, $"{ nameof(II9CitizenshipAttestationPageViewModel.NextPageCommand) }");         
        }
    }
}
