/*
 * Holds the form state for one List B document: a document type (Title), an issuing authority, a
 * document number and an expiration date. Each of these is a validatable object that carries its
 * own value, rules, errors and flags. A change to the Title value recomputes
 * IsReceiptOptionAvailable through the receipt-option converter. SetDocNumberValidationRules and
 * SetExpirationDateValidations install the rules that Validate later runs. IsValid,
 * NeedsValidation and Errors are recomputed from the fields on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraveRel.Converter.I9;
using DraveRel.Core.Base;
using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.Models.Response;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;

namespace DraveRel.UI.Profile.ViewModels.I9
{
    public class I9ListBDocDataViewModel : BindableBase, II9ListBDocDataViewModel
    {
        private readonly ListBDocHasReceiptOptionConverter _hasReceiptOptionConverter =
            new ListBDocHasReceiptOptionConverter();
        
        private bool _docNumberIsEnabled;
        private string _docNumberPlaceholder;
        private IList<I9GenericDocValidationResponse> _availableIssuingAuthorities =
            new List<I9GenericDocValidationResponse>();
        /// <summary>
        /// Each field starts as its own new validatable object. The properties below expose them,
        /// and assigning a replacement goes through SetProperty.
        /// </summary>
        private IValidatableObject<string> _docNumber = new ValidatableObject<string>();
        private IValidatableObject<DateTime?> _expirationDate = new ValidatableObject<DateTime?>();
        private IValidatableObject<HasExpirationDateEnum> _hasExpirationDate = new ValidatableObject<HasExpirationDateEnum>();
        private IValidatableObject<ListBDocTypeEnum> _title = new ValidatableObject<ListBDocTypeEnum>();
        private IValidatableObject<string> _issuingAuthority = new ValidatableObject<string>();
        
        public I9ListBDocDataViewModel()
        {
            // Only the Title object held at construction gets this handler. An object assigned
            // later through the Title setter is not subscribed.
            Title.ValueChanged += updateIsReceiptOptionAvailable;
        }

        /// <summary>
        /// Runs on each Title value change and stores the converter's result for the new document
        /// type.
        /// </summary>
        private void updateIsReceiptOptionAvailable(object sender, EventArgs e)
        {
            IsReceiptOptionAvailable = _hasReceiptOptionConverter.Convert(Title.Value);
        }

        /// <summary>
        /// True when any of the four main fields is flagged. HasExpirationDate is not consulted.
        /// </summary>
        private bool getNeedsValidation()
        {
            return Title.NeedsValidation
                   || IssuingAuthority.NeedsValidation
                   || DocNumber.NeedsValidation
                   || ExpirationDate.NeedsValidation;
        }

        /// <summary>
        /// Title only has to be valid. The other three fields must also not be pending validation,
        /// so a field that is flagged but not yet validated makes the whole form invalid. For
        /// example, DocNumber.IsValid true with NeedsValidation true gives false. HasExpirationDate
        /// is not checked here.
        /// </summary>
        private bool getIsValid()
        {
            return Title.IsValid
                   && !IssuingAuthority.NeedsValidation
                   && IssuingAuthority.IsValid
                   && !DocNumber.NeedsValidation
                   && DocNumber.IsValid
                   && !ExpirationDate.NeedsValidation
                   && ExpirationDate.IsValid;
        }

        public string DocNumberPlaceholder
        {
            get => _docNumberPlaceholder;
            set => SetProperty(ref _docNumberPlaceholder, value);
        }

        public IValidatableObject<ListBDocTypeEnum> Title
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

        public bool NeedsValidation => getNeedsValidation();

        public bool IsValid => getIsValid();

        public bool IsReceiptOptionAvailable
        {
            get => _isReceiptOptionAvailable;
            set => SetProperty(ref _isReceiptOptionAvailable, value);
        }

        /// <summary>
        /// Builds a new list on each read, with Title's errors first. It includes HasExpirationDate
        /// even though the validity checks ignore that field.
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

        /// <summary>
        /// With runValidation false, no rules run and the current state is read. Otherwise each
        /// field validates into its own variable before the results are combined. This way every
        /// field runs its rules and records its errors even when an earlier field fails, which a
        /// chained &amp;&amp; would skip.
        /// </summary>
        public bool Validate(bool runValidation = true)
        {
            if (!runValidation)
            {
                return getIsValid();
            }

            var titleValid = Title.Validate();
            var issuingAuthorityValid = IssuingAuthority.Validate();
            var docNumberValid = DocNumber.Validate();
            var expirationDateValid = ExpirationDate.Validate();
            
            return titleValid && issuingAuthorityValid && docNumberValid && expirationDateValid;
        }

        /// <summary>
        /// Only the four main fields are reset; HasExpirationDate keeps its state.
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
        /// Enables the number field and marks it required, then replaces any earlier rule set. With
        /// a blank regex, the rules are a 50-character maximum plus not-empty; not-empty is added
        /// because IsRequired was just set. With a regex, a single pattern rule is used, taking the
        /// caller's message or a default when that message is blank.
        /// </summary>
        public void SetDocNumberValidationRules(string docNumberValidationRegex, string errorMessage)
        {
            DocNumberIsEnabled = true;
            DocNumber.IsRequired = true;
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

        /// <summary>
        /// ListBNoExpirationDate true makes the date optional and raises HasOptionalExpirationDate.
        /// A tribal-document receipt limits the date to at most 90 days out, and every other type
        /// needs a future date. The no-expiration flag is handed to the chosen rule.
        /// </summary>
        public void SetExpirationDateValidations(I9ListBDocDataModel listBDocData, ListBDocTypeEnum docType)
        {
            var noExpirationDate = listBDocData.ListBNoExpirationDate;
            ExpirationDate.IsRequired = !noExpirationDate;
            HasOptionalExpirationDate = noExpirationDate;
            
            IValidationRule<DateTime?> validation;
            if (docType == ListBDocTypeEnum.ReceiptTribalDoc)
            {
                validation = new DateMustNotBeMoreThanNDaysOutValidationRule(90, "Please select a date that is no more than 90 days out", noExpirationDate);
            }
            else
            {
                validation = new DateMustBeInTheFutureValidationRule("Please select a date in the future", noExpirationDate);
            }
            
            ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>{
                validation
            });
        }
        
        private bool _hasOptionalExpirationDate;

        public bool HasOptionalExpirationDate
        {
            get => _hasOptionalExpirationDate;

            set => SetProperty(ref _hasOptionalExpirationDate, value);
        }
        
        private bool _isReceiptOptionAvailable;

        /// <summary>
        /// Detaches the handler from whatever object Title holds when the finalizer runs.
        /// </summary>
        ~I9ListBDocDataViewModel()
        {
            Title.ValueChanged -= updateIsReceiptOptionAvailable;
        }
    }
}
