/*
 * Converts Section 1 of the I-9 both ways between the view model and the details object. Convert
 * writes into the candidate, citizenship and preparer objects that the new details already hold,
 * and into the candidate's signature info. ConvertBack instead replaces each missing nested object
 * with a fresh empty one before reading it. A missing date becomes default(DateTime) on the way
 * out, and a default date becomes null on the way back, so an empty date survives a round trip.
 * Security questions travel as text and come back as a position in the view model's question list.
 */
using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModels.I9;

namespace DraveRel.Converter.I9
{
    /// <summary>
    /// Section 1 of the I-9 (employee information, citizenship attestation, preparer) between its
    /// view model and the form details that are cached and sent. The alien and permanent resident
    /// numbers travel in one field each, read by the chosen document type.
    /// </summary>
    public class I9Section1VmToI9VerificationFormDetailsConverter
    {
        /// <summary>
        /// One question converter serves both the candidate's and the preparer's questions.
        /// </summary>
        private readonly I9SecurityQuestionToStringConverter questions = new I9SecurityQuestionToStringConverter();

        public I9VerificationFormDetails Convert(II9Section1ViewModel vm)
        {
            // The preparer flag is true only for Yes; any other choice, including none, is sent as
            // false and read back as No.
            var details = new I9VerificationFormDetails
            {
                candidateId = vm.CandidateId,
                isPreparerNeeded = vm.UsedPreparerOrTranslator.Value == UsedPreparerEnum.Yes,
                EmployeeAttestationESign = vm.CandidateESign,
                PreparerESign = vm.PreparerESign
            };

            var candidate = details.candidateDetails;
            candidate.lastName = vm.LastName.Value;
            candidate.firstName = vm.FirstName.Value;
            candidate.middleName = vm.MiddleInitial.Value;
            candidate.otherName = vm.OtherLastNamesUsed.Value;
            candidate.street = vm.Address.Value;
            candidate.apartment = vm.ApartmentNumber.Value;
            candidate.city = vm.CityOrTown.Value;
            candidate.state = vm.State.Value;
            candidate.zipCode = vm.ZipCode.Value;
            // A missing birth date is sent as DateTime.MinValue, which ConvertBack turns back into
            // null; a real date of that value would also come back as null.
            candidate.dateOfBirth = vm.DateOfBirth.Value ?? default;
            candidate.ssn = vm.SocialSecurityNumber.Value;
            candidate.email = vm.EmployeeEmail.Value;
            candidate.telephonenumber = vm.EmployeePhoneNumber.Value;
            // The candidate's signature info is written into, not created, whereas the preparer's
            // below is replaced with a new one.
            candidate.signatureInfo.question = questions.Convert(vm.SelectedSecurityQuestion.Value);
            candidate.signatureInfo.answer = vm.SecurityQuestionAnswer.Value;

            var citizenship = details.citizenshipAttestationDetails;
            citizenship.citizenshipType = vm.CitizenshipAttestation.Value;
            citizenship.lprResidentType = vm.PermanentResidentDocType.Value;
            // Only UscisNumber reads the USCIS field; every other type, unset or unknown included,
            // sends the alien registration number.
            citizenship.lprAlienNumber = vm.PermanentResidentDocType.Value == PermanentResidentDocTypeEnum.UscisNumber
                ? vm.PermanentResidentUscisNumber.Value
                : vm.PermanentResidentAlienRegistrationNumber.Value;
            citizenship.alienDocType = vm.AlienDocType.Value;
            // The alien number follows the same rule: UscisNumber picks the USCIS field, and any
            // other document type picks the alien registration field.
            citizenship.alienNumber = vm.AlienDocType.Value == AlienDocTypeEnum.UscisNumber
                ? vm.AlienUscisNumber.Value
                : vm.AlienAlienRegistrationNumber.Value;
            citizenship.admissionNumber = vm.AlienI94AdmissionNumber.Value;
            citizenship.passport = vm.AlienForeignPassportNumber.Value;
            citizenship.countryOfIssuance = vm.AlienPassportCountry.Value;
            citizenship.authorizedToWorkUntil = vm.AlienWorkExpirationDate.Value ?? default;

            var preparer = details.preparerDetails;
            // The preparer's fields are filled whether or not a preparer was used; the flag above
            // tells which case applies.
            preparer.signatureInfo = new SignatureInfo
            {
                question = questions.Convert(vm.PreparerSelectedSecurityQuestion.Value),
                answer = vm.PreparerSecurityQuestionAnswer.Value
            };
            preparer.lastName = vm.PreparerLastName.Value;
            preparer.firstName = vm.PreparerFirstName.Value;
            preparer.address = vm.PreparerAddress.Value;
            preparer.city = vm.PreparerCityOrTown.Value;
            preparer.state = vm.PreparerState.Value;
            preparer.zipCode = vm.PreparerZipCode.Value;

            return details;
        }

