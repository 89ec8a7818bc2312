/*
 * Holds what the user enters for one List A identity document: title, issuing authority, number,
 * expiration, TPS status, and front and back images. Each of these is wrapped in a validatable
 * object that carries its own rules, errors and NeedsValidation flag. The view model rolls those
 * objects up: Errors joins their messages, while NeedsValidation and IsValid fold their states
 * into one answer. Callers set the rules before validating, because SetExpirationDateValidations
 * and SetDocNumberValidationRules replace the Validations collections and the doc-number rules
 * read DocNumber.IsRequired as it stands at call time. When Title is DocNumberOnly, only the title
 * and the number decide validity.
 */
using DraveRel.Enums;
using DraveRel.Models.Response;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DraveRel.Core.Base;

namespace DraveRel.UI.Profile.ViewModels.I9
{
    public class I9ListADocDataViewModel : BindableBase, II9ListADocDataViewModel
    {
        /// <summary>
        /// Starts as an empty list rather than null, so it can be enumerated before any caller
        /// assigns a real list.
        /// </summary>
        private IList<I9GenericDocValidationResponse> _availableIssuingAuthorities = new List<I9GenericDocValidationResponse>();
        /// <summary>
        /// Each field wrapper is created up front because Errors, GetNeedsValidation, GetIsValid,
        /// Validate and both clear methods dereference them without null checks. A setter given
        /// null would make all of those throw.
        /// </summary>
        private IValidatableObject<MediaFile> _backImage = new ValidatableObject<MediaFile>();
        private IValidatableObject<string> _docNumber = new ValidatableObject<string>();
        private IValidatableObject<DateTime?> _expirationDate = new ValidatableObject<DateTime?>();
        private IValidatableObject<MediaFile> _frontImage = new ValidatableObject<MediaFile>();
        private IValidatableObject<HasExpirationDateEnum> _hasExpirationDate = new ValidatableObject<HasExpirationDateEnum>();
        private IValidatableObject<string> _issuingAuthority = new ValidatableObject<string>();
        private IValidatableObject<TpsExtensionStatusEnum> _isTpsExtension = new ValidatableObject<TpsExtensionStatusEnum>();
        private IValidatableObject<I9ListADocTitleEnum> _title = new ValidatableObject<I9ListADocTitleEnum>();

        private string _docNumberPlaceholder;
        public string DocNumberPlaceholder
        {
            get => _docNumberPlaceholder;
            set => SetProperty(ref _docNumberPlaceholder, value);
        }

        public IValidatableObject<I9ListADocTitleEnum> Title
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
        /// Records the flag last passed to SetExpirationDateValidations, so the view can tell
        /// whether the date may be left blank.
        /// </summary>
        private bool _hasOptionalExpirationDate;
        public bool HasOptionalExpirationDate
        {
            get => _hasOptionalExpirationDate;
            set => SetProperty(ref _hasOptionalExpirationDate, value);
        }

        public IValidatableObject<MediaFile> FrontImage
        {
            get => _frontImage;
            set => SetProperty(ref _frontImage, value);
        }

        public IValidatableObject<MediaFile> BackImage
        {
            get => _backImage;
            set => SetProperty(ref _backImage, value);
        }

        /// <summary>
        /// Recomputed from the field wrappers on every read; nothing is cached.
        /// </summary>
        public bool NeedsValidation => GetNeedsValidation();

        public bool IsValid => GetIsValid();

        private bool _isReceiptOptionAvailable;
        public bool IsReceiptOptionAvailable
        {
            get => _isReceiptOptionAvailable;
            set => SetProperty(ref _isReceiptOptionAvailable, value);
        }

        public IValidatableObject<TpsExtensionStatusEnum> TpsExtensionStatus
        {
            get => _isTpsExtension;
            set => SetProperty(ref _isTpsExtension, value);
        }


        /// <summary>
        /// Builds a new list on each read, in fixed field order from Title through
        /// TpsExtensionStatus, so messages appear grouped by field. HasExpirationDate's errors are
        /// included here even though it plays no part in NeedsValidation or IsValid.
        /// </summary>
        public IList<string> Errors => Title.Errors.Concat(IssuingAuthority.Errors)
            .Concat(DocNumber.Errors)
            .Concat(ExpirationDate.Errors)
            .Concat(HasExpirationDate.Errors)
            .Concat(FrontImage.Errors)
            .Concat(BackImage.Errors)
            .Concat(TpsExtensionStatus.Errors)
            .ToList();

        public IList<I9GenericDocValidationResponse> AvailableIssuingAuthorities
        {
            get => _availableIssuingAuthorities;
            set => SetProperty(ref _availableIssuingAuthorities, value);
        }

        private bool _docNumberIsEnabled;
        public bool DocNumberIsEnabled
        {
            get => _docNumberIsEnabled;
            set => SetProperty(ref _docNumberIsEnabled, value);
        }

