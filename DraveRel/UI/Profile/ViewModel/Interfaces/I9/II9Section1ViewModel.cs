using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.Validation.Interfaces;
using System;
using System.Collections.Generic;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9
{
	/// <summary>
	/// This view model contains all of the information for the I9 Section1.
	/// </summary>
	public interface II9Section1ViewModel : ICloneable<II9Section1ViewModel>
	{
		/// <summary>
		/// This is the list of questions for the security question selction.
		/// </summary>
		IList<string> SecurityQuestionsItemsSource { get; }

		/// <summary>
		/// This is the index of the selected security question for the candidate.
		/// </summary>
		int SecurityQuestionSelectedIndex { get; set; }

		/// <summary>
		/// This is the selected security answer for the security question for the candidate.
		/// </summary>
		IValidatableObject<string> SecurityQuestionAnswer { get; set; }

		/// <summary>
		/// This is the selected security question for the candidate.
		/// </summary>
		IValidatableObject<I9SecurityQuestionEnum> SelectedSecurityQuestion { get; set; }

		/// <summary>
		/// This is the index of the selected security question for the preparer.
		/// </summary>
		int PreparerSecurityQuestionSelectedIndex { get; set; }

		/// <summary>
		/// This is the selected security answer for the security question for the preparer.
		/// </summary>
		IValidatableObject<string> PreparerSecurityQuestionAnswer { get; set; }

		/// <summary>
		/// This is the selected security question for the preparer.
		/// </summary>
		IValidatableObject<I9SecurityQuestionEnum> PreparerSelectedSecurityQuestion { get; set; }

		/// <summary>
		/// This is the document that the permanent resident is providing as proof for their
		/// citizenship attestation..
		/// </summary>
		IValidatableObject<PermanentResidentDocTypeEnum> PermanentResidentDocType { get; set; }

		/// <summary>
		/// This is the document that the alien is providing as proof for their
		/// citizenship attestation..
		/// </summary>
		IValidatableObject<AlienDocTypeEnum> AlienDocType { get; set; }

		/// <summary>
		/// Last name of the employee.
		/// </summary>
		IValidatableObject<string> LastName { get; set; }

		/// <summary>
		/// First name of the employee.
		/// </summary>
		IValidatableObject<string> FirstName { get; set; }

		/// <summary>
		/// Middle initial of the employee.
		/// </summary>
		IValidatableObject<string> MiddleInitial { get; set; }

		/// <summary>
		/// Any other legal names used by the employee.
		/// </summary>
		IValidatableObject<string> OtherLastNamesUsed { get; set; }

		/// <summary>
		/// Address of the employee.
		/// </summary>
		IValidatableObject<string> Address { get; set; }

		/// <summary>
		/// Apt Number of the employee.
		/// </summary>
		IValidatableObject<string> ApartmentNumber { get; set; }

		/// <summary>
		/// City or town of the employee.
		/// </summary>
		IValidatableObject<string> CityOrTown { get; set; }

		/// <summary>
		/// State of the employee.
		/// </summary>
		IValidatableObject<string> State { get; set; }

		/// <summary>
		/// ZipCode of the employee.
		/// </summary>
		IValidatableObject<string> ZipCode { get; set; }

		/// <summary>
		/// Date Of Birth of the employee.
		/// </summary>
		IValidatableObject<DateTime?> DateOfBirth { get; set; }

		/// <summary>
		/// Social seurity number of the employee.
		/// </summary>
		IValidatableObject<string> SocialSecurityNumber { get; set; }

		/// <summary>
		/// Email address of the employee.
		/// </summary>
		IValidatableObject<string> EmployeeEmail { get; set; }

		/// <summary>
		/// Phone number of the employee.
		/// </summary>
		IValidatableObject<string> EmployeePhoneNumber { get; set; }

		/// <summary>
		/// This is the citizen or alien attestation for the employee.
		/// </summary>
		IValidatableObject<CitizenshipEnum> CitizenshipAttestation { get; set; }

		/// <summary>
		/// This is the Alien Registartion Number for the permanent citizen.
		/// </summary>
		IValidatableObject<string> PermanentResidentAlienRegistrationNumber { get; set; }

		/// <summary>
		/// This is the USCIS Number for the permanent citizen.
		/// </summary>
		IValidatableObject<string> PermanentResidentUscisNumber { get; set; }

		/// <summary>
		/// This is the expiration date for the alien working document.
		/// </summary>
		IValidatableObject<DateTime?> AlienWorkExpirationDate { get; set; }

		/// <summary>
		/// This is the Alien Registration number for the alien.
		/// </summary>
		IValidatableObject<string> AlienAlienRegistrationNumber { get; set; }

		/// <summary>
		/// This is the USCIS number for the alien.
		/// </summary>
		IValidatableObject<string> AlienUscisNumber { get; set; }

		/// <summary>
		/// This is the Form I-94 Admission Number for the alien.
		/// </summary>
		IValidatableObject<string> AlienI94AdmissionNumber { get; set; }

		/// <summary>
		/// This is the foreign passport number for the alien.
		/// </summary>
		IValidatableObject<string> AlienForeignPassportNumber { get; set; }

		/// <summary>
		/// This is the country of issuance for the alien's foreign passport.
		/// </summary>
		IValidatableObject<string> AlienPassportCountry { get; set; }

		/// <summary>
		/// This asks the candidate if they used a preparer or translator.
		/// </summary>
		IValidatableObject<UsedPreparerEnum> UsedPreparerOrTranslator { get; set; }

		/// <summary>
		/// this is the preparer or translator last name
		/// </summary>
		IValidatableObject<string> PreparerLastName { get; set; }

		/// <summary>
		/// This is the preparer or translator first name
		/// </summary>
		IValidatableObject<string> PreparerFirstName { get; set; }

		/// <summary>
		/// This is the preparer or translator address
		/// </summary>
		IValidatableObject<string> PreparerAddress { get; set; }

		/// <summary>
		/// This is the preparer or translator city or town
		/// </summary>
		IValidatableObject<string> PreparerCityOrTown { get; set; }

		/// <summary>
		/// This is the preparer or translator state or country
		/// </summary>
		IValidatableObject<string> PreparerState { get; set; }

		/// <summary>
		/// This is the preparer or translator zip code
		/// </summary>
		IValidatableObject<string> PreparerZipCode { get; set; }

		/// <summary>
		/// This is the candidate id
		/// </summary>
		int CandidateId { get; set; }

		/// <summary>
		/// This is the candidates electronic signature, based ont he security question they have selected
		/// </summary>
		string CandidateESign { get; }

		/// <summary>
		/// This is the preparer's electronic signature, based on the security question they have selected
		/// </summary>
		string PreparerESign { get; }

		/// <summary>
		/// Updates the value of the citizenship attestation based on the selected citizenship option index.
		/// </summary>
		void UpdateCitizenshipAttestation(CitizenshipEnum citizenship);

		/// <summary>
		/// Updates the value of the selected alien document type based on the picker index
		/// </summary>
		/// <param name="docType"></param>
		void UpdateSelectedAlienDocumentType(AlienDocTypeEnum docType);

		/// <summary>
		/// Determines whether the employee information section is valid or not
		/// Will run validation based on flag.
		/// </summary>
		/// <param name="runValidation"></param>
		/// <returns></returns>
		bool IsEmployeeInfoSectionValid(bool runValidation = true, bool expectsMaskedSsn = false);

		/// <summary>
		/// Determines if the I-9 object model is valid
		/// </summary>
		/// <returns>TRUE if valid, FALSE otherwise</returns>
		bool IsValid();

		/// <summary>
		/// Determines if the citizenship attestation section is valid
		/// </summary>
		/// <param name="runValidation"></param>
		/// <returns></returns>
		bool IsCitizenshipAttestationSectionValid(bool runValidation = true);

		/// <summary>
		/// Determines whether the prepare or translator section is valid.
		/// </summary>
		/// <param name="runValidation"></param>
		/// <returns></returns>
		bool IsPreparerTranslatorSectionValid(bool runValidation = true);

		/// <summary>
		/// Updates the value of the Permanent Resident Document Type based on the drop down option index..
		/// </summary>
		/// <param name="docType">Selected Permanent Resident doc type.</param>
		void UpdateSelectedPermanentResidentDocumentType(PermanentResidentDocTypeEnum docType);

		/// <summary>
		/// Formats the Alien Registration Number for Forms I-551, I-151, or I-94 to ensure it meets the I-9 requirements.
		/// </summary>
		/// <param name="valueToFormat">A-number raw value</param>
		/// <returns>Properly formatted A-number</returns>
		string FormatAlienRegistrationNumber(string valueToFormat);

		/// <summary>
		/// Formats the CIR, USCIS, AR-3, or UA number to ensure it meets the I-9 forms requirements.
		/// </summary>
		/// <param name="valueToFormat">USCIS number raw value</param>
		/// <returns>Properly formatted USCIS number</returns>
		string FormatUscisNumber(string valueToFormat);

		/// <summary>
		/// Validates the specified field.
		/// </summary>
		/// <param name="field">Field to validate.</param>
		void ValidateField(I9EmployeeInfoFieldsEnum field);

		/// <summary>
		/// Validates the specified field.
		/// </summary>
		/// <param name="field">Field to validate.</param>
		void ValidateField(I9CitizenshipAttestationFieldsEnum field);

		/// <summary>
		/// Validates the specified field.
		/// </summary>
		/// <param name="field">Field to validate.</param>
		void ValidateField(I9PreparerTranslatorFieldsEnum field);

		/// <summary>
		/// Validates the fields in employee info, citizenship attestation, and preparer translator sections.
		/// </summary>
		/// <returns>Validation status.</returns>
		bool Validate(bool expectsMaskedSsn = false);

		/// <summary>
		/// Triggers validation, but only for the employee info fields that have values populated.
		/// </summary>
		void ValidatePopulatedEmployeeInfoFields();
	}
}
