/*
 * Holds the form state for one List C document: document type, issuing authority, document number
 * and expiration date. It uses the same validity, NeedsValidation and Errors logic as the List B
 * model, but the document type drives far more of the setup. SetDocNumberValidationRules decides
 * whether a number is required and which rules apply, and for one type it fills in and locks the
 * value. SetExpirationDateValidations picks a date rule per type, prefilling the date for one type
 * and dropping the check for others. Nothing in this class sets IsReceiptOptionAvailable; only
 * outside code assigns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraveRel.Core.Base;
using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.Models.Response;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using DraveRel.Validation.ValidationRules.I9;

namespace DraveRel.UI.Profile.ViewModels.I9
{
    public class I9ListCDocDataViewModel : BindableBase, II9ListCDocDataViewModel
    {
        private bool _docNumberIsEnabled;
        private string _docNumberPlaceholder;
        private bool _hasOptionalExpirationDate;
        private IList<I9GenericDocValidationResponse> _availableIssuingAuthorities = new List<I9GenericDocValidationResponse>();
        private IValidatableObject<string> _docNumber = new ValidatableObject<string>();
        private IValidatableObject<DateTime?> _expirationDate = new ValidatableObject<DateTime?>();
        private IValidatableObject<HasExpirationDateEnum> _hasExpirationDate = new ValidatableObject<HasExpirationDateEnum>();
        private IValidatableObject<string> _issuingAuthority = new ValidatableObject<string>();
        private IValidatableObject<ListCDocTypeEnum> _title = new ValidatableObject<ListCDocTypeEnum>();
        private bool _isReceiptOptionAvailable;

        public string DocNumberPlaceholder
        {
            get => _docNumberPlaceholder;
            set => SetProperty(ref _docNumberPlaceholder, value);
        }

        public IValidatableObject<ListCDocTypeEnum> Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public IValidatableObject<string> IssuingAuthority
        {
            get => _issuingAuthority;
            set => SetProperty(ref _issuingAuthority, value);
        }

        public IValidatableObject<string> DocNumber
        {
            get => _docNumber;
            set => SetProperty(ref _docNumber, value);
        }

        public IValidatableObject<DateTime?> ExpirationDate
        {
            get => _expirationDate;
            set => SetProperty(ref _expirationDate, value);
        }

        public IValidatableObject<HasExpirationDateEnum> HasExpirationDate
        {
            get => _hasExpirationDate;
            set => SetProperty(ref _hasExpirationDate, value);
        }

        /// <summary>
        /// Computed from the fields' current flags on each read, with no stored value of its own.
        /// </summary>
        public bool NeedsValidation => GetNeedsValidation();

        public bool IsValid => GetIsValid();

        public bool IsReceiptOptionAvailable
        {
            get => _isReceiptOptionAvailable;
            set => SetProperty(ref _isReceiptOptionAvailable, value);
        }

        /// <summary>
        /// Includes HasExpirationDate errors even though GetIsValid and Validate never consult that
        /// field.
        /// </summary>
        public IList<string> Errors =>
            Title.Errors
                .Concat(IssuingAuthority.Errors)
                .Concat(DocNumber.Errors)
                .Concat(ExpirationDate.Errors)
                .Concat(HasExpirationDate.Errors)
                .ToList();

        public IList<I9GenericDocValidationResponse> AvailableIssuingAuthorities
        {
            get => _availableIssuingAuthorities;
            set => SetProperty(ref _availableIssuingAuthorities, value);
        }

        public bool DocNumberIsEnabled
        {
            get => _docNumberIsEnabled;
            set => SetProperty(ref _docNumberIsEnabled, value);
        }
        
        public bool HasOptionalExpirationDate
        {
            get => _hasOptionalExpirationDate;

            set => SetProperty(ref _hasOptionalExpirationDate, value);
        }

        private bool GetNeedsValidation()
        {
            return Title.NeedsValidation
                   || IssuingAuthority.NeedsValidation
                   || DocNumber.NeedsValidation
                   || ExpirationDate.NeedsValidation;
        }

        /// <summary>
        /// Title only has to be valid. The other three fields must also be free of a
        /// pending-validation flag, so a field flagged but not yet validated makes the form
        /// invalid.
        /// </summary>
        private bool GetIsValid()
        {
            return Title.IsValid
                   && !IssuingAuthority.NeedsValidation
                   && IssuingAuthority.IsValid
                   && !DocNumber.NeedsValidation
                   && DocNumber.IsValid
                   && !ExpirationDate.NeedsValidation
                   && ExpirationDate.IsValid;
        }

        /// <summary>
        /// Each field is validated separately before the results are combined, so all four record
        /// their errors even when an earlier field fails.
        /// </summary>
        public bool Validate(bool runValidation = true)
        {
            if (!runValidation)
            {
                return GetIsValid();
            }
            
            var titleValid = Title.Validate();
            var issuingAuthorityValid = IssuingAuthority.Validate();
            var docNumberValid = DocNumber.Validate();
            var expirationDateValid = ExpirationDate.Validate();
            
            return titleValid && issuingAuthorityValid && docNumberValid && expirationDateValid;
        }

        /// <summary>
        /// HasExpirationDate is left untouched by both reset and clear.
        /// </summary>
        public void ClearErrorsAndReset()
        {
            Title.ClearErrorsAndReset();
            IssuingAuthority.ClearErrorsAndReset();
            DocNumber.ClearErrorsAndReset();
            ExpirationDate.ClearErrorsAndReset();
        }

        public void ClearErrors()
        {
            Title.ClearValidationErrors(true);
            IssuingAuthority.ClearValidationErrors(true);
            DocNumber.ClearValidationErrors(true);
            ExpirationDate.ClearValidationErrors(true);
        }

        /// <summary>
        /// The seven listed types make the number optional and every other type makes it required.
        /// DocNumberIsEnabled is turned on before the per-type branches, so only the FS-545 branch
        /// can turn it off again. Whichever branch runs replaces the whole rule set.
        /// </summary>
        public void SetDocNumberValidationRules(string docNumberValidationRegex, string errorMessage, ListCDocTypeEnum docType)
        {
            switch (docType)
            {
                case ListCDocTypeEnum.I94:
                case ListCDocTypeEnum.FS240ReportOfBirthOfCitizen:
                case ListCDocTypeEnum.I197UnitedStatesCitizenIdCard:
                case ListCDocTypeEnum.I185CanadianAmericanIndControlledBorderCrossingCard:
                case ListCDocTypeEnum.I94RInitialRefugeeTravelDoc:
                case ListCDocTypeEnum.I571RefugeeTravelDoc:
                case ListCDocTypeEnum.I327ReentryPermit:
                    DocNumber.IsRequired = false;
                    break;
                default:
                    DocNumber.IsRequired = true;
                    break;
            }
            
            DocNumberIsEnabled = true;
            
            if (docType == ListCDocTypeEnum.I94)
            {
                // Accepts exactly 11 digits, or 9 digits, one letter and one digit, with no
                // separators. For example, 12345678901 and 123456789A1 pass, while 123-45-6789
                // fails.
                DocNumber.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a document number"),
                    new MultipleRegularExpressionValidationRule(
                        new List<string>
                        {
                            @"^\d{11}$", @"^\d{9}[a-zA-Z]{1}\d{1}$"
                        }, 
                        "Doc number must be 11 digits or 9 digits followed by a letter and a number without dashes or a special character.",
                        false
                    )
                });
            }
            else if (docType == ListCDocTypeEnum.FS545CertReportOfBirth)
            {
                // The only accepted value is written in first, so the field passes without user
                // input. NeedsValidation false keeps the untouched field from failing GetIsValid,
                // and disabling the field stops edits. The literal here and the one in the rule
                // must stay equal.
                DocNumber.Value = "FS-545";
                DocNumber.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new MatchesAcceptedValuesValidationRule<string>(
                        "Please enter a valid document number", 
                        new List<string>
                        {
                            "FS-545"
                        }, 
                        true)
                });
                DocNumber.IsRequired = true;
                DocNumber.NeedsValidation = false;
                DocNumberIsEnabled = false;
            }
            else if (docType == ListCDocTypeEnum.UnrestrictedSSCard || docType == ListCDocTypeEnum.ReceiptUnrestrictedSSCard)
            {
                // The value must be non-empty and not one of the four listed values. It must have
                // three, two and four digits, with or without dashes, rejecting a first group of
                // 000, 666 or one starting with 9, a middle 00 and a final 0000. It may be at most
                // 11 characters. For example, 123-45-6788 passes, while 666-12-3456 and
                // 123-00-4567 fail.
                DocNumber.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for social security number"),
                    new ValueMustNotMatchValidationRule(new List<string>{"111111111", "111-11-1111", "123456789", "123-45-6789"}, "Please provide a valid SSN"),
                    new RegularExpressionValidationRule(@"^(?!(000|666|9))\d{3}-(?!00)\d{2}-(?!0000)\d{4}$|^(?!(000|666|9))\d{3}(?!00)\d{2}(?!0000)\d{4}$", "Please provide a valid SSN", false),
                    new MaxLengthValidationRule(11, "Please enter a valid 9-digit number"),
                });
            }
            else
            {
                // In this fallback, IsRequired comes from the switch above, so not-empty is added
                // only for required types. For example, I327ReentryPermit with a blank regex gets
                // only the 50-character limit.
                if (string.IsNullOrWhiteSpace(docNumberValidationRegex))
                {
                    var validations = new List<IValidationRule<string>>{
                        new MaxLengthValidationRule(50, "Please enter less than 50 characters")
                    };
                    if (DocNumber.IsRequired)
                    {
                        validations.Add(new NotEmptyValidationRule("Please enter a value"));
                    }
                    DocNumber.Validations = new ValidationRulesCollection<string>(validations);
                    return;
                }

                // Falls back to a default message when the caller's message is blank; the required
                // flag is passed into the pattern rule.
                var localErrorMessage = string.IsNullOrWhiteSpace(errorMessage)
                    ? "Please enter a valid document number"
                    : errorMessage;
            
                DocNumber.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>{
                    new RegularExpressionValidationRule(
                        docNumberValidationRegex, 
                        localErrorMessage,
                        DocNumber.IsRequired)
                });
            }

        }

        /// <summary>
        /// ListCNoExpirationDate true makes the date optional and raises HasOptionalExpirationDate.
        /// The switch then chooses the rule, and some branches override these flags.
        /// </summary>
        public void SetExpirationDateValidations(I9ListCDocDataModel listCDocData, ListCDocTypeEnum docType)
        {
            ExpirationDate.IsRequired = !listCDocData.ListCNoExpirationDate;
            HasOptionalExpirationDate = listCDocData.ListCNoExpirationDate;
            
            IValidationRule<DateTime?> validation;
            switch (docType)
            {
                // Both receipt types limit the date to at most 90 days out, with the no-expiration
                // flag passed to the rule.
                case ListCDocTypeEnum.ReceiptTribalDoc:
                case ListCDocTypeEnum.ReceiptReplacementEmploymentAuthDoc:
                    validation = new DateMustNotBeMoreThanNDaysOutValidationRule(90, "Please select a date that is no more than 90 days out", listCDocData.ListCNoExpirationDate);
                    break;
                case ListCDocTypeEnum.I765ApprovalNotice:
                    // This type gets one rule requiring a fixed date, and that same date is
                    // written as the value, so the field passes once validated. IsRequired is
                    // forced true whatever the model says. Returning early skips the shared
                    // assignment below, and the two date literals must stay equal.
                    ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>
                    {
                        new DateEqualsValidationRule(new DateTime(2020,12,1), "Please select a valid expiration date")
                    });
                    ExpirationDate.Value = new DateTime(2020,12,1);
                    ExpirationDate.IsRequired = true;
                    ExpirationDate.NeedsValidation = false;
                    return;
                // These types have no date check at all. The previous rules are cleared, and
                // because NeedsValidation is false the field does not block IsValid until
                // something re-flags it.
                case ListCDocTypeEnum.RefugeeAsyleeI94:
                case ListCDocTypeEnum.I94:
                    ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>());
                    // Forced optional here whatever ListCNoExpirationDate says.
                    ExpirationDate.IsRequired = false;
                    ExpirationDate.NeedsValidation = false;
                    return;
                default:
                    // Every type not listed above must have a future date unless the no-expiration
                    // flag relaxes the rule.
                    validation = new DateMustBeInTheFutureValidationRule("Please select a date in the future", listCDocData.ListCNoExpirationDate);
                    break;
            }
            
            ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>{
                validation
            });
            // Repeats the assignment from the top; on this path nothing in between has changed
            // IsRequired.
            ExpirationDate.IsRequired = !listCDocData.ListCNoExpirationDate;
        }
    }
}
