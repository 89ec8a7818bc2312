/*
 * Models one form section, covering employee details, citizenship attestation and preparer or
 * translator details, with one validatable wrapper per input and checks of whether each part and
 * the whole section pass their rules. The constructor wires name and preparer-flag change events
 * and then installs every field's rule list. Afterwards the view calls ValidateField for single
 * inputs, ValidatePopulatedEmployeeInfoFields for a partly filled form, or IsValid and Validate
 * for all three section checks. The citizenship check branches on the chosen status and document
 * type, and A-numbers and USCIS numbers are reformatted before they are validated. Changing the
 * status or a document type resets the dependent fields, and changing the preparer answer rebuilds
 * the preparer security-question rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DraveRel.Core.Base;
using DraveRel.Converter.I9;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using DraveRel.Validation.ValidationRules.I9;
using Newtonsoft.Json;

namespace DraveRel.UI.Profile.ViewModels.I9
{
    /// <summary>
    /// Each input is an IValidatableObject wrapper held in a private field and exposed through a
    /// property whose setter goes through SetProperty. Validation results are read back from each
    /// wrapper's NeedsValidation and IsValid flags rather than stored here, so the wrappers are the
    /// only place that state lives.
    /// </summary>
    public class I9Section1ViewModel : BindableBase, II9Section1ViewModel, ICloneable<II9Section1ViewModel>
    {
        /// <summary>
        /// The handlers are attached to the wrapper instances created by the field initializers. A
        /// wrapper later assigned through a property setter therefore carries none of these
        /// subscriptions. The finalizer removes the same five handlers from whatever wrappers the
        /// properties hold at that time.
        /// </summary>
        public I9Section1ViewModel()
        {
            // Either half of the employee name changing rebuilds CandidateESign, so both name
            // fields share one handler.
            LastName.ValueChanged += UpdateCandidateESign;
            FirstName.ValueChanged += UpdateCandidateESign;

            // The preparer signature follows the same pattern as the candidate one, driven by the
            // preparer's own name fields.
            PreparerFirstName.ValueChanged += UpdatePreparerESign;
            PreparerLastName.ValueChanged += UpdatePreparerESign;

            // Any value change of the preparer flag rebuilds the preparer question and answer rule
            // lists, so whether those two fields are required follows the current choice.
            UsedPreparerOrTranslator.ValueChanged += UpdatePreparerSecurityQuestionIsRequired;

            // This runs after the subscriptions and before the constructor returns, so every field
            // has its rule list before any caller validates. The preparer question and answer
            // rules start in their optional form here and become required only when the flag later
            // changes to Yes.
            AddValidations();
        }

        /// <summary>
        /// Shared by the picker list and the reverse mapping. Convert turns a question enum into
        /// its display text, and ConvertBack turns a picked text back into the enum.
        /// </summary>
        private readonly I9SecurityQuestionToStringConverter securityQuestionConverter =
            new I9SecurityQuestionToStringConverter();

        /// <summary>
        /// A plain string, not a wrapper. It is only written through the private setter of
        /// CandidateESign by UpdateCandidateESign.
        /// </summary>
        private string _candidateESign;

        private IValidatableObject<string> _address = new ValidatableObject<string>();
        private IValidatableObject<string> _alienAlienRegistrationNumber = new ValidatableObject<string>();
        private IValidatableObject<AlienDocTypeEnum> _alienDocType = new ValidatableObject<AlienDocTypeEnum>();
        private IValidatableObject<string> _alienForeignPassportNumber = new ValidatableObject<string>();
        private IValidatableObject<string> _alienI94AdmissionNumber = new ValidatableObject<string>();
        private IValidatableObject<string> _alienPassportCountry = new ValidatableObject<string>();
        private IValidatableObject<string> _alienUscisNumber = new ValidatableObject<string>();
        private IValidatableObject<DateTime?> _alienWorkExpirationDate = new ValidatableObject<DateTime?>();
        private IValidatableObject<string> _apartmentNumber = new ValidatableObject<string>();

        /// <summary>
        /// Starts at -1. Nothing in the shown class reads it beyond the CandidateId property.
        /// </summary>
        private int _candidateId = -1;
        private IValidatableObject<CitizenshipEnum> _citizenshipAttestation = new ValidatableObject<CitizenshipEnum>();
        private IValidatableObject<string> _cityOrTown = new ValidatableObject<string>();
        private IValidatableObject<DateTime?> _dateOfBirth = new ValidatableObject<DateTime?>();
        private IValidatableObject<string> _employeeEmail = new ValidatableObject<string>();
        private IValidatableObject<string> _employeePhoneNumber = new ValidatableObject<string>();
        private IValidatableObject<string> _firstName = new ValidatableObject<string>();
        private IValidatableObject<string> _lastName = new ValidatableObject<string>();
        private IValidatableObject<string> _middleInitial = new ValidatableObject<string>();
        private IValidatableObject<string> _otherLastNamesUsed = new ValidatableObject<string>();

        private IValidatableObject<string> _permanentResidentAlienRegistrationNumber =
            new ValidatableObject<string>();

        private IValidatableObject<PermanentResidentDocTypeEnum> _permanentResidentDocType =
            new ValidatableObject<PermanentResidentDocTypeEnum>();

        private IValidatableObject<string> _permanentResidentUscisNumber = new ValidatableObject<string>();
        private IValidatableObject<string> _preparerAddress = new ValidatableObject<string>();
        private IValidatableObject<string> _preparerCityOrTown = new ValidatableObject<string>();
        private IValidatableObject<string> _preparerFirstName = new ValidatableObject<string>();
        private IValidatableObject<string> _preparerLastName = new ValidatableObject<string>();
        private IValidatableObject<string> _preparerSecurityQuestionAnswer = new ValidatableObject<string>();
        /// <summary>
        /// The -1 start lies outside the question list, so it stands for no choice. If such an
        /// index is set, UpdatePreparerSelectedSecurityQuestion maps it to Unknown.
        /// </summary>
        private int _preparerSecurityQuestionSelectedIndex = -1;

        private IValidatableObject<I9SecurityQuestionEnum> _preparerSelectedSecurityQuestion =
            new ValidatableObject<I9SecurityQuestionEnum>();

        private IValidatableObject<string> _preparerState = new ValidatableObject<string>();
        private IValidatableObject<string> _preparerZipCode = new ValidatableObject<string>();

        private IValidatableObject<string> _securityQuestionAnswer = new ValidatableObject<string>();
        /// <summary>
        /// Same -1 convention as the preparer index: any out-of-range index maps to Unknown.
        /// </summary>
        private int _securityQuestionSelectedIndex = -1;
        private IValidatableObject<I9SecurityQuestionEnum> _selectedSecurityQuestion =
            new ValidatableObject<I9SecurityQuestionEnum>();
        private IValidatableObject<string> _socialSecurityNumber = new ValidatableObject<string>();
        private IValidatableObject<string> _state = new ValidatableObject<string>();
        private IValidatableObject<UsedPreparerEnum> _usedPreparerOrTranslator = new ValidatableObject<UsedPreparerEnum>();
        private IValidatableObject<string> _zipCode = new ValidatableObject<string>();

        /// <summary>
        /// With Yes, isOptional is false, so both preparer security rules demand a value and
        /// IsRequired becomes true. With No or any other value, both are rebuilt in their optional
        /// form. Both lists are replaced outright, not edited, so calling this repeatedly leaves no
        /// duplicate rules.
        /// </summary>
        private void UpdatePreparerSecurityQuestionIsRequired(object sender, EventArgs e)
        {
            var isOptional = UsedPreparerOrTranslator.Value != UsedPreparerEnum.Yes;

            AddPreparerSelectedSecurityQuestionValidation(isOptional);
            AddPreparerSecurityQuestionAnswerValidation(isOptional);
        }

        /// <summary>
        /// Bound to the employee's question picker. The callback passed to SetProperty calls
        /// UpdateSelectedSecurityQuestion with the new index, which keeps the enum wrapper in step
        /// with the picker.
        /// </summary>
        public int SecurityQuestionSelectedIndex
        {
            get { return _securityQuestionSelectedIndex; }
            set => SetProperty(ref _securityQuestionSelectedIndex, value,
                () => { UpdateSelectedSecurityQuestion(value); });
        }

        /// <summary>
        /// Same wiring as SecurityQuestionSelectedIndex, but it drives the preparer's question
        /// wrapper.
        /// </summary>
        public int PreparerSecurityQuestionSelectedIndex
        {
            get { return _preparerSecurityQuestionSelectedIndex; }
            set => SetProperty(ref _preparerSecurityQuestionSelectedIndex, value,
                () => { UpdatePreparerSelectedSecurityQuestion(value); });
        }

        /// <summary>
        /// Maps a picker position back to an enum through the display text. For example, index 2
        /// reads the third entry (the CityBorn text), and ConvertBack yields CityBorn. An index of
        /// -1 or of 5 or more sets Unknown, which is outside the accepted-values list in
        /// AddSelectedSecurityQuestionValidation.
        /// </summary>
        private void UpdateSelectedSecurityQuestion(int index)
        {
            if (index < 0 || index >= SecurityQuestionsItemsSource.Count)
            {
                SelectedSecurityQuestion.Value = I9SecurityQuestionEnum.Unknown;
                return;
            }

            var selectedQuestion = SecurityQuestionsItemsSource[index];
            SelectedSecurityQuestion.Value = securityQuestionConverter.ConvertBack(selectedQuestion);
        }

        /// <summary>
        /// Uses the same question list as the employee picker, so both pickers share one
        /// index-to-question mapping.
        /// </summary>
        private void UpdatePreparerSelectedSecurityQuestion(int index)
        {
            if (index < 0 || index >= SecurityQuestionsItemsSource.Count)
            {
                PreparerSelectedSecurityQuestion.Value = I9SecurityQuestionEnum.Unknown;
                return;
            }

            var selectedQuestion = SecurityQuestionsItemsSource[index];
            PreparerSelectedSecurityQuestion.Value = securityQuestionConverter.ConvertBack(selectedQuestion);
        }


        /// <summary>
        /// A new list is built on every read, and its order defines the index mapping used by both
        /// Update methods above. Reordering these entries changes which question a stored index
        /// points to. The five values match the accepted-values lists in the security-question rule
        /// methods.
        /// </summary>
        public IList<string> SecurityQuestionsItemsSource => new List<string>
        {
            securityQuestionConverter.Convert(I9SecurityQuestionEnum.MothersName),
            securityQuestionConverter.Convert(I9SecurityQuestionEnum.FathersName),
            securityQuestionConverter.Convert(I9SecurityQuestionEnum.CityBorn),
            securityQuestionConverter.Convert(I9SecurityQuestionEnum.BDayOfSon),
            securityQuestionConverter.Convert(I9SecurityQuestionEnum.BDayOfDaughter)
        };

        public IValidatableObject<string> SecurityQuestionAnswer
        {
            get => _securityQuestionAnswer;
            set => SetProperty(ref _securityQuestionAnswer, value);
        }

        public IValidatableObject<string> PreparerSecurityQuestionAnswer
        {
            get => _preparerSecurityQuestionAnswer;
            set => SetProperty(ref _preparerSecurityQuestionAnswer, value);
        }


        /// <summary>
        /// Holds the enum produced from SecurityQuestionSelectedIndex, and this wrapper is the one
        /// that gets validated, not the index.
        /// </summary>
        public IValidatableObject<I9SecurityQuestionEnum> SelectedSecurityQuestion
        {
            get => _selectedSecurityQuestion;
            set => SetProperty(ref _selectedSecurityQuestion, value);
        }

        public IValidatableObject<I9SecurityQuestionEnum> PreparerSelectedSecurityQuestion
        {
            get => _preparerSelectedSecurityQuestion;
            set => SetProperty(ref _preparerSelectedSecurityQuestion, value);
        }

        public IValidatableObject<string> AlienForeignPassportNumber
        {
            get => _alienForeignPassportNumber;
            set => SetProperty(ref _alienForeignPassportNumber, value);
        }

        public IValidatableObject<string> PreparerCityOrTown
        {
            get => _preparerCityOrTown;
            set => SetProperty(ref _preparerCityOrTown, value);
        }

        public IValidatableObject<string> LastName
        {
            get => _lastName;
            set => SetProperty(ref _lastName, value);
        }

        public IValidatableObject<string> FirstName
        {
            get => _firstName;
            set => SetProperty(ref _firstName, value);
        }

        public IValidatableObject<string> MiddleInitial
        {
            get => _middleInitial;
            set => SetProperty(ref _middleInitial, value);
        }

        public IValidatableObject<string> OtherLastNamesUsed
        {
            get => _otherLastNamesUsed;
            set => SetProperty(ref _otherLastNamesUsed, value);
        }

        public IValidatableObject<string> Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        public IValidatableObject<string> ApartmentNumber
        {
            get => _apartmentNumber;
            set => SetProperty(ref _apartmentNumber, value);
        }

        public IValidatableObject<string> CityOrTown
        {
            get => _cityOrTown;
            set => SetProperty(ref _cityOrTown, value);
        }

        public IValidatableObject<string> State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }

        public IValidatableObject<string> ZipCode
        {
            get => _zipCode;
            set => SetProperty(ref _zipCode, value);
        }

        /// <summary>
        /// Nullable so that an empty date can be represented. The NotNullValidationRule installed
        /// in AddDateOfBirthValidations checks for that case.
        /// </summary>
        public IValidatableObject<DateTime?> DateOfBirth
        {
            get => _dateOfBirth;
            set => SetProperty(ref _dateOfBirth, value);
        }

        public IValidatableObject<string> SocialSecurityNumber
        {
            get => _socialSecurityNumber;
            set => SetProperty(ref _socialSecurityNumber, value);
        }

        public IValidatableObject<string> EmployeeEmail
        {
            get => _employeeEmail;
            set => SetProperty(ref _employeeEmail, value);
        }

        public IValidatableObject<string> EmployeePhoneNumber
        {
            get => _employeePhoneNumber;
            set => SetProperty(ref _employeePhoneNumber, value);
        }

        public IValidatableObject<CitizenshipEnum> CitizenshipAttestation
        {
            get => _citizenshipAttestation;
            set => SetProperty(ref _citizenshipAttestation, value);
        }

        public IValidatableObject<string> PermanentResidentAlienRegistrationNumber
        {
            get => _permanentResidentAlienRegistrationNumber;
            set => SetProperty(ref _permanentResidentAlienRegistrationNumber, value);
        }

        public IValidatableObject<string> PermanentResidentUscisNumber
        {
            get => _permanentResidentUscisNumber;
            set => SetProperty(ref _permanentResidentUscisNumber, value);
        }

        /// <summary>
        /// Applies to every alien document type and is checked with each of them in
        /// AreAlienAuthorizedToWorkFieldsValid. Its rule list sets IsRequired to false.
        /// </summary>
        public IValidatableObject<DateTime?> AlienWorkExpirationDate
        {
            get => _alienWorkExpirationDate;
            set => SetProperty(ref _alienWorkExpirationDate, value);
        }

        public IValidatableObject<string> AlienAlienRegistrationNumber
        {
            get => _alienAlienRegistrationNumber;
            set => SetProperty(ref _alienAlienRegistrationNumber, value);
        }

        public IValidatableObject<string> AlienUscisNumber
        {
            get => _alienUscisNumber;
            set => SetProperty(ref _alienUscisNumber, value);
        }

        public IValidatableObject<string> AlienI94AdmissionNumber
        {
            get => _alienI94AdmissionNumber;
            set => SetProperty(ref _alienI94AdmissionNumber, value);
        }

        public IValidatableObject<string> AlienPassportCountry
        {
            get => _alienPassportCountry;
            set => SetProperty(ref _alienPassportCountry, value);
        }

        /// <summary>
        /// Its ValueChanged event, subscribed in the constructor, switches the preparer
        /// security-question rules between their required and optional forms.
        /// </summary>
        public IValidatableObject<UsedPreparerEnum> UsedPreparerOrTranslator
        {
            get => _usedPreparerOrTranslator;
            set => SetProperty(ref _usedPreparerOrTranslator, value);
        }

        public IValidatableObject<string> PreparerLastName
        {
            get => _preparerLastName;
            set => SetProperty(ref _preparerLastName, value);
        }

        public IValidatableObject<string> PreparerFirstName
        {
            get => _preparerFirstName;
            set => SetProperty(ref _preparerFirstName, value);
        }

        public IValidatableObject<string> PreparerAddress
        {
            get => _preparerAddress;
            set => SetProperty(ref _preparerAddress, value);
        }

        public IValidatableObject<string> PreparerState
        {
            get => _preparerState;
            set => SetProperty(ref _preparerState, value);
        }

        public IValidatableObject<string> PreparerZipCode
        {
            get => _preparerZipCode;
            set => SetProperty(ref _preparerZipCode, value);
        }

        /// <summary>
        /// The only member typed as a plain int that is not tied to a picker. It has no effect on
        /// validation.
        /// </summary>
        public int CandidateId
        {
            get => _candidateId;
            set => SetProperty(ref _candidateId, value);
        }

        public IValidatableObject<AlienDocTypeEnum> AlienDocType
        {
            get => _alienDocType;
            set => SetProperty(ref _alienDocType, value);
        }

        public IValidatableObject<PermanentResidentDocTypeEnum> PermanentResidentDocType
        {
            get => _permanentResidentDocType;
            set => SetProperty(ref _permanentResidentDocType, value);
        }

        /// <summary>
        /// Written only by UpdatePreparerESign through the private setter of PreparerESign.
        /// </summary>
        private string _preparerESign;

        /// <summary>
        /// Read-only to callers. The private setter is used only by UpdateCandidateESign.
        /// </summary>
        public string CandidateESign
        {
            get => _candidateESign;
            private set => SetProperty(ref _candidateESign, value);
        }

        public string PreparerESign
        {
            get => _preparerESign;
            private set => SetProperty(ref _preparerESign, value);
        }


        /// <summary>
        /// Joins the names with a space and trims. For example, first name "A" with a null last
        /// name gives "A " and then "A", and two empty names give "". The null-conditional
        /// operators also cover a wrapper property that has been set to null.
        /// </summary>
        private void UpdatePreparerESign(object sender, EventArgs e)
        {
            PreparerESign = $"{PreparerFirstName?.Value} {PreparerLastName?.Value}".Trim();
        }

        /// <summary>
        /// Runs on a value change of either FirstName or LastName. With "A" and "B" the result is
        /// "A B". The value is not recomputed when the wrappers themselves are replaced.
        /// </summary>
        private void UpdateCandidateESign(object sender, EventArgs e)
        {
            CandidateESign = $"{FirstName?.Value} {LastName?.Value}".Trim();
        }

        /// <summary>
        /// Resets the type picker before assigning the new value, so the assignment is the last
        /// change to it. Both number fields are reset whatever the new type is, so a number typed
        /// under the previous choice does not remain.
        /// </summary>
        public void UpdateSelectedPermanentResidentDocumentType(PermanentResidentDocTypeEnum documentType)
        {
            PermanentResidentDocType.ClearErrorsAndReset();
            PermanentResidentDocType.Value = documentType;

            PermanentResidentAlienRegistrationNumber.ClearErrorsAndReset();
            PermanentResidentUscisNumber.ClearErrorsAndReset();
        }

        /// <summary>
        /// Resets every field that depends on the citizenship choice and only then assigns the new
        /// status. Because this runs on every call, switching status discards any document data
        /// entered under the previous status.
        /// </summary>
        public void UpdateCitizenshipAttestation(CitizenshipEnum citizenship)
        {
            CitizenshipAttestation.ClearErrorsAndReset();

            PermanentResidentAlienRegistrationNumber.ClearErrorsAndReset();
            PermanentResidentUscisNumber.ClearErrorsAndReset();
            AlienWorkExpirationDate.ClearErrorsAndReset();
            AlienAlienRegistrationNumber.ClearErrorsAndReset();
            AlienUscisNumber.ClearErrorsAndReset();
            AlienI94AdmissionNumber.ClearErrorsAndReset();
            AlienForeignPassportNumber.ClearErrorsAndReset();
            AlienPassportCountry.ClearErrorsAndReset();
            // Also resets both document-type pickers and sets them to Unknown. A later
            // permanent-resident check then reaches the default branch and fails until a type is
            // picked again.
            UpdateSelectedPermanentResidentDocumentType(PermanentResidentDocTypeEnum.Unknown);
            AlienWorkExpirationDate.ClearErrorsAndReset();
            UpdateSelectedAlienDocumentType(AlienDocTypeEnum.Unknown);

            // Assigned last, after all dependent fields have been reset.
            CitizenshipAttestation.Value = citizenship;
        }

        /// <summary>
        /// Resets all alien document-number fields but not AlienWorkExpirationDate. The expiration
        /// date is checked with every alien document type, so it survives a change of type.
        /// </summary>
        public void UpdateSelectedAlienDocumentType(AlienDocTypeEnum documentType)
        {
            AlienDocType.ClearErrorsAndReset();
            AlienAlienRegistrationNumber.ClearErrorsAndReset();
            AlienUscisNumber.ClearErrorsAndReset();
            AlienI94AdmissionNumber.ClearErrorsAndReset();
            AlienForeignPassportNumber.ClearErrorsAndReset();
            AlienPassportCountry.ClearErrorsAndReset();

            AlienDocType.Value = documentType;
        }

        /// <summary>
        /// With runValidation true, each employee field is validated first and its flags are read
        /// afterwards. With false, only the current flags are read, so a field still marked as
        /// needing validation makes the result false. Passing expectsMaskedSsn swaps in a pattern
        /// for a masked number for this one check only.
        /// </summary>
        public bool IsEmployeeInfoSectionValid(bool runValidation = true, bool expectsMaskedSsn = false)
        {
            if (runValidation)
            {
                LastName.Validate();
                FirstName.Validate();
                MiddleInitial.Validate();
                OtherLastNamesUsed.Validate();
                Address.Validate();
                ApartmentNumber.Validate();
                CityOrTown.Validate();
                State.Validate();
                ZipCode.Validate();
                DateOfBirth.Validate();
                // ValidateField and ValidatePopulatedEmployeeInfoFields validate the SSN only
                // through this unmasked path.
                if (!expectsMaskedSsn)
                {
                    SocialSecurityNumber.Validate();
                }
                else
                {
                    // The field's rules are copied so the regular-expression rule can be swapped
                    // out. The list is then assigned to the field for this one Validate call, and
                    // the original rules are put back afterwards.
                    var originalSsnValidations = SocialSecurityNumber.Validations;
                    // ToList makes a separate list, so removing and adding rules below leaves the
                    // original collection untouched.
                    var socialSecurityValidations = SocialSecurityNumber.Validations.ToList();
                    // The match is on the exact type, so a subclass of
                    // RegularExpressionValidationRule is not found and is not swapped.
                    var validationWithSsn = socialSecurityValidations.FirstOrDefault(x =>
                        x.GetType() == typeof(RegularExpressionValidationRule));

                    // If the field holds no rule of that exact type, the SSN is not validated in
                    // this call, and its existing flags decide the result below.
                    if (validationWithSsn != null)
                    {
                        socialSecurityValidations.Remove(validationWithSsn);

                        // The other rules, such as the empty check, the rejected-value list and
                        // the 11-character limit, stay in force. For example, "XXX-XX-1234"
                        // passes, while "XXX-XX-0000" and an unmasked "212-34-5678" both fail this
                        // pattern.
                        socialSecurityValidations.Add(new RegularExpressionValidationRule(@"XXX-XX-(?!0000)\d{4}$",
                            "Incorrect masked format"));

                        SocialSecurityNumber.Validations =
                            new ValidationRulesCollection<string>(socialSecurityValidations);
                        SocialSecurityNumber.Validate();
                        SocialSecurityNumber.Validations = originalSsnValidations;
                    }
                }

                // The remaining fields are validated the same way whichever SSN branch ran.
                EmployeeEmail.Validate();
                EmployeePhoneNumber.Validate();
                SelectedSecurityQuestion.Validate();
                SecurityQuestionAnswer.Validate();
            }

            // A field counts only when it does not need validation and is valid. Because all
            // fields were validated above before this is evaluated, the short-circuit here skips
            // only reading flags, not producing error messages.
            return !LastName.NeedsValidation && LastName.IsValid &&
                   !FirstName.NeedsValidation && FirstName.IsValid &&
                   !MiddleInitial.NeedsValidation && MiddleInitial.IsValid &&
                   !OtherLastNamesUsed.NeedsValidation && OtherLastNamesUsed.IsValid &&
                   !Address.NeedsValidation && Address.IsValid &&
                   !ApartmentNumber.NeedsValidation && ApartmentNumber.IsValid &&
                   !CityOrTown.NeedsValidation && CityOrTown.IsValid &&
                   !State.NeedsValidation && State.IsValid &&
                   !ZipCode.NeedsValidation && ZipCode.IsValid &&
                   !DateOfBirth.NeedsValidation && DateOfBirth.IsValid &&
                   !SocialSecurityNumber.NeedsValidation && SocialSecurityNumber.IsValid &&
                   !EmployeeEmail.NeedsValidation && EmployeeEmail.IsValid &&
                   !EmployeePhoneNumber.NeedsValidation && EmployeePhoneNumber.IsValid &&
                   !SelectedSecurityQuestion.NeedsValidation && SelectedSecurityQuestion.IsValid &&
                   !SecurityQuestionAnswer.NeedsValidation && SecurityQuestionAnswer.IsValid;
        }

        /// <summary>
        /// Validates or reads the status picker first and stops if it fails. Only a valid status
        /// leads on to the document fields that belong to that status.
        /// </summary>
        public bool IsCitizenshipAttestationSectionValid(bool runValidation = true)
        {
            if (runValidation)
            {
                // Returning here means no document field is validated while the status itself is
                // invalid.
                if (!CitizenshipAttestation.Validate())
                    return false;
            }
            else
            {
                // Without running validation, a status still marked as needing validation counts
                // as a failure.
                if (CitizenshipAttestation.NeedsValidation ||
                    !CitizenshipAttestation.IsValid)
                    return false;
            }


            // US citizens and noncitizen nationals have no further fields, so their helpers return
            // true. Permanent residents and aliens go on to their document checks.
            switch (CitizenshipAttestation.Value)
            {
                case CitizenshipEnum.UsCitizen:
                    return AreUsCitizenFieldsValid(runValidation);
                case CitizenshipEnum.NonCitizenNational:
                    return AreNonCitizenNationalFieldsValid(runValidation);
                case CitizenshipEnum.PermanentResident:
                    return ArePermanentResidentFieldsValid(runValidation);
                case CitizenshipEnum.AlienAuthorizedToWork:
                    return AreAlienAuthorizedToWorkFieldsValid(runValidation);
                // Any other status value is flagged invalid on the wrapper, so the picker reports
                // it, not just the return value.
                default:
                    CitizenshipAttestation.IsValid = false;
                    return false;
            }
        }

        /// <summary>
        /// The preparer flag decides whether the preparer fields matter at all. Only the value No
        /// skips them.
        /// </summary>
        public bool IsPreparerTranslatorSectionValid(bool runValidation = true)
        {
            if (runValidation)
            {
                // With runValidation false, the flag's own validity is not checked, and only its
                // value is used below.
                if (!UsedPreparerOrTranslator.Validate())
                    return false;
            }

            // An answer of No makes the section valid without looking at any preparer field, even
            // if they hold invalid leftovers.
            if (UsedPreparerOrTranslator.Value == UsedPreparerEnum.No)
                return true;

            // Every preparer field is validated before the combined result is read, so all their
            // errors surface together. The question and answer are checked against whichever rule
            // form the flag last selected.
            if (runValidation)
            {
                PreparerLastName.Validate();
                PreparerFirstName.Validate();
                PreparerAddress.Validate();
                PreparerCityOrTown.Validate();
                PreparerState.Validate();
                PreparerZipCode.Validate();
                PreparerSelectedSecurityQuestion.Validate();
                PreparerSecurityQuestionAnswer.Validate();
            }

            return !PreparerLastName.NeedsValidation && PreparerLastName.IsValid
                                                      && !PreparerFirstName.NeedsValidation &&
                                                      PreparerFirstName.IsValid
                                                      && !PreparerAddress.NeedsValidation &&
                                                      PreparerAddress.IsValid
                                                      && !PreparerCityOrTown.NeedsValidation &&
                                                      PreparerCityOrTown.IsValid
                                                      && !PreparerState.NeedsValidation && PreparerState.IsValid
                                                      && !PreparerZipCode.NeedsValidation &&
                                                      PreparerZipCode.IsValid
                                                      && !PreparerSelectedSecurityQuestion.NeedsValidation &&
                                                      PreparerSelectedSecurityQuestion.IsValid
                                                      && !PreparerSecurityQuestionAnswer.NeedsValidation &&
                                                      PreparerSecurityQuestionAnswer.IsValid;
        }

        /// <summary>
        /// The expiration date is checked together with whichever document type is chosen. With
        /// runValidation true, A-numbers and USCIS numbers are reformatted before their rules run.
        /// The non-running path below only reads flags.
        /// </summary>
        private bool AreAlienAuthorizedToWorkFieldsValid(bool runValidation)
        {
            if (runValidation)
            {
                // Validated before the document type, so its error appears even when no type is
                // chosen yet. Its result is read in each case below.
                AlienWorkExpirationDate.Validate();


                // If the type picker fails, the number fields for it are not validated at all.
                if (!AlienDocType.Validate())
                    return false;

                switch (AlienDocType.Value)
                {
                    case AlienDocTypeEnum.AlienRegistrationNumber:
                        // Reformats before validating so that short entries pass the ^A\d{9}$
                        // rule. For example, "1234567" becomes "A001234567" and then validates.
                        FormatAlienAlienRegistrationNumber();
                        AlienAlienRegistrationNumber.Validate();

                        return AlienWorkExpirationDate.IsValid
                               && AlienAlienRegistrationNumber.IsValid;

                    case AlienDocTypeEnum.UscisNumber:
                        // Pads to nine digits first. For example, "12345678" becomes "012345678",
                        // which meets the exact 9-digit length rules.
                        FormatAlienUscisNumber();
                        AlienUscisNumber.Validate();


                        return AlienWorkExpirationDate.IsValid
                               && AlienUscisNumber.IsValid;

                    // No formatting is done here, so the value must already be exactly 11 digits.
                    case AlienDocTypeEnum.FormI94AdmissionNumber:
                        AlienI94AdmissionNumber.Validate();


                        return AlienWorkExpirationDate.IsValid
                               && AlienI94AdmissionNumber.IsValid;

                    // A foreign passport needs both its number and the issuing country to be
                    // valid.
                    case AlienDocTypeEnum.ForeignPassport:
                        AlienForeignPassportNumber.Validate();
                        AlienPassportCountry.Validate();

                        return AlienWorkExpirationDate.IsValid
                               && AlienForeignPassportNumber.IsValid &&
                               AlienPassportCountry.IsValid;

                    // Reached only for a type value that passed its rule but has no case here.
                    // Unlike the permanent-resident helper, it does not mark the picker invalid.
                    default:
                        return false;
                }
            }

            // The non-running path requires the picker to be settled and valid before the flags of
            // its fields are read.
            if (AlienDocType.NeedsValidation ||
                !AlienDocType.IsValid)
                return false;

            switch (AlienDocType.Value)
            {
                case AlienDocTypeEnum.AlienRegistrationNumber:
                    return !AlienWorkExpirationDate.NeedsValidation && AlienWorkExpirationDate.IsValid
                                                                    && !AlienAlienRegistrationNumber.NeedsValidation &&
                                                                    AlienAlienRegistrationNumber.IsValid;

                case AlienDocTypeEnum.UscisNumber:
                    return !AlienWorkExpirationDate.NeedsValidation && AlienWorkExpirationDate.IsValid
                                                                    && !AlienUscisNumber.NeedsValidation &&
                                                                    AlienUscisNumber.IsValid;

                case AlienDocTypeEnum.FormI94AdmissionNumber:
                    return !AlienWorkExpirationDate.NeedsValidation && AlienWorkExpirationDate.IsValid
                                                                    && !AlienI94AdmissionNumber.NeedsValidation &&
                                                                    AlienI94AdmissionNumber.IsValid;
                case AlienDocTypeEnum.ForeignPassport:
                    return !AlienWorkExpirationDate.NeedsValidation && AlienWorkExpirationDate.IsValid
                                                                    && !AlienForeignPassportNumber.NeedsValidation &&
                                                                    AlienForeignPassportNumber.IsValid
                                                                    && !AlienPassportCountry.NeedsValidation &&
                                                                    AlienPassportCountry.IsValid;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Writes the padded value back into the field, so the user sees the nine-digit form after
        /// validation.
        /// </summary>
        private void FormatAlienUscisNumber()
        {
            AlienUscisNumber.Value = FormatUscisNumber(AlienUscisNumber.Value);
        }

        /// <summary>
        /// Writes the "A"-prefixed form back into the field that the ^A\d{9}$ rule checks.
        /// </summary>
        private void FormatAlienAlienRegistrationNumber()
        {
            AlienAlienRegistrationNumber.Value = FormatAlienRegistrationNumber(AlienAlienRegistrationNumber.Value);
        }

        /// <summary>
        /// Permanent residents supply one number chosen by the document type. There is no
        /// expiration date in this path.
        /// </summary>
        private bool ArePermanentResidentFieldsValid(bool runValidation)
        {
            if (runValidation)
            {
                if (!PermanentResidentDocType.Validate())
                    return false;

                switch (PermanentResidentDocType.Value)
                {
                    case PermanentResidentDocTypeEnum.AlienRegistrationNumber:
                        FormatPermanentResidentANumber();
                        // Formatting before validating lets entries of 7 to 9 digits, with or
                        // without a leading "a", meet the ^A\d{9}$ rule.
                        return PermanentResidentAlienRegistrationNumber.Validate();

                    case PermanentResidentDocTypeEnum.UscisNumber:
                        FormatPermanentResidentUscisNumber();
                        return PermanentResidentUscisNumber.Validate();

                    // A type outside the two known cases, such as Unknown after a reset, is
                    // flagged invalid on the picker.
                    default:
                        PermanentResidentDocType.IsValid = false;
                        return false;
                }
            }

            if (PermanentResidentDocType.NeedsValidation ||
                !PermanentResidentDocType.IsValid)
                return false;

            switch (PermanentResidentDocType.Value)
            {
                case PermanentResidentDocTypeEnum.AlienRegistrationNumber:
                    return
                        !PermanentResidentAlienRegistrationNumber.NeedsValidation &&
                        PermanentResidentAlienRegistrationNumber.IsValid;
                case PermanentResidentDocTypeEnum.UscisNumber:
                    return
                        !PermanentResidentUscisNumber.NeedsValidation &&
                        PermanentResidentUscisNumber.IsValid;
                // Same handling as the running path, so the picker shows an error even when only
                // flags are read.
                default:
                    PermanentResidentDocType.IsValid = false;
                    return false;
            }
        }

        private void FormatPermanentResidentUscisNumber()
        {
            PermanentResidentUscisNumber.Value = FormatUscisNumber(PermanentResidentUscisNumber.Value);
        }

        private void FormatPermanentResidentANumber()
        {
            PermanentResidentAlienRegistrationNumber.Value =
                FormatAlienRegistrationNumber(PermanentResidentAlienRegistrationNumber.Value);
        }

        /// <summary>
        /// Normalizes an alien registration number to "A" plus nine digits. For example, "a1234567"
        /// drops the prefix, leaving 7 digits, gains two zeros and becomes "A001234567". Null,
        /// empty or whitespace input is returned as it is.
        /// </summary>
        public string FormatAlienRegistrationNumber(string valueToFormat)
        {
            if (string.IsNullOrWhiteSpace(valueToFormat))
                return valueToFormat;

            // The prefix check ignores case, so "a123456789" becomes "A123456789".
            var wasAlreadyFormattedValue = valueToFormat.StartsWith("A", StringComparison.OrdinalIgnoreCase);

            var modifiedToFormat =
                wasAlreadyFormattedValue ? valueToFormat.Substring(1) : valueToFormat;

            var regex = new Regex("^[0-9]+$");
            // Input that is not 7 to 9 digits after the prefix is returned unchanged, with its
            // prefix kept, and the validation rule then reports it. For example, "A12" stays
            // "A12", and a lone "A" leaves an empty remainder that fails the digit pattern.
            if (!regex.IsMatch(modifiedToFormat) || modifiedToFormat.Length < 7 || modifiedToFormat.Length > 9)
                return valueToFormat;

            var returnString = "A";

            // Pads up to nine digits: 7 digits get two zeros, 8 get one and 9 get none.
            for (var i = modifiedToFormat.Length; i < 9; i++)
                returnString += "0";

            return returnString + modifiedToFormat;
        }

        /// <summary>
        /// Left-pads a 7- or 8-digit number with zeros to nine digits. For example, "1234567"
        /// becomes "001234567". Anything blank, non-numeric or outside 7 to 9 digits comes back
        /// unchanged.
        /// </summary>
        public string FormatUscisNumber(string valueToFormat)
        {
            if (string.IsNullOrWhiteSpace(valueToFormat))
                return valueToFormat;

            var regex = new Regex("^[0-9]+$");
            if (!regex.IsMatch(valueToFormat) || valueToFormat.Length < 7 || valueToFormat.Length > 9)
                return valueToFormat;

            var returnString = "";

            for (var i = valueToFormat.Length; i < 9; i++)
                returnString += "0";

            return returnString + valueToFormat;
        }

        /// <summary>
        /// Noncitizen nationals have no extra fields in this section, so the result is always true
        /// and runValidation is not used.
        /// </summary>
        private bool AreNonCitizenNationalFieldsValid(bool runValidation)
        {
            return true;
        }

        /// <summary>
        /// US citizens have no extra fields either, so this always returns true.
        /// </summary>
        private bool AreUsCitizenFieldsValid(bool runValidation)
        {
            return true;
        }

        /// <summary>
        /// Each section result is computed into its own variable before they are combined. All
        /// three sections are therefore validated and show their errors even when an earlier one
        /// fails. The SSN is checked in unmasked form.
        /// </summary>
        public bool IsValid()
        {
            var isEmployeeInfoFieldsValid = IsEmployeeInfoSectionValid(true);
            var isCitizenshipAttestationFieldsValid = IsCitizenshipAttestationSectionValid(true);
            var isPreparerTranslatorFieldsValid = IsPreparerTranslatorSectionValid(true);
            return isEmployeeInfoFieldsValid
                   && isCitizenshipAttestationFieldsValid
                   && isPreparerTranslatorFieldsValid;
        }

        /// <summary>
        /// Validates one citizenship-section input, for example when it loses focus. A-number and
        /// USCIS inputs are reformatted first, exactly as the section check does.
        /// </summary>
        public void ValidateField(I9CitizenshipAttestationFieldsEnum field)
        {
            switch (field)
            {
                case I9CitizenshipAttestationFieldsEnum.CitizenshipDeclarationPicker:
                    CitizenshipAttestation.Validate();
                    break;
                case I9CitizenshipAttestationFieldsEnum.PermanentResidentDocTypePicker:
                    PermanentResidentDocType.Validate();
                    break;
                case I9CitizenshipAttestationFieldsEnum.PermanentResidentANumber:
                    FormatPermanentResidentANumber();
                    PermanentResidentAlienRegistrationNumber.Validate();
                    break;
                case I9CitizenshipAttestationFieldsEnum.PermanentResidentUscisNumber:
                    FormatPermanentResidentUscisNumber();
                    PermanentResidentUscisNumber.Validate();
                    break;
                case I9CitizenshipAttestationFieldsEnum.AlienDocTypePicker:
                    AlienDocType.Validate();
                    break;
                case I9CitizenshipAttestationFieldsEnum.AlienWorkExpirationDate:
                    AlienWorkExpirationDate.Validate();
                    break;
                case I9CitizenshipAttestationFieldsEnum.AlienANumber:
                    FormatAlienAlienRegistrationNumber();
                    AlienAlienRegistrationNumber.Validate();
                    break;
                case I9CitizenshipAttestationFieldsEnum.AlienUscisNumber:
                    FormatAlienUscisNumber();
                    AlienUscisNumber.Validate();
                    break;
                case I9CitizenshipAttestationFieldsEnum.AlienI94AdmissionNumber:
                    AlienI94AdmissionNumber.Validate();
                    break;
                case I9CitizenshipAttestationFieldsEnum.AlienPassportNumber:
                    AlienForeignPassportNumber.Validate();
                    break;
                case I9CitizenshipAttestationFieldsEnum.AlienPassportCountry:
                    AlienPassportCountry.Validate();
                    break;
                // The status checkboxes do no validation here. The status itself is validated
                // through the CitizenshipDeclarationPicker case.
                case I9CitizenshipAttestationFieldsEnum.UsCitizenCheckbox:
                case I9CitizenshipAttestationFieldsEnum.NonCitizenNationalCheckbox:
                case I9CitizenshipAttestationFieldsEnum.PermanentResidentCheckbox:
                case I9CitizenshipAttestationFieldsEnum.AlienCheckbox:
                    break;
            }
        }

        /// <summary>
        /// Validates one employee input. The SSN is checked against its unmasked rules only, so a
        /// masked value fails here but can pass Validate(true).
        /// </summary>
        public void ValidateField(I9EmployeeInfoFieldsEnum field)
        {
            switch (field)
            {
                case I9EmployeeInfoFieldsEnum.LastName:
                    LastName.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.FirstName:
                    FirstName.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.MiddleInitial:
                    MiddleInitial.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.OtherLastNames:
                    OtherLastNamesUsed.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.Address:
                    Address.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.ApartmentNumber:
                    ApartmentNumber.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.CityOrTown:
                    CityOrTown.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.State:
                    State.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.ZipCode:
                    ZipCode.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.DateOfBirth:
                    DateOfBirth.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.SocialSecurityNumber:
                    SocialSecurityNumber.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.EmployeeEmail:
                    EmployeeEmail.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.EmployeePhoneNumber:
                    EmployeePhoneNumber.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.SecurityQuestion:
                    SelectedSecurityQuestion.Validate();
                    break;
                case I9EmployeeInfoFieldsEnum.SecurityQuestionAnswer:
                    SecurityQuestionAnswer.Validate();
                    break;
            }
        }

        /// <summary>
        /// Validates one preparer input whatever the preparer flag holds. The question and answer
        /// use whichever rule form the flag last selected, while the name and address fields always
        /// have their non-optional rules.
        /// </summary>
        public void ValidateField(I9PreparerTranslatorFieldsEnum field)
        {
            switch (field)
            {
                case I9PreparerTranslatorFieldsEnum.LastName:
                    PreparerLastName.Validate();
                    break;
                case I9PreparerTranslatorFieldsEnum.FirstName:
                    PreparerFirstName.Validate();
                    break;
                case I9PreparerTranslatorFieldsEnum.Address:
                    PreparerAddress.Validate();
                    break;
                case I9PreparerTranslatorFieldsEnum.CityOrTown:
                    PreparerCityOrTown.Validate();
                    break;
                case I9PreparerTranslatorFieldsEnum.State:
                    PreparerState.Validate();
                    break;
                case I9PreparerTranslatorFieldsEnum.ZipCode:
                    PreparerZipCode.Validate();
                    break;
                case I9PreparerTranslatorFieldsEnum.PreparerSecurityQuestion:
                    PreparerSelectedSecurityQuestion.Validate();
                    break;
                case I9PreparerTranslatorFieldsEnum.PreparerSecurityQuestionAnswer:
                    PreparerSecurityQuestionAnswer.Validate();
                    break;
            }
        }


        /// <summary>
        /// Same as IsValid, except that expectsMaskedSsn is passed through to the employee section
        /// so that a masked SSN can pass.
        /// </summary>
        public bool Validate(bool expectsMaskedSsn = false)
        {
            var isEmployeeInfoFieldsValid = IsEmployeeInfoSectionValid(true, expectsMaskedSsn);
            var isCitizenshipAttestationFieldsValid = IsCitizenshipAttestationSectionValid(true);
            var isPreparerTranslatorFieldsValid = IsPreparerTranslatorSectionValid(true);
            return isEmployeeInfoFieldsValid
                   && isCitizenshipAttestationFieldsValid
                   && isPreparerTranslatorFieldsValid;
        }

        /// <summary>
        /// Suited to a partly filled form. Fields that carry an IsRequired flag are validated only
        /// when they hold something, so empty ones get no error yet. The optional fields (middle
        /// initial, other last names, apartment, email and phone) are validated every time.
        /// </summary>
        public void ValidatePopulatedEmployeeInfoFields()
        {
            if (!string.IsNullOrWhiteSpace(LastName.Value))
                LastName.Validate();

            // Not gated because its rules have no empty check in AddMiddleInitialValidations.
            MiddleInitial.Validate();

            if (!string.IsNullOrWhiteSpace(FirstName.Value))
                FirstName.Validate();

            OtherLastNamesUsed.Validate();

            if (!string.IsNullOrWhiteSpace(Address.Value))
                Address.Validate();

            ApartmentNumber.Validate();

            if (!string.IsNullOrWhiteSpace(CityOrTown.Value))
                CityOrTown.Validate();

            if (!string.IsNullOrWhiteSpace(State.Value))
                State.Validate();

            if (!string.IsNullOrWhiteSpace(ZipCode.Value))
                ZipCode.Validate();

            // A date equal to default(DateTime), that is DateTime.MinValue, is treated as empty,
            // like null.
            if (DateOfBirth.Value.HasValue && DateOfBirth.Value.Value != default(DateTime))
                DateOfBirth.Validate();

            if (!string.IsNullOrWhiteSpace(SocialSecurityNumber.Value))
                SocialSecurityNumber.Validate();

            EmployeeEmail.Validate();

            EmployeePhoneNumber.Validate();

            // Unknown is treated as no choice yet, so an untouched picker is left without an
            // error.
            if (SelectedSecurityQuestion.Value != I9SecurityQuestionEnum.Unknown)
                SelectedSecurityQuestion.Validate();

            if (!string.IsNullOrWhiteSpace(SecurityQuestionAnswer.Value))
                SecurityQuestionAnswer.Validate();
        }

        /// <summary>
        /// Each task sets the rule list, and where present IsRequired, on its own field.
        /// Task.WaitAll blocks the constructor until every task has finished, so construction
        /// completes only with all rules in place. If any task throws, WaitAll throws an
        /// AggregateException and the constructor fails.
        /// </summary>
        private void AddValidations()
        {
            Task.WaitAll(
                Task.Run(AddLastNameValidations),
                Task.Run(AddFirstNameValidations),
                Task.Run(AddMiddleInitialValidations),
                Task.Run(AddOtherLastNamesValidations),
                Task.Run(AddAddressValidations),
                Task.Run(AddApartmentNumberValidations),
                Task.Run(AddCityOrTownValidations),
                Task.Run(AddStateValidations),
                Task.Run(AddZipCodeValidations),
                Task.Run(AddDateOfBirthValidations),
                Task.Run(AddSocialSecurityNumberValidations),
                Task.Run(AddEmployeeEmailValidations),
                Task.Run(AddEmployeePhoneNumberValidations),
                Task.Run(AddSelectedSecurityQuestionValidation),
                Task.Run(AddSecurityQuestionAnswerValidation),
                Task.Run(AddCitizenshipAttestationValidations),
                Task.Run(AddPermanentResidentDocTypeValidations),
                Task.Run(AddPermanentResidentAlienRegistrationNumberValidations),
                Task.Run(AddPermanentResidentUscisNumberValidations),
                Task.Run(AddAlienDocTypeValidations),
                Task.Run(AddAlienWorkExpirationDateValidations),
                Task.Run(AddAlienAlienRegistrationNumberValidations),
                Task.Run(AddAlienUscisNumberValidations),
                Task.Run(AddAlienI94AdmissionsNumberValidations),
                Task.Run(AddAlienForeignPassportNumberValidations),
                Task.Run(AddAlienPassportCountryValidations),
                Task.Run(AddUsedPreparerTranslatorValidation),
                Task.Run(AddPreparerLastNameValidations),
                Task.Run(AddPreparerFirstNameValidations),
                Task.Run(AddPreparerAddressValidations),
                Task.Run(AddPreparerCityOrTownValidations),
                Task.Run(AddPreparerStateValidations),
                Task.Run(AddPreparerZipCodeValidations),
                Task.Run(() => { AddPreparerSelectedSecurityQuestionValidation(true); }),
                Task.Run(() => { AddPreparerSecurityQuestionAnswerValidation(true); })
            );
        }

        /// <summary>
        /// The 50-character limit always applies to the preparer answer, and the empty check is
        /// added only when the answer is required. The whole collection is replaced on each call,
        /// so switching back to optional removes the empty check again.
        /// </summary>
        private void AddPreparerSecurityQuestionAnswerValidation(bool isOptional)
        {
            var validations = new List<IValidationRule<string>>
            {
                new MaxLengthValidationRule(50, "Please enter a value that is less than 50 characters")
            };

            // Added after the length rule, so in required form the list has two rules and in
            // optional form it has one.
            if (!isOptional)
                validations.Add(new NotEmptyValidationRule("Please enter a value"));

            PreparerSecurityQuestionAnswer.Validations =
                new ValidationRulesCollection<string>(validations);

            PreparerSecurityQuestionAnswer.IsRequired = !isOptional;
        }

        /// <summary>
        /// Accepts only the five questions in the picker, so Unknown fails. isOptional is handed to
        /// the rule and mirrored in IsRequired, and both follow the preparer flag through
        /// UpdatePreparerSecurityQuestionIsRequired.
        /// </summary>
        private void AddPreparerSelectedSecurityQuestionValidation(bool isOptional)
        {
            PreparerSelectedSecurityQuestion.Validations =
                new ValidationRulesCollection<I9SecurityQuestionEnum>(
                    new List<IValidationRule<I9SecurityQuestionEnum>>
                    {
                        new MatchesAcceptedValuesValidationRule<I9SecurityQuestionEnum>(
                            "Please select a security question to answer",
                            new List<I9SecurityQuestionEnum>
                            {
                                I9SecurityQuestionEnum.MothersName,
                                I9SecurityQuestionEnum.FathersName,
                                I9SecurityQuestionEnum.CityBorn,
                                I9SecurityQuestionEnum.BDayOfSon,
                                I9SecurityQuestionEnum.BDayOfDaughter
                            }, isOptional)
                    });
            PreparerSelectedSecurityQuestion.IsRequired = !isOptional;
        }

        /// <summary>
        /// Unlike the preparer answer, the employee answer always carries the empty check and is
        /// always required.
        /// </summary>
        private void AddSecurityQuestionAnswerValidation()
        {
            SecurityQuestionAnswer.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value"),
                    new MaxLengthValidationRule(50, "Please enter a value that is less than 50 characters")
                });

            SecurityQuestionAnswer.IsRequired = true;
        }

        /// <summary>
        /// The same five accepted questions as the preparer version, with false passed to the rule
        /// and IsRequired set to true.
        /// </summary>
        private void AddSelectedSecurityQuestionValidation()
        {
            SelectedSecurityQuestion.Validations =
                new ValidationRulesCollection<I9SecurityQuestionEnum>(
                    new List<IValidationRule<I9SecurityQuestionEnum>>
                    {
                        new MatchesAcceptedValuesValidationRule<I9SecurityQuestionEnum>(
                            "Please select a security question to answer",
                            new List<I9SecurityQuestionEnum>
                            {
                                I9SecurityQuestionEnum.MothersName,
                                I9SecurityQuestionEnum.FathersName,
                                I9SecurityQuestionEnum.CityBorn,
                                I9SecurityQuestionEnum.BDayOfSon,
                                I9SecurityQuestionEnum.BDayOfDaughter
                            }, false)
                    });
            SelectedSecurityQuestion.IsRequired = true;
        }

        /// <summary>
        /// Exactly five digits, because the minimum and maximum lengths are both 5. For example,
        /// "1234" fails the minimum, "123456" fails the maximum and "12a45" fails the numbers-only
        /// rule.
        /// </summary>
        private void AddPreparerZipCodeValidations()
        {
            PreparerZipCode.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for zip code"),
                    new NumbersOnlyValidationRule("Please enter only numbers"),
                    new MinLengthValidationRule(5, "Please enter a 5 digit zip code"),
                    new MaxLengthValidationRule(5, "Please enter a 5 digit zip code")
                });

            PreparerZipCode.IsRequired = true;
        }

        /// <summary>
        /// Two or three letters, with no digits or symbols. For example, "TX" passes and "T1"
        /// fails.
        /// </summary>
        private void AddPreparerStateValidations()
        {
            PreparerState.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for state"),
                    new LettersOnlyValidationRule("Please enter a value without numbers or symbols", false),
                    new MinLengthValidationRule(2, "Please enter a state abbreviation"),
                    new MaxLengthValidationRule(3, "Please enter a state abbreviation")
                });
            PreparerState.IsRequired = true;
        }

        /// <summary>
        /// Letters, digits and spaces only, so "St. Louis" fails on the period.
        /// </summary>
        private void AddPreparerCityOrTownValidations()
        {
            PreparerCityOrTown.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for city or town"),
                    new RegularExpressionValidationRule("^[0-9a-zA-Z ]*$",
                        "Please enter a value without symbols", false),
                    new MaxLengthValidationRule(50, "Please enter a value with less than 50 characters")
                });
            PreparerCityOrTown.IsRequired = true;
        }

        /// <summary>
        /// Allows letters, digits, spaces, a hyphen, #, period, comma, semicolon, colon, straight
        /// and curly quotes, and a closing parenthesis, but no opening one. For example, "12 Main
        /// St., Apt #4" passes and "12 Main St (rear)" fails on the "(".
        /// </summary>
        private void AddPreparerAddressValidations()
        {
            PreparerAddress.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for address"),
                    new RegularExpressionValidationRule("^[0-9a-zA-Z \\-#.,;:‘’'\"“”)]*$", "Please enter a value.", false),
                    new MaxLengthValidationRule(250, "Please enter a value with less than 250 characters")
                });
            PreparerAddress.IsRequired = true;
        }

        /// <summary>
        /// Letters, spaces, hyphens and straight or curly apostrophes. For example, "O’Neil-Smith"
        /// passes and "Smith2" fails.
        /// </summary>
        private void AddPreparerLastNameValidations()
        {
            PreparerLastName.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for last name"),
                    new RegularExpressionValidationRule("^[a-zA-Z \\-’']*$",
                        "Please enter a value without numbers or symbols", false),
                    new MaxLengthValidationRule(50, "Please enter a value with less than 50 characters")
                });
            PreparerLastName.IsRequired = true;
        }

        /// <summary>
        /// Same character set and 50-character limit as the preparer last name.
        /// </summary>
        private void AddPreparerFirstNameValidations()
        {
            PreparerFirstName.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for first name"),
                    new RegularExpressionValidationRule("^[a-zA-Z \\-’']*$",
                        "Please enter a value without numbers or symbols", false),
                    new MaxLengthValidationRule(50, "Please enter a value with less than 50 characters")
                });
            PreparerFirstName.IsRequired = true;
        }

        /// <summary>
        /// No IsRequired is set for the preparer flag. Its single rule is what makes
        /// IsPreparerTranslatorSectionValid stop early when Validate returns false.
        /// </summary>
        private void AddUsedPreparerTranslatorValidation()
        {
            UsedPreparerOrTranslator.Validations =
                new ValidationRulesCollection<UsedPreparerEnum>(new List<IValidationRule<UsedPreparerEnum>>
                {
                    new NotUnknownUsedPreparerTranslatorValidationRule("Please select an option")
                });
        }

        /// <summary>
        /// Allows letters, spaces, parentheses, hyphens, commas, ô and apostrophes, so a name such
        /// as "Côte d'Ivoire" passes.
        /// </summary>
        private void AddAlienPassportCountryValidations()
        {
            AlienPassportCountry.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please select a passport issuing country"),
                    new RegularExpressionValidationRule("^[a-zA-Z \\(\\)\\-,ô'’]*$", "Please enter a valid value", true)
                });
            AlienPassportCountry.IsRequired = true;
        }

        /// <summary>
        /// Between 6 and 12 letters or digits with no symbols, although the pattern itself also
        /// admits spaces.
        /// </summary>
        private void AddAlienForeignPassportNumberValidations()
        {
            AlienForeignPassportNumber.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for passport number"),
                    new RegularExpressionValidationRule("^[0-9a-zA-Z ]*$", "Please enter only letters and numbers", false),
                    new MinLengthValidationRule(6, "Foreign passport must be 6-12 alpha-numeric characters"),
                    new MaxLengthValidationRule(12, "Foreign passport must be 6-12 alpha-numeric characters")
                });
            AlienForeignPassportNumber.IsRequired = true;
        }

        /// <summary>
        /// Exactly 11 digits, with no formatting step before validation.
        /// </summary>
        private void AddAlienI94AdmissionsNumberValidations()
        {
            AlienI94AdmissionNumber.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for I-94 admissions number"),
                    new NumbersOnlyValidationRule("Please enter only numbers"),
                    new MinLengthValidationRule(11, "Please enter 11 digits"),
                    new MaxLengthValidationRule(11, "Please enter 11 digits")
                });
            AlienI94AdmissionNumber.IsRequired = true;
        }

        /// <summary>
        /// Exactly nine digits. FormatUscisNumber pads 7- and 8-digit entries so that they can meet
        /// this rule.
        /// </summary>
        private void AddAlienUscisNumberValidations()
        {
            AlienUscisNumber.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for USCIS number"),
                    new NumbersOnlyValidationRule("Please enter only numbers"),
                    new MinLengthValidationRule(9, "Please enter a 9 digit number"),
                    new MaxLengthValidationRule(9, "Please enter a 9 digit number")
                });
            AlienUscisNumber.IsRequired = true;
        }

        /// <summary>
        /// Requires a capital "A" followed by exactly nine digits. For example, "A001234567"
        /// passes, which is the form FormatAlienRegistrationNumber produces.
        /// </summary>
        private void AddAlienAlienRegistrationNumberValidations()
        {
            AlienAlienRegistrationNumber.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for alien registration number"),
                    new RegularExpressionValidationRule("^A\\d{9}$", "Please enter a valid alien registration number", false)
                });
            AlienAlienRegistrationNumber.IsRequired = true;
        }

        /// <summary>
        /// The single rule checks the date is in the future, and IsRequired is false. The field is
        /// still validated with every alien document type.
        /// </summary>
        private void AddAlienWorkExpirationDateValidations()
        {
            AlienWorkExpirationDate.Validations =
                new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>
                {
                    new DateMustBeInTheFutureValidationRule("Please select a date in the future", true)
                });

            AlienWorkExpirationDate.IsRequired = false;
        }

        /// <summary>
        /// The same exact-nine-digit rules as the alien USCIS number, and the same padding runs
        /// before them.
        /// </summary>
        private void AddPermanentResidentUscisNumberValidations()
        {
            PermanentResidentUscisNumber.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for USCIS number"),
                    new NumbersOnlyValidationRule("Please enter only numbers"),
                    new MinLengthValidationRule(9, "Please enter a 9 digit number"),
                    new MaxLengthValidationRule(9, "Please enter a 9 digit number")
                });
            PermanentResidentUscisNumber.IsRequired = true;
        }

        /// <summary>
        /// The picker must hold a chosen document type. Validate on it gates all alien number
        /// checks.
        /// </summary>
        private void AddAlienDocTypeValidations()
        {
            AlienDocType.Validations =
                new ValidationRulesCollection<AlienDocTypeEnum>(new List<IValidationRule<AlienDocTypeEnum>>
                {
                    new NotUnknownAlienDocTypeValidationRule("Please select a document to provide")
                });
            AlienDocType.IsRequired = true;
        }

        /// <summary>
        /// Rejects an unchosen type. UpdateCitizenshipAttestation resets this picker to Unknown.
        /// </summary>
        private void AddPermanentResidentDocTypeValidations()
        {
            PermanentResidentDocType.Validations = new ValidationRulesCollection<PermanentResidentDocTypeEnum>(
                new List<IValidationRule<PermanentResidentDocTypeEnum>>
                {
                    new NotUnknownPermanentResidentDocTypeValidationRule(
                        "Please select a document to provide")
                });
            PermanentResidentDocType.IsRequired = true;
        }

        /// <summary>
        /// The first gate in IsCitizenshipAttestationSectionValid. No document field is checked
        /// until this passes.
        /// </summary>
        private void AddCitizenshipAttestationValidations()
        {
            CitizenshipAttestation.Validations =
                new ValidationRulesCollection<CitizenshipEnum>(new List<IValidationRule<CitizenshipEnum>>
                {
                    new NotUnknownCitizenshipStatusValidationRule("Please select at a citizenship status")
                });
            CitizenshipAttestation.IsRequired = true;
        }

        /// <summary>
        /// The same capital-"A"-plus-nine-digits pattern as the alien A-number.
        /// </summary>
        private void AddPermanentResidentAlienRegistrationNumberValidations()
        {
            PermanentResidentAlienRegistrationNumber.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for alien registration number"),
                    new RegularExpressionValidationRule("^A\\d{9}$",
                        "Please enter a valid alien registration number", false)
                });
            PermanentResidentAlienRegistrationNumber.IsRequired = true;
        }

        /// <summary>
        /// Accepts an optional "+" country code of one or two digits followed by a space, an
        /// optional area-code parenthesis, and space, period or hyphen separators. For example,
        /// "(555) 123-4567", "+1 555.123.4567" and "5551234567" all match. No IsRequired is set.
        /// </summary>
        private void AddEmployeePhoneNumberValidations()
        {
            EmployeePhoneNumber.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new RegularExpressionValidationRule(
                        @"^(\+\d{1,2}\s)?\(?\d{3}\)?[\s.-]?\d{3}[\s.-]?\d{4}$",
                        "Please enter a valid phone number",
                        true)
                });
        }

        /// <summary>
        /// A single email-format rule with no empty check and no IsRequired.
        /// </summary>
        private void AddEmployeeEmailValidations()
        {
            EmployeeEmail.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new EmailAddressValidationRule("Please enter a valid email address", true),
                });
        }

        /// <summary>
        /// The regular-expression rule here is the one IsEmployeeInfoSectionValid swaps out for
        /// masked input, so the two must stay distinguishable by exact type.
        /// </summary>
        private void AddSocialSecurityNumberValidations()
        {
            SocialSecurityNumber.IsRequired = true;

            // Accepts nine digits either with both dashes, such as "212-34-5678", or with none,
            // such as "212345678". Mixed forms like "212-345678" fail. The first group may not be
            // 000 or 666 or start with 9, the middle may not be 00 and the last group may not be
            // 0000. The listed sequential and repeated values are rejected separately, and 11
            // characters is the dashed length.
            SocialSecurityNumber.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for social security number"),
                    new ValueMustNotMatchValidationRule(new List<string>
                    {
                        "111111111",
                        "111-11-1111",
                        "123456789",
                        "123-45-6789"
                    }, "Please provide a valid SSN"),
                    new RegularExpressionValidationRule(
                        "^(?!(000|666|9))\\d{3}-(?!00)\\d{2}-(?!0000)\\d{4}$|^(?!(000|666|9))\\d{3}(?!00)\\d{2}(?!0000)\\d{4}$",
                        "Please provide a valid SSN", false),
                    new MaxLengthValidationRule(11, "Please enter a valid 9-digit number")
                });
        }

        /// <summary>
        /// A value must be present and must pass the 18-year age check.
        /// </summary>
        private void AddDateOfBirthValidations()
        {
            DateOfBirth.IsRequired = true;

            DateOfBirth.Validations =
                new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>
                {
                    new NotNullValidationRule("Please enter a value for date of birth"),
                    new MustBe18YearsOldValidationRule("You must be at least 18 years old")
                });
        }

        /// <summary>
        /// Exactly five digits, with the same rules as the preparer zip code.
        /// </summary>
        private void AddZipCodeValidations()
        {
            ZipCode.IsRequired = true;

            ZipCode.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for zip code"),
                    new NumbersOnlyValidationRule("Please enter only numbers"),
                    new MinLengthValidationRule(5, "Please enter a 5 digit zip code"),
                    new MaxLengthValidationRule(5, "Please enter a 5 digit zip code")
                });
        }

        /// <summary>
        /// Two or three letters, the same as the preparer state.
        /// </summary>
        private void AddStateValidations()
        {
            State.IsRequired = true;
            State.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for state"),
                    new LettersOnlyValidationRule("Please enter a value without numbers or symbols", false),
                    new MinLengthValidationRule(2, "Please enter a state abbreviation"),
                    new MaxLengthValidationRule(3, "Please enter a state abbreviation")
                });
        }

        /// <summary>
        /// Letters, digits and spaces, up to the 50-character limit.
        /// </summary>
        private void AddCityOrTownValidations()
        {
            CityOrTown.IsRequired = true;
            CityOrTown.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for city or town"),
                    new RegularExpressionValidationRule("^[0-9a-zA-Z ]*$",
                        "Please enter a value without symbols", false),
                    new MaxLengthValidationRule(50, "Please enter a value with less than 50 characters")
                });
        }

        /// <summary>
        /// Optional, with no empty check or IsRequired. If filled, it may hold letters, digits,
        /// spaces, hyphens, # and semicolons, up to 25 characters. For example, "4B" and "#12-C"
        /// pass.
        /// </summary>
        private void AddApartmentNumberValidations()
        {
            ApartmentNumber.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new RegularExpressionValidationRule("^[0-9a-zA-Z \\-#;]*$", "Please enter a valid value", true),
                    new MaxLengthValidationRule(25, "Please enter a value with less than 25 characters")
                });
        }

        /// <summary>
        /// The same character set and 250-character limit as the preparer address.
        /// </summary>
        private void AddAddressValidations()
        {
            Address.IsRequired = true;

            Address.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for address"),
                    new RegularExpressionValidationRule("^[0-9a-zA-Z \\-#.,;:‘’'\"“”)]*$", "Please enter a value.", false),
                    new MaxLengthValidationRule(250, "Please enter a value with less than 250 characters")
                });
        }

        /// <summary>
        /// Optional, using the same name character set as the last name and up to 50 characters.
        /// </summary>
        private void AddOtherLastNamesValidations()
        {
            OtherLastNamesUsed.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new RegularExpressionValidationRule("^[a-zA-Z \\-’']*$",
                        "Please enter a value without numbers or symbols", true),
                    new MaxLengthValidationRule(50, "Please enter a value with less than 50 characters")
                });
        }

        /// <summary>
        /// At most one character, and that character must be a letter.
        /// </summary>
        private void AddMiddleInitialValidations()
        {
            MiddleInitial.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new LettersOnlyValidationRule("Please enter a value without numbers or symbols", false),
                    new MaxLengthValidationRule(1, "Please enter only one letter")
                });
        }

        /// <summary>
        /// Required, with letters, spaces, hyphens and apostrophes up to 50 characters.
        /// </summary>
        private void AddFirstNameValidations()
        {
            FirstName.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for first name"),
                    new RegularExpressionValidationRule("^[a-zA-Z \\-’']*$",
                        "Please enter a value without numbers or symbols", false),
                    new MaxLengthValidationRule(50, "Please enter a value with less than 50 characters")
                });

            FirstName.IsRequired = true;
        }

        /// <summary>
        /// Same rules as the first name. A value change also refreshes CandidateESign through the
        /// constructor's subscription.
        /// </summary>
        private void AddLastNameValidations()
        {
            LastName.Validations =
                new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for last name"),
                    new RegularExpressionValidationRule("^[a-zA-Z \\-’']*$",
                        "Please enter a value without numbers or symbols", false),
                    new MaxLengthValidationRule(50, "Please enter a value with less than 50 characters")
                });

            LastName.IsRequired = true;
        }


        /// <summary>
        /// Copies the instance by serializing it with Newtonsoft.Json and reading the text back as
        /// a new object. The copy is created through the public parameterless constructor, so it
        /// gets its own event subscriptions and rule lists before the serialized values are
        /// applied.
        /// </summary>
        public II9Section1ViewModel Clone()
        {
            var jsonField = JsonConvert.SerializeObject(this);
            return JsonConvert.DeserializeObject<I9Section1ViewModel>(jsonField);
        }

        /// <summary>
        /// Detaches the five handlers from the wrappers currently held by the properties, mirroring
        /// the subscriptions made in the constructor.
        /// </summary>
        ~I9Section1ViewModel()
        {
            LastName.ValueChanged -= UpdateCandidateESign;
            FirstName.ValueChanged -= UpdateCandidateESign;

            PreparerFirstName.ValueChanged -= UpdatePreparerESign;
            PreparerLastName.ValueChanged -= UpdatePreparerESign;

            UsedPreparerOrTranslator.ValueChanged -= UpdatePreparerSecurityQuestionIsRequired;
        }
    }
}