        /// <summary>
        /// Replaces any earlier expiration rules with a single future-date rule and ties
        /// required-ness to the flag. For example, true leaves the field optional (IsRequired
        /// false) and passes true into the rule; false makes the date required.
        /// </summary>
        public void SetExpirationDateValidations(bool hasOptionalExpirationDate)
        {
            ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", hasOptionalExpirationDate)
            });
            ExpirationDate.IsRequired = !hasOptionalExpirationDate;

            HasOptionalExpirationDate = hasOptionalExpirationDate;
        }

        /// <summary>
        /// True as soon as any one of the seven listed wrappers still needs validation;
        /// HasExpirationDate is not consulted.
        /// </summary>
        private bool GetNeedsValidation()
        {
            return Title.NeedsValidation ||
                   IssuingAuthority.NeedsValidation ||
                   DocNumber.NeedsValidation ||
                   ExpirationDate.NeedsValidation ||
                   FrontImage.NeedsValidation ||
                   BackImage.NeedsValidation ||
                   TpsExtensionStatus.NeedsValidation;
        }

        /// <summary>
        /// Reads the stored validity of the fields instead of re-running their rules, apart from
        /// Title, which is validated afresh. A field that still needs validation counts as invalid
        /// even if its last result was valid.
        /// </summary>
        private bool GetIsValid()
        {
            // A doc-number-only title ignores authority, expiration, images and TPS status, so
            // stale state in those fields cannot block it.
            if (Title.Value == I9ListADocTitleEnum.DocNumberOnly)
            {
                return Title.Validate() &&
                       !DocNumber.NeedsValidation && DocNumber.IsValid;
            }

            return Title.Validate() &&
                   !IssuingAuthority.NeedsValidation && IssuingAuthority.IsValid &&
                   !DocNumber.NeedsValidation && DocNumber.IsValid &&
                   !ExpirationDate.NeedsValidation && ExpirationDate.IsValid &&
                   !FrontImage.NeedsValidation && FrontImage.IsValid &&
                   !BackImage.NeedsValidation && BackImage.IsValid &&
                   !TpsExtensionStatus.NeedsValidation && TpsExtensionStatus.IsValid;
        }

        /// <summary>
        /// With runValidation false, this only reports the current state through GetIsValid and
        /// runs no field rules apart from Title's.
        /// </summary>
        public bool Validate(bool runValidation = true)
        {
            if (!runValidation) return GetIsValid();

            // Each Validate result is stored before the values are combined, so every field runs
            // its rules and fills its errors. Chaining the calls with && would stop at the first
            // failure and leave later fields without messages.
            var titleValidation = Title.Validate();
            var docNumberValidation = DocNumber.Validate();
            // Returns before validating the remaining fields, so their errors stay as they were
            // for doc-number-only titles.
            if (Title.Value == I9ListADocTitleEnum.DocNumberOnly)
            {
                return titleValidation &&
                       docNumberValidation;
            }

            // All five remaining fields are validated even if the title or number has already
            // failed.
            var issuingValidation = IssuingAuthority.Validate();
            var expirationValidation = ExpirationDate.Validate();
            var frontValidation = FrontImage.Validate();
            var backValidation = BackImage.Validate();
            var tpsValidation = TpsExtensionStatus.Validate();

            return titleValidation &&
                   issuingValidation &&
                   docNumberValidation &&
                   expirationValidation &&
                   frontValidation &&
                   backValidation &&
                   tpsValidation;
        }


        /// <summary>
        /// Resets every wrapper except HasExpirationDate; the placeholder and flag properties keep
        /// their values.
        /// </summary>
        public void ClearErrorsAndReset()
        {
            Title.ClearErrorsAndReset();
            IssuingAuthority.ClearErrorsAndReset();
            DocNumber.ClearErrorsAndReset();
            ExpirationDate.ClearErrorsAndReset();
            FrontImage.ClearErrorsAndReset();
            BackImage.ClearErrorsAndReset();
            TpsExtensionStatus.ClearErrorsAndReset();
        }

        /// <summary>
        /// Passes resetNeedsValidation to each wrapper, which lets a caller drop the messages while
        /// keeping fields marked as needing validation.
        /// </summary>
        public void ClearErrors(bool resetNeedsValidation = true)
        {
            Title.ClearValidationErrors(resetNeedsValidation);
            IssuingAuthority.ClearValidationErrors(resetNeedsValidation);
            DocNumber.ClearValidationErrors(resetNeedsValidation);
            ExpirationDate.ClearValidationErrors(resetNeedsValidation);
            FrontImage.ClearValidationErrors(resetNeedsValidation);
            BackImage.ClearValidationErrors(resetNeedsValidation);
            TpsExtensionStatus.ClearValidationErrors(resetNeedsValidation);
        }

        /// <summary>
        /// The branches are checked in order, so the document type wins over the title. US passport
        /// and passport card types use their fixed patterns whatever the regex argument says, and
        /// only the last branch uses docNumberValidationRegex and errorMessage. Each call
        /// re-enables DocNumber first; only the D/S branch disables it again.
        /// </summary>
        public void SetDocNumberValidationRules(string docNumberValidationRegex, string errorMessage, I9ListADocTitleEnum docTitle, ListADocTypeEnum docType)
        {
            DocNumberIsEnabled = true;
            if (docType == ListADocTypeEnum.UsPassport)
            {
                // For example, "123456789" and "A12345678" both match: one leading character
                // followed by eight digits, nine characters in all.
                DocNumber.Validations = new ValidationRulesCollection<string>(
                    new List<IValidationRule<string>>
                    {
                        new RegularExpressionValidationRule(@"^(([\d]{1}|[\W\w]{1})[\d]{8})$", "Passport number should be 9 digits long OR start with 1 letter, followed by 8 digits ")
                    });
                
            }
            else if (docType == ListADocTypeEnum.UsPassportCard)
            {
                // For example, "C12345" and "C1234ABC" match: a capital C followed by five to
                // eight letters or digits.
                DocNumber.Validations = new ValidationRulesCollection<string>(
                    new List<IValidationRule<string>>
                    {
                        new RegularExpressionValidationRule(@"^C[a-zA-Z0-9]{5,8}$", "Passport card number should the letter C followed by 8 digits")
                    });
                
            }
            else if ((docType == ListADocTypeEnum.ForeignPassportI20I94_F1 ||
                      docType == ListADocTypeEnum.ReceiptReplacementForeignPassportI20I94_F1 ||
                      docType == ListADocTypeEnum.ReceiptReplacementForeignPassportDS2019I94_J1 || 
                      docType == ListADocTypeEnum.ForeignPassportDS2019I94_J1) &&
                     (docTitle == I9ListADocTitleEnum.FormI20 ||
                      docTitle == I9ListADocTitleEnum.Ds2019 ||
                      docTitle == I9ListADocTitleEnum.FormI94OrI94A))
            {
                // For these student and exchange-visitor document types, a secondary title gets
                // the number pre-filled as D/S. The field is then locked, and NeedsValidation is
                // cleared so the pre-filled value does not show as pending.
                DocNumber.Value = "D/S";

                DocNumber.Validations = new ValidationRulesCollection<string>(
                    new List<IValidationRule<string>>
                    {
                        new RegularExpressionValidationRule(@"D/S$", "Please enter \"D/S\" for this field")
                    });

                DocNumber.IsRequired = true;
                DocNumber.NeedsValidation = false;
                DocNumberIsEnabled = false;
            }
            else if (docTitle == I9ListADocTitleEnum.ForeignPassport)
            {
                // A string of 5 or 13 characters fails the length rules; one of 6 to 12 letters,
                // digits or spaces passes all four rules.
                var foreignPassportRules = new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for passport number"),
                    new RegularExpressionValidationRule(@"^[0-9a-zA-Z ]*$", "Please enter only letters and numbers"),
                    new MinLengthValidationRule(6, "Foreign passport must be 6-12 alpha-numeric characters"),
                    new MaxLengthValidationRule(12, "Foreign passport must be 6-12 alpha-numeric characters")
                };

                // Reads IsRequired as it is at call time, so required-ness must be set before this
                // method runs.
                if (DocNumber.IsRequired)
                {
                    foreignPassportRules.Add(new NotEmptyValidationRule("Please enter a value"));
                }

                DocNumber.Validations = new ValidationRulesCollection<string>(foreignPassportRules);
            }
            else if (string.IsNullOrWhiteSpace(docNumberValidationRegex))
            {
                // With no pattern supplied, only a length cap applies, plus a non-empty rule when
                // the number is required.
                var rulesCollection = new List<IValidationRule<string>>
                {
                    new MaxLengthValidationRule(50, "Please enter less than 50 characters")
                };

                if (DocNumber.IsRequired)
                {
                    rulesCollection.Add(new NotEmptyValidationRule("Please enter a value"));
                }

                DocNumber.Validations = new ValidationRulesCollection<string>(rulesCollection);
            }
            else
            {
                // A blank or whitespace errorMessage falls back to the generic text, so the
                // supplied regex never fails without a message.
                var message = string.IsNullOrWhiteSpace(errorMessage) ? "Please enter a valid document number" : errorMessage;
                DocNumber.Validations = new ValidationRulesCollection<string>(
                    new List<IValidationRule<string>>
                    {
                        new RegularExpressionValidationRule(docNumberValidationRegex, message, DocNumber.IsRequired)
                    });
            }
        }
    }
}
