/*
 * Keeps the I-9 Section 2 document fields in a consistent validation state and collects their
 * error messages. UpdateListBValidationRules and UpdateListCValidationRules read the current
 * document type and reset the default validations unless a receipt flag is set. They then call one
 * setter per type, which fixes the title, its accepted values and which fields are required,
 * revalidate the title and record NumberRequiredDocs. The Set…HasExpirationDate methods swap a
 * document's expiration rules when the no-expiration choice changes. Validate chooses the List A
 * documents or the List B and C pair from ProvidedDocsType, and appends the representative and
 * employer field errors when IsAuthRepSectionValid(true) is false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Converter.I9;
using DraveRel.Core.Base;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using DraveRel.Validation.ValidationRules.I9;

namespace DraveRel.UI.Profile.ViewModels.I9
{
    public partial class I9Section2ViewModel : BindableBase, II9Section2ViewModel, ICloneable<II9Section2ViewModel>
    {
        #region Methods

        /// <summary>
        /// Toggles the List C document between its plain and receipt type and returns true only if
        /// ListCDocType actually changed. It returns false without touching anything when the user
        /// declines the receipt confirmation.
        /// </summary>
        public async Task<bool> ToggleListCDocReceiptAsync()
        {
            // The && short-circuits. When ListBDocIsReceiptConverter reports the List B document
            // as a receipt, no alert is shown and the toggle goes ahead. Otherwise the alert must
            // return true to continue.
            if (!new ListBDocIsReceiptConverter().Convert(ListBDocType) && !await ReceiptAlertConfirmationAsync())
            {
                return false;
            }

            // While this flag is set, UpdateListCValidationRules skips SetDefaultListCValidations.
            // If that method runs during the assignment below, it keeps the current List C rules
            // instead of wiping them.
            _settingListCDocAsReceipt = true;

            // The old type is kept so the result can report whether the converter produced a
            // different value. If the converter returns the same type, hasChanged is false.
            var currentListCDocType = ListCDocType;
            ListCDocType = ListCDocTypeReceiptToggleConverter.Convert(ListCDocType);

            var hasChanged = ListCDocType != currentListCDocType;

            // The title is revalidated against whatever rules now apply to the new type, before
            // the flag is cleared.
            ListCDoc.Title.Validate();

            // Lowering the flag restores normal behaviour, so later List C type changes reset the
            // defaults again.
            _settingListCDocAsReceipt = false;

            return hasChanged;
        }

        /// <summary>
        /// Applies the no-expiration choice to the first List A document. true makes ExpirationDate
        /// optional and sets HasExpirationDate to No. false makes it required and sets Yes. Then
        /// the date rule is rebuilt and run at once.
        /// </summary>
        public void SetListADoc1HasExpirationDate(bool hasNoExpirationDate)
        {
            if (hasNoExpirationDate)
            {
                ListADoc1.ExpirationDate.IsRequired = false;
                ListADoc1.HasExpirationDate.Value = HasExpirationDateEnum.No;
            }
            else
            {
                ListADoc1.ExpirationDate.IsRequired = true;
                ListADoc1.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            }

            // The collection is replaced, not extended, so any earlier rules on ExpirationDate are
            // dropped. The single future-date rule is given the same hasNoExpirationDate flag, so
            // it knows whether a missing date is acceptable.
            ListADoc1.ExpirationDate.Validations =
                new ValidationRulesCollection<System.DateTime?>(new List<IValidationRule<System.DateTime?>>
                {
                    new DateMustBeInTheFutureValidationRule("Please select a date in the future",
                        hasNoExpirationDate)
                });
            // Validating right away lets the error state reflect the new requirement without
            // waiting for the whole form to be validated.
            ListADoc1.ExpirationDate.Validate();
        }

        /// <summary>
        /// Same steps as SetListADoc1HasExpirationDate, applied to the second List A document.
        /// </summary>
        public void SetListADoc2HasExpirationDate(bool hasNoExpirationDate)
        {
            if (hasNoExpirationDate)
            {
                ListADoc2.ExpirationDate.IsRequired = false;
                ListADoc2.HasExpirationDate.Value = HasExpirationDateEnum.No;
            }
            else
            {
                ListADoc2.ExpirationDate.IsRequired = true;
                ListADoc2.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            }

            ListADoc2.ExpirationDate.Validations =
                new ValidationRulesCollection<System.DateTime?>(new List<IValidationRule<System.DateTime?>>
                {
                    new DateMustBeInTheFutureValidationRule("Please select a date in the future",
                        hasNoExpirationDate)
                });
            ListADoc2.ExpirationDate.Validate();
        }

        /// <summary>
        /// Same steps as SetListADoc1HasExpirationDate, applied to the third List A document.
        /// </summary>
        public void SetListADoc3HasExpirationDate(bool hasNoExpirationDate)
        {
            if (hasNoExpirationDate)
            {
                ListADoc3.ExpirationDate.IsRequired = false;
                ListADoc3.HasExpirationDate.Value = HasExpirationDateEnum.No;
            }
            else
            {
                ListADoc3.ExpirationDate.IsRequired = true;
                ListADoc3.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            }

            ListADoc3.ExpirationDate.Validations =
                new ValidationRulesCollection<System.DateTime?>(new List<IValidationRule<System.DateTime?>>
                {
                    new DateMustBeInTheFutureValidationRule("Please select a date in the future",
                        hasNoExpirationDate)
                });
            ListADoc3.ExpirationDate.Validate();
        }

        /// <summary>
        /// Same required and HasExpirationDate switch and rule replacement for the List B document.
        /// For example, passing true leaves the date optional, with HasExpirationDate set to No.
        /// </summary>
        public void SetListBDocHasExpirationDate(bool hasNoExpirationDate)
        {
            if (hasNoExpirationDate)
            {
                ListBDoc.ExpirationDate.IsRequired = false;
                ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
            }
            else
            {
                ListBDoc.ExpirationDate.IsRequired = true;
                ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            }

            ListBDoc.ExpirationDate.Validations =
                new ValidationRulesCollection<System.DateTime?>(new List<IValidationRule<System.DateTime?>>
                {
                    new DateMustBeInTheFutureValidationRule("Please select a date in the future",
                        hasNoExpirationDate)
                });
            ListBDoc.ExpirationDate.Validate();
        }

        /// <summary>
        /// Same required and HasExpirationDate switch and rule replacement for the List C document,
        /// followed by immediate validation of its expiration date.
        /// </summary>
        public void SetListCDocHasExpirationDate(bool hasNoExpirationDate)
        {
            if (hasNoExpirationDate)
            {
                ListCDoc.ExpirationDate.IsRequired = false;
                ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
            }
            else
            {
                ListCDoc.ExpirationDate.IsRequired = true;
                ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            }

            ListCDoc.ExpirationDate.Validations =
                new ValidationRulesCollection<System.DateTime?>(new List<IValidationRule<System.DateTime?>>
                {
                    new DateMustBeInTheFutureValidationRule("Please select a date in the future",
                        hasNoExpirationDate)
                });
            ListCDoc.ExpirationDate.Validate();
        }

        /// <summary>
        /// Returns every current Section 2 error message as a list, which is empty when nothing is
        /// wrong. Which documents are checked depends on ProvidedDocsType.
        /// </summary>
        public IList<string> Validate()
        {
            List<string> section2Errs;
            switch (ProvidedDocsType)
            {
                // Unknown stops here with one message. No document or representative fields are
                // validated in this case.
                case Section2ProvidingDocTypeEnum.Unknown:
                    return new List<string>
                    {
                        "It is unclear whether List A or List B & C document(s) are being used."
                    };
                // For List A, the three List A document slots supply the errors. For List B and C,
                // the two supporting documents supply them.
                case Section2ProvidingDocTypeEnum.ListA:
                    section2Errs = ValidateListADocs();
                    break;
                case Section2ProvidingDocTypeEnum.ListBandC:
                    section2Errs = ValidateListBAndCDocs();
                    break;
                // Any other enum value also returns a single message, without validating anything.
                default:
                    return new List<string>
                    {
                        "Unable to determine Section 2 validity"
                    };
            }

            // When IsAuthRepSectionValid(true) is true, only the document errors are returned.
            if (IsAuthRepSectionValid(true)) return section2Errs;
            // Otherwise the Errors of eleven fields are appended after the document errors, in
            // this fixed order. First day of employment, title, last and first name, employer
            // name, address, city, state, ZIP code, security question and answer.
            section2Errs = section2Errs.Concat(EmployeeFirstDay.Errors)
                .Concat(TitleOfEmployerOrAuthRep.Errors)
                .Concat(AuthRepLastName.Errors)
                .Concat(AuthRepFirstName.Errors)
                .Concat(EmployerName.Errors)
                .Concat(EmployerAddress.Errors)
                .Concat(EmployerCity.Errors)
                .Concat(EmployerState.Errors)
                .Concat(EmployerZipCode.Errors)
                .Concat(AuthRepSelectedSecurityQuestion.Errors)
                .Concat(AuthRepSecurityQuestionAnswer.Errors)
                .ToList();
            return section2Errs;
        }

        /// <summary>
        /// Counts both the plain and the receipt tribal document types of List B as tribal.
        /// </summary>
        public bool ListBIsTribalDoc()
        {
            return ListBDocType == ListBDocTypeEnum.ReceiptTribalDoc || ListBDocType == ListBDocTypeEnum.TribalDoc;
        }

        /// <summary>
        /// Counts both the plain and the receipt tribal document types of List C as tribal.
        /// </summary>
        public bool ListCIsTribalDoc()
        {
            return ListCDocType == ListCDocTypeEnum.ReceiptTribalDoc || ListCDocType == ListCDocTypeEnum.TribalDoc;
        }

        /// <summary>
        /// Both documents are validated with true before their Errors are read, so the lists
        /// reflect current values. List B messages come before List C messages.
        /// </summary>
        private List<string> ValidateListBAndCDocs()
        {
            ListBDoc.Validate(true);
            ListCDoc.Validate(true);
            return ListBDoc.Errors.Concat(ListCDoc.Errors).ToList();
        }

        /// <summary>
        /// Validates the List A slots in use and returns their combined error messages.
        /// </summary>
        private List<string> ValidateListADocs()
        {
            // When ListADocType is Unknown, no List A document is validated and an empty list is
            // returned.
            if (ListADocType == ListADocTypeEnum.Unknown) return new List<string>();

            // The first slot is always validated. The second and third are validated only when a
            // title other than Unknown has been chosen for them.
            ListADoc1.Validate(true);
            if (ListADoc2.Title.Value != I9ListADocTitleEnum.Unknown) ListADoc2.Validate(true);
            if (ListADoc3.Title.Value != I9ListADocTitleEnum.Unknown) ListADoc3.Validate(true);

            // The Errors of all three slots are concatenated in slot order, including the slots
            // that were skipped above.
            return ListADoc1.Errors.Concat(ListADoc2.Errors).Concat(ListADoc3.Errors).ToList();
        }

        /// <summary>
        /// Shows the receipt explanation with a Confirm button and returns the alert's boolean
        /// answer. ToggleListCDocReceiptAsync only continues when this is true.
        /// </summary>
        private async Task<bool> ReceiptAlertConfirmationAsync()
        {
            return await AlertHelper.DisplayAlert("Is this document a receipt?",
                "Only check this box if you have a receipt for a document replacement", "Confirm");
        }

        /// <summary>
        /// Sets the List B rules for the current ListBDocType, then refreshes the title validation,
        /// the receipt option and NumberRequiredDocs.
        /// </summary>
        private void UpdateListBValidationRules()
        {
            // Defaults are reset first, except while a List B receipt toggle is in progress, so
            // the type-specific setter starts from a known state.
            if (!_settingListBDocAsReceipt) SetDefaultListBValidations();

            // Most document types share a setter with their receipt variant. The plain type passes
            // false and the Receipt… type passes true. The tribal documents have separate setters
            // for each form.
            switch (ListBDocType)
            {
                case ListBDocTypeEnum.DriversLicense:
                    SetDriversLicenseValidationRules(false);
                    break;
                case ListBDocTypeEnum.IdCard:
                    SetIdCardValidationRules(false);
                    break;
                case ListBDocTypeEnum.GovId:
                    SetGovIdValidationRules(false);
                    break;
                case ListBDocTypeEnum.SchoolIdWithPhoto:
                    SetSchoolIdWithPhotoValidationRules(false);
                    break;
                case ListBDocTypeEnum.TribalDoc:
                    SetListBTribalDocValidationRules();
                    break;
                case ListBDocTypeEnum.VoterRegCard:
                    SetVoterRegCardValidationRules(false);
                    break;
                case ListBDocTypeEnum.UsMilitaryCard:
                    SetUsMilitaryCardValidationRules(false);
                    break;
                case ListBDocTypeEnum.UsMilitaryDraftRecord:
                    SetUsMilitaryDraftRecordValidationRules(false);
                    break;
                case ListBDocTypeEnum.MilitaryDependentIdCard:
                    SetMilitaryDependentIdCardValidationRules(false);
                    break;
                case ListBDocTypeEnum.USCGMerchantMariner:
                    SetUscgMerchantMarinerValidationRules(false);
                    break;
                case ListBDocTypeEnum.CanadianDriversLicense:
                    SetCanadianDriversLicenseValidationRules(false);
                    break;
                case ListBDocTypeEnum.ReceiptDriversLicense:
                    SetDriversLicenseValidationRules(true);
                    break;
                case ListBDocTypeEnum.ReceiptIdCard:
                    SetIdCardValidationRules(true);
                    break;
                case ListBDocTypeEnum.ReceiptGovId:
                    SetGovIdValidationRules(true);
                    break;
                case ListBDocTypeEnum.ReceiptSchoolIdWithPhoto:
                    SetSchoolIdWithPhotoValidationRules(true);
                    break;
                case ListBDocTypeEnum.ReceiptTribalDoc:
                    SetListBReceiptTribalDocValidationRules();
                    break;
                case ListBDocTypeEnum.ReceiptVoterRegCard:
                    SetVoterRegCardValidationRules(true);
                    break;
                case ListBDocTypeEnum.ReceiptUsMilitaryCard:
                    SetUsMilitaryCardValidationRules(true);
                    break;
                case ListBDocTypeEnum.ReceiptUsMilitaryDraftRecord:
                    SetUsMilitaryDraftRecordValidationRules(true);
                    break;
                case ListBDocTypeEnum.ReceiptMilitaryDependentIdCard:
                    SetMilitaryDependentIdCardValidationRules(true);
                    break;
                case ListBDocTypeEnum.ReceiptUSCGMerchantMariner:
                    SetUscgMerchantMarinerValidationRules(true);
                    break;
                case ListBDocTypeEnum.ReceiptCanadianDriversLicense:
                    SetCanadianDriversLicenseValidationRules(true);
                    break;
                // DocNumberOnly leaves the rules, the title, the receipt option and
                // NumberRequiredDocs unchanged.
                case ListBDocTypeEnum.DocNumberOnly:
                    return;
                // An unmatched type, for example Unknown if that value exists, sets
                // NumberRequiredDocs to -1 and skips the remaining steps.
                default:
                    NumberRequiredDocs = -1;
                    return;
            }

            // The title is validated after the setter has installed its rules, so it is checked
            // against the chosen type.
            ListBDoc.Title.Validate();

            // The converter decides from the type whether the receipt checkbox is offered.
            // NumberRequiredDocs becomes 2 for every type matched above.
            ListBDoc.IsReceiptOptionAvailable = new ListBDocHasReceiptOptionConverter().Convert(ListBDocType);
            NumberRequiredDocs = 2;
        }

        /// <summary>
        /// Does the List C counterpart of UpdateListBValidationRules, with the same reset,
        /// dispatch, title check, receipt option and NumberRequiredDocs steps.
        /// </summary>
        private void UpdateListCValidationRules()
        {
            // _settingListCDocAsReceipt is raised by ToggleListCDocReceiptAsync. While it is set,
            // the defaults are left alone.
            if (!_settingListCDocAsReceipt) SetDefaultListCValidations();

            switch (ListCDocType)
            {
                // Only the unrestricted Social Security card shares one setter between its plain
                // and receipt forms. The other receipt types have their own setters.
                case ListCDocTypeEnum.UnrestrictedSSCard:
                    SetUnrestrictedSsCardValidationRules(false);
                    break;
                case ListCDocTypeEnum.ReceiptUnrestrictedSSCard:
                    SetUnrestrictedSsCardValidationRules(true);
                    break;
                case ListCDocTypeEnum.FS240CertReportOfBirth:
                    SetFs240CertReportOfBirthValidationRules();
                    break;
                case ListCDocTypeEnum.FS545CertReportOfBirth:
                    SetFs545CertReportOfBirthValidationRules();
                    break;
                case ListCDocTypeEnum.DS1350CertReportOfBirth:
                    SetDs1350CertReportOfBirthValidationRules();
                    break;
                case ListCDocTypeEnum.BirthCertificate:
                    SetBirthCertificateValidationRules();
                    break;
                case ListCDocTypeEnum.TribalDoc:
                    SetListCTribalDocValidationRules();
                    break;
                case ListCDocTypeEnum.I197:
                    SetI197ValidationRules();
                    break;
                case ListCDocTypeEnum.I179:
                    SetI179ValidationRules();
                    break;
                case ListCDocTypeEnum.EmploymentAuthDocListC:
                    SetEmploymentAuthDocListCValidationRules();
                    break;
                case ListCDocTypeEnum.N560CertOfUsCitizenship:
                    SetN560CertOfUsCitizenshipValidationRules();
                    break;
                case ListCDocTypeEnum.N561CertOfUsCitizenship:
                    SetN561CertOfUsCitizenshipValidationRules();
                    break;
                case ListCDocTypeEnum.N550CertOfUsCitizenship:
                    SetN550CertOfUsCitizenshipValidationRules();
                    break;
                case ListCDocTypeEnum.N570CertOfUsCitizenship:
                    SetN570CertOfUsCitizenshipValidationRules();
                    break;
                case ListCDocTypeEnum.RefugeeAsyleeI94:
                    SetListCDocRefugeeAsyleeI94ValidationRules();
                    break;
                case ListCDocTypeEnum.ReceiptReplacementBirthCertificate:
                    SetReceiptReplacementBirthCertificateValidationRules();
                    break;
                case ListCDocTypeEnum.I327ReentryPermit:
                    SetI327ReentryPermitValidationRules();
                    break;
                case ListCDocTypeEnum.ReceiptTribalDoc:
                    SetListCReceiptTribalDocValidationRules();
                    break;
                case ListCDocTypeEnum.ReceiptReplacementEmploymentAuthDoc:
                    SetReceiptReplacementEmploymentAuthDocValidationRules();
                    break;
                case ListCDocTypeEnum.I94:
                    SetI94ValidationRules();
                    break;
                case ListCDocTypeEnum.I765ApprovalNotice:
                    SetI765ApprovalNoticeValidationRules();
                    break;
                // DocNumberOnly returns without touching the title, the receipt option or
                // NumberRequiredDocs.
                case ListCDocTypeEnum.DocNumberOnly:
                    return;
                // Unmatched types set NumberRequiredDocs to -1 and skip the title check and
                // receipt option update.
                default:
                    NumberRequiredDocs = -1;
                    return;
            }

            // The title is revalidated under the rules just installed, then the receipt option and
            // a count of 2 are recorded.
            ListCDoc.Title.Validate();

            ListCDoc.IsReceiptOptionAvailable = new ListCDocHasReceiptOptionConverter().Convert(ListCDocType);
            NumberRequiredDocs = 2;
        }

        /// <summary>
        /// Configures List C for the I-765 approval notice. The title is fixed to that type and an
        /// issuing authority is required. HasExpirationDate is left as it already was.
        /// </summary>
        private void SetI765ApprovalNoticeValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.I765ApprovalNotice;
            // The accepted-values list holds only the type just assigned, so the title passes
            // until it is changed to anything else.
            ListCDoc.Title.Validations =
                new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>
                {
                    new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please enter a valid title",
                        new List<ListCDocTypeEnum> {ListCDocTypeEnum.I765ApprovalNotice})
                });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations =
                new ValidationRulesCollection<string>(
                    new List<IValidationRule<string>>
                    {
                        new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                    });
            ListCDoc.IssuingAuthority.IsRequired = true;
        }

        /// <summary>
        /// Configures the I-94. It has the same title and issuing-authority rules as the other List
        /// C setters.
        /// </summary>
        private void SetI94ValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.I94;
            ListCDoc.Title.Validations =
                new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>
                {
                    new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please enter a valid title",
                        new List<ListCDocTypeEnum> {ListCDocTypeEnum.I94})
                });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations =
                new ValidationRulesCollection<string>(
                    new List<IValidationRule<string>>
                    {
                        new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                    });
            ListCDoc.IssuingAuthority.IsRequired = true;

            // The I-94 is marked as having no expiration date. No rule is installed on
            // HasExpirationDate here.
            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
        }

        /// <summary>
        /// Configures the receipt for a replacement employment authorization document, including an
        /// expiration-date choice that is required.
        /// </summary>
        private void SetReceiptReplacementEmploymentAuthDocValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.ReceiptReplacementEmploymentAuthDoc;
            ListCDoc.Title.Validations =
                new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>
                {
                    new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please enter a valid title",
                        new List<ListCDocTypeEnum>
                            {ListCDocTypeEnum.ReceiptReplacementEmploymentAuthDoc})
                });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations =
                new ValidationRulesCollection<string>(
                    new List<IValidationRule<string>>
                    {
                        new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                    });
            ListCDoc.IssuingAuthority.IsRequired = true;

            // The value starts at Yes, and the rule accepts either Yes or No, so both answers
            // pass.
            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListCDoc.HasExpirationDate.Validations =
                new ValidationRulesCollection<HasExpirationDateEnum>(new List<IValidationRule<HasExpirationDateEnum>>
                {
                    new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>(
                        "Please select whether this doc has an expiration date",
                        new List<HasExpirationDateEnum> {HasExpirationDateEnum.Yes, HasExpirationDateEnum.No})
                });
            ListCDoc.HasExpirationDate.IsRequired = true;
            // NeedsValidation is turned off for HasExpirationDate, even though it is marked
            // required and has a rule.
            ListCDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// Configures the I-327 reentry permit. Its expiration handling is the same as the
        /// replacement employment document receipt: Yes by default, Yes or No accepted, required,
        /// NeedsValidation off.
        /// </summary>
        private void SetI327ReentryPermitValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.I327ReentryPermit;
            ListCDoc.Title.Validations =
                new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>
                {
                    new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please enter a valid title",
                        new List<ListCDocTypeEnum> {ListCDocTypeEnum.I327ReentryPermit})
                });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations =
                new ValidationRulesCollection<string>(
                    new List<IValidationRule<string>>
                    {
                        new IssuingAuthorityValidationRule("Please enter a valid issuing authority")
                    });
            ListCDoc.IssuingAuthority.IsRequired = true;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListCDoc.HasExpirationDate.Validations =
                new ValidationRulesCollection<HasExpirationDateEnum>(new List<IValidationRule<HasExpirationDateEnum>>
                {
                    new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>(
                        "Please select whether this doc has an expiration date",
                        new List<HasExpirationDateEnum> {HasExpirationDateEnum.Yes, HasExpirationDateEnum.No})
                });
            ListCDoc.HasExpirationDate.IsRequired = true;
            ListCDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// Configures the receipt for a replacement birth certificate. Only the title and issuing
        /// authority are set, and HasExpirationDate is left as it already was.
        /// </summary>
        private void SetReceiptReplacementBirthCertificateValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.ReceiptReplacementBirthCertificate;
            ListCDoc.Title.Validations =
                new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>
                {
                    new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid title",
                        new List<ListCDocTypeEnum> {ListCDocTypeEnum.ReceiptReplacementBirthCertificate})
                });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations =
                new ValidationRulesCollection<string>(
                    new List<IValidationRule<string>>
                    {
                        new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                    });
            ListCDoc.IssuingAuthority.IsRequired = true;
        }

        /// <summary>
        /// Configures the N-570 form. The title is fixed to that type, an issuing authority is
        /// required and the document is marked as having no expiration date.
        /// </summary>
        private void SetN570CertOfUsCitizenshipValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.N570CertOfUsCitizenship;
            ListCDoc.Title.Validations =
                new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>
                {
                    new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid document title",
                        new List<ListCDocTypeEnum> {ListCDocTypeEnum.N570CertOfUsCitizenship})
                });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations =
                new ValidationRulesCollection<string>(
                    new List<IValidationRule<string>>
                    {
                        new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                    });
            ListCDoc.IssuingAuthority.IsRequired = true;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
        }

        /// <summary>
        /// Configures the N-550 form in the same way as N-570, with only the accepted title value
        /// differing.
        /// </summary>
        private void SetN550CertOfUsCitizenshipValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.N550CertOfUsCitizenship;
            ListCDoc.Title.Validations =
                new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>
                {
                    new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid document title",
                        new List<ListCDocTypeEnum> {ListCDocTypeEnum.N550CertOfUsCitizenship})
                });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations =
                new ValidationRulesCollection<string>(
                    new List<IValidationRule<string>>
                    {
                        new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                    });
            ListCDoc.IssuingAuthority.IsRequired = true;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
        }

        #endregion
    }
}