        public II9Section1ViewModel ConvertBack(I9VerificationFormDetails details)
        {
            var vm = new I9Section1ViewModel { CandidateId = details.candidateId };

            // Missing candidate details give an empty model instead of a null reference.
            var candidate = details.candidateDetails ?? new I9FormCandidateDetails();
            vm.LastName.Value = candidate.lastName;
            vm.FirstName.Value = candidate.firstName;
            vm.MiddleInitial.Value = candidate.middleName;
            vm.OtherLastNamesUsed.Value = candidate.otherName;
            vm.Address.Value = candidate.street;
            vm.ApartmentNumber.Value = candidate.apartment;
            vm.CityOrTown.Value = candidate.city;
            vm.State.Value = candidate.state;
            vm.ZipCode.Value = candidate.zipCode;
            vm.DateOfBirth.Value = candidate.dateOfBirth == default ? (System.DateTime?)null : candidate.dateOfBirth;
            vm.SocialSecurityNumber.Value = candidate.ssn;
            vm.EmployeeEmail.Value = candidate.email;
            vm.EmployeePhoneNumber.Value = candidate.telephonenumber;
            // The stored question text is looked up in the items source; text not found there
            // gives the index that IndexOf reports for a missing item.
            vm.SecurityQuestionSelectedIndex = vm.SecurityQuestionsItemsSource.IndexOf(candidate.signatureInfo?.question);
            vm.SecurityQuestionAnswer.Value = candidate.signatureInfo?.answer;

            var citizenship = details.citizenshipAttestationDetails ?? new CitizenshipAttestationDetails();
            vm.CitizenshipAttestation.Value = citizenship.citizenshipType;
            vm.PermanentResidentDocType.Value = citizenship.lprResidentType;
            // Writes the number back into the field Convert read it from, so a round trip keeps it
            // in the same place.
            if (citizenship.lprResidentType == PermanentResidentDocTypeEnum.UscisNumber)
                vm.PermanentResidentUscisNumber.Value = citizenship.lprAlienNumber;
            else
                vm.PermanentResidentAlienRegistrationNumber.Value = citizenship.lprAlienNumber;
            vm.AlienDocType.Value = citizenship.alienDocType;
            if (citizenship.alienDocType == AlienDocTypeEnum.UscisNumber)
                vm.AlienUscisNumber.Value = citizenship.alienNumber;
            else
                vm.AlienAlienRegistrationNumber.Value = citizenship.alienNumber;
            vm.AlienI94AdmissionNumber.Value = citizenship.admissionNumber;
            vm.AlienForeignPassportNumber.Value = citizenship.passport;
            vm.AlienPassportCountry.Value = citizenship.countryOfIssuance;
            vm.AlienWorkExpirationDate.Value = citizenship.authorizedToWorkUntil == default ? (System.DateTime?)null : citizenship.authorizedToWorkUntil;

            vm.UsedPreparerOrTranslator.Value = details.isPreparerNeeded ? UsedPreparerEnum.Yes : UsedPreparerEnum.No;
            var preparer = details.preparerDetails ?? new PreparerDetails();
            vm.PreparerLastName.Value = preparer.lastName;
            vm.PreparerFirstName.Value = preparer.firstName;
            vm.PreparerAddress.Value = preparer.address;
            vm.PreparerCityOrTown.Value = preparer.city;
            vm.PreparerState.Value = preparer.state;
            vm.PreparerZipCode.Value = preparer.zipCode;
            // The preparer's question is found the same way, in the same question list.
            vm.PreparerSecurityQuestionSelectedIndex = vm.SecurityQuestionsItemsSource.IndexOf(preparer.signatureInfo?.question);
            vm.PreparerSecurityQuestionAnswer.Value = preparer.signatureInfo?.answer;

            return vm;
        }
    }
}
