/*
 * Sets up the validation rules on the List A document fields of the I-9 Section 2 view model,
 * based on the selected List A document type. UpdateListAValidationRules resets the defaults
 * first, unless _settingListADocAsReceipt is set. It then sends control to one setter per document
 * type. Each setter writes titles, rule collections and required flags onto ListADoc1 to
 * ListADoc3, and records how many documents are needed in NumberRequiredDocs. For the types
 * handled with break, the three titles are then validated again and doc 1's receipt option is
 * worked out again. The flag also stops the receipt replacement EAD setter from overwriting the
 * TPS status.
 */
using System;
using System.Collections.Generic;
using System.Text;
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
        #region Validations
        /// <summary>
        /// Entry point for re-applying List A rules. The reset runs before the switch, so whatever
        /// a type-specific setter assigns is the last write to those fields. Moving the reset after
        /// the switch would overwrite the setter's values.
        /// </summary>
        private void UpdateListAValidationRules()
        {
            // While the List A document is being set as a receipt, the default reset is skipped.
            // Fields the setter does not touch keep their current rules and values instead of
            // being reset.
            if (!_settingListADocAsReceipt) 
            {
                SetDefaultListAValidations();
            }

            // Each case calls exactly one setter, or none. For example, ReceiptReplacementEadI766
            // with the receipt flag set skips the reset, runs its setter, keeps the current TPS
            // value, then falls through to title validation and the receipt-option update.
            switch (ListADocType)
            {
                case ListADocTypeEnum.UsPassport:
                    SetUsPassportValidationRules();
                    break;

                case ListADocTypeEnum.UsPassportCard:
                    SetUsPassportCardValidationRules();
                    break;

                case ListADocTypeEnum.AlienRegReceiptCardI551:
                    SetAlienRegReceiptCardI551ValidationRules();
                    break;

                case ListADocTypeEnum.PermResCardI551:
                    SetPermResCardI551ValidationRules();
                    break;

                case ListADocTypeEnum.ReceiptReplacementPermResCardI551:
                    SetReceiptReplacementPerResCardI551ValidationRules();
                    break;

                case ListADocTypeEnum.ForeignPassportI551Stamp:
                    SetForeignPassportI551StampValidationRules();
                    break;

                case ListADocTypeEnum.ForeignPassportMriv:
                    SetForeignPassportMrivValidationRules();
                    break;

                case ListADocTypeEnum.I94WithI551OrRefugeeStamp:
                    SetI94WithI551OrRefugeeStampValidationRules();
                    break;

                case ListADocTypeEnum.ExpiredEadEndorsedI20_180Day:
                    setExpiredEADEndorsedI20_180DayValidationRules();
                    break;

                case ListADocTypeEnum.EadI766:
                    SetI766ValidationRules();
                    break;

                case ListADocTypeEnum.ReceiptReplacementEadI766:
                    SetReceiptReplacementEadI766ValidationRules();
                    break;

                case ListADocTypeEnum.I797ReceiptNoticeWithEad:
                    SetI797ReceiptNoticeWithEadValidationRules();
                    break;

                case ListADocTypeEnum.ForeignPassportI94:
                    SetForeignPassportI94ValidationRules();
                    break;

                case ListADocTypeEnum.ForeignPassportDS2019I94_J1:
                    setForeignPassportDS2019I94_J1ValidationRules();
                    break;

                case ListADocTypeEnum.ReceiptReplacementForeignPassportDS2019I94_J1:
                    setReceiptRepForeignPassportDS2019I94_J1ValidationRules();
                    break;

                case ListADocTypeEnum.ForeignPassportI20I94_F1:
                    setForeignPassportI20I94_F1ValidationRules();
                    break;

                case ListADocTypeEnum.ReceiptReplacementForeignPassportI20I94_F1:
                    setReceiptRepForeignPassportI20I94_F1ValidationRules();
                    break;

                case ListADocTypeEnum.FsmPassportI94:
                    SetFsmPassportI94ValidationRules();
                    break;

                case ListADocTypeEnum.ReceiptFsmPassportI94:
                    SetReceiptFsmPassportI94ValidationRules();
                    break;

                case ListADocTypeEnum.RmiPassportI94:
                    SetRmiPassportI94ValidationRules();
                    break;

                case ListADocTypeEnum.ReceiptRmiPassportI94:
                    SetReceiptRmiPassportI94ValidationRules();
                    break;

                case ListADocTypeEnum.ForeignPassportI94Indefinite:
                    SetForeignPassportI94InfiniteValidationRules();
                    break;

                case ListADocTypeEnum.ForeignPassportI94RefugeeAsylee:
                    SetForeignPassportI94RefugeeAsyleeValidationRules();
                    break;

                case ListADocTypeEnum.RefugeeAsyleeI94WithPhoto:
                    SetRefugeeAsyleeI94WithPhotoValidationRules();
                    break;

                case ListADocTypeEnum.RefugeeAsyleeI94:
                    SetListADocRefugeeAsyleeI94ValidationRules();
                    break;

                // Returns at once with no setter. No titles are re-validated here and the receipt
                // option of doc 1 is left unchanged.
                case ListADocTypeEnum.RefugeeAsyleeListBandCDocs:
                    return;

                // No setter runs, but unlike the refugee B and C case, control still reaches the
                // title validation and the receipt-option update below.
                case ListADocTypeEnum.ListBAndCDocs:
                    break;

                // Any document type without a case lands here and returns early. Its titles are
                // not re-validated and the receipt option is not recomputed, so a new List A type
                // needs its own case to get that follow-up work.
                default:
                    return;
            }

            // All three titles are validated even when the chosen type only fills one or two
            // documents. This way every title's error state reflects the Validations just
            // assigned, or those left in place.
            ListADoc1.Title.Validate();
            ListADoc2.Title.Validate();
            ListADoc3.Title.Validate();
            // A new converter is created on each call and maps the document type straight to
            // whether doc 1 offers a receipt option. This line is reached only by cases that end
            // in break.
            ListADoc1.IsReceiptOptionAvailable = new ListADocHasReceiptOptionConverter().Convert(ListADocType);
        }

        /// <summary>
        /// Sets up the single List C document as a refugee or asylee I-94. The title is fixed and
        /// restricted to that one value, the issuing authority is required, the expiration flag is
        /// set to No, and one document is required.
        /// </summary>
        private void SetListCDocRefugeeAsyleeI94ValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.RefugeeAsyleeI94;
            // The accepted-values list holds one entry, so any title other than RefugeeAsyleeI94
            // fails with the given message.
            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>()
            {
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid title",
                    new List<ListCDocTypeEnum>()
                    {
                        ListCDocTypeEnum.RefugeeAsyleeI94,
                    })
            };
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListCDoc.IssuingAuthority.IsRequired = true;

            // The expiration flag is assigned directly. This method gives it no validation
            // collection or required marker.
            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
            NumberRequiredDocs = 1;            
        }

        /// <summary>
        /// Two-document combination: doc 1 is the RMI passport receipt and doc 2 is the I-94. Only
        /// doc 1 gets expiration rules here.
        /// </summary>
        private void SetReceiptRmiPassportI94ValidationRules()
        {
            ListADoc1.Title.Value = I9ListADocTitleEnum.ReceiptRmiPassport;
            ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>()
            {
                new RMIPassportListADocTitleValidationRule("Please select a valid document title")
            };
            ListADoc1.Title.IsRequired = true;

            ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListADoc1.IssuingAuthority.IsRequired = true;

            ListADoc1.DocNumber.IsRequired = true;

            // The expiration date carries both a missing-date rule and a future-date rule, each
            // with its own message. A cleared date and a past date are therefore reported
            // differently.
            ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>()
            {
                new NotNullValidationRule("Please enter a document expiration date"),
                new DateMustBeInTheFutureValidationRule("Please select a date in the future")
            };
            ListADoc1.ExpirationDate.IsRequired = true;

            // Doc 2's title is preset to the I-94 form and checked by the I-94 title rule. It gets
            // no expiration rules in this method.
            ListADoc2.Title.Value = I9ListADocTitleEnum.FormI94OrI94A;
            ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>()
            {
                new I94ListADocTitleValidationRule("Please select a valid document title")
            };
            ListADoc2.Title.IsRequired = true;

            ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListADoc2.IssuingAuthority.IsRequired = true;

            ListADoc2.DocNumber.IsRequired = true;

            // Two documents are required here, unlike the one-document receipt types further down.
            NumberRequiredDocs = 2;
        }

        /// <summary>
        /// F-1 receipt combination of three documents: doc 1 is the foreign passport receipt, doc 2
        /// is the I-94 with an expiration date, and doc 3 is the I-20. Doc 1 gets no expiration
        /// rules in this method.
        /// </summary>
        private void setReceiptRepForeignPassportI20I94_F1ValidationRules()
        {
            ListADoc1.Title.Value = I9ListADocTitleEnum.ReceiptForeignPassport;
            ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>()
            {
                new ForeignPassportListADocTitleValidationRule("Please select a valid document title")
            };
            ListADoc1.Title.IsRequired = true;

            ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListADoc1.IssuingAuthority.IsRequired = true;

            ListADoc1.DocNumber.IsRequired = true;

            ListADoc2.Title.Value = I9ListADocTitleEnum.FormI94OrI94A;
            ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>()
            {
                new I94ListADocTitleValidationRule("Please select a valid document title")
            };
            ListADoc2.Title.IsRequired = true;

            ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListADoc2.IssuingAuthority.IsRequired = true;

            ListADoc2.DocNumber.IsRequired = true;

            // Only the future-date rule is assigned here, with no not-null rule, unlike the other
            // expiration collections in this file. The field is still marked required.
            ListADoc2.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>()
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future")
            };
            ListADoc2.ExpirationDate.IsRequired = true;

            // The expiration flag is preset to Yes, and its rule accepts either Yes or No. It is
            // marked required but has NeedsValidation cleared; the same pattern appears on the TPS
            // status of the EAD receipt and the expiration flag of the PR card receipt.
            ListADoc2.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListADoc2.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>()
            {
                new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date",
                    new List<HasExpirationDateEnum>()
                    {
                        HasExpirationDateEnum.Yes,
                        HasExpirationDateEnum.No,
                    })
            };
            ListADoc2.HasExpirationDate.IsRequired = true;
            ListADoc2.HasExpirationDate.NeedsValidation = false;

            // The I-20 occupies the third slot, so this type fills all three document slots.
            ListADoc3.Title.Value = I9ListADocTitleEnum.FormI20;
            ListADoc3.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>()
            {
                new FormI20ListADocTitleValidationRule("Please select a valid document title")
            };
            ListADoc3.Title.IsRequired = true;

            ListADoc3.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListADoc3.IssuingAuthority.IsRequired = true;

            ListADoc3.DocNumber.IsRequired = true;

            NumberRequiredDocs = 3;
        }

        /// <summary>
        /// J-1 receipt combination: doc 1 is the foreign passport receipt, doc 2 is the DS-2019,
        /// and doc 3 is the I-94. Here the I-94 sits in slot 3 and carries the expiration rules,
        /// whereas the F-1 receipt puts the I-94 in slot 2.
        /// </summary>
        private void setReceiptRepForeignPassportDS2019I94_J1ValidationRules()
        {
            ListADoc1.Title.Value = I9ListADocTitleEnum.ReceiptForeignPassport;
            ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>()
            {
                new ForeignPassportListADocTitleValidationRule("Please select a valid document title")
            };
            ListADoc1.Title.IsRequired = true;

            ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListADoc1.IssuingAuthority.IsRequired = true;

            ListADoc1.DocNumber.IsRequired = true;

            ListADoc2.Title.Value = I9ListADocTitleEnum.Ds2019;
            ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>()
            {
                new DS2019ListADocTitleValidationRule("Please select a valid document title")
            };
            ListADoc2.Title.IsRequired = true;

            ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListADoc2.IssuingAuthority.IsRequired = true;

            ListADoc2.DocNumber.IsRequired = true;

            ListADoc3.Title.Value = I9ListADocTitleEnum.FormI94OrI94A;
            ListADoc3.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>()
            {
                new I94ListADocTitleValidationRule("Please select a valid document title")
            };
            ListADoc3.Title.IsRequired = true;

            ListADoc3.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListADoc3.IssuingAuthority.IsRequired = true;

            ListADoc3.DocNumber.IsRequired = true;

            // Doc 3's expiration uses both the not-null and future-date rules, so both an empty
            // date and a past date are rejected with separate messages.
            ListADoc3.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>()
            {
                new NotNullValidationRule("Please enter a document expiration date"),
                new DateMustBeInTheFutureValidationRule("Please select a date in the future")
            };
            ListADoc3.ExpirationDate.IsRequired = true;

            // Three documents are required, matching the three titles filled above.
            NumberRequiredDocs = 3;
        }

        /// <summary>
        /// Receipt for a replacement EAD: doc 1 carries the full rule set plus a TPS status. Doc 2
        /// is only a document number. NumberRequiredDocs stays at 1 even though doc 2's number is
        /// marked required.
        /// </summary>
        private void SetReceiptReplacementEadI766ValidationRules()
        {
            ListADoc1.Title.Value = I9ListADocTitleEnum.ReceiptReplacementEadI766;
            ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>()
            {
                new ReceiptReplacementEADI766ListADocTitleValidationRule("Please select a valid document title")
            };
            ListADoc1.Title.IsRequired = true;

            ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListADoc1.IssuingAuthority.IsRequired = true;

            ListADoc1.DocNumber.IsRequired = true;

            ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>()
            {
                new NotNullValidationRule("Please enter a document expiration date"),
                new DateMustBeInTheFutureValidationRule("Please select a date in the future")
            };
            ListADoc1.ExpirationDate.IsRequired = true;

            // The TPS status must be something other than Unknown for this rule to pass.
            ListADoc1.TpsExtensionStatus.Validations = new ValidationRulesCollection<TpsExtensionStatusEnum>()
            {
                new NotUnknownTpsStatusValidationRule("Please select the TPS status for this document")
            };

            // TPS defaults to No only on a normal type change. While switching to the receipt
            // form, the status already on doc 1 is kept.
            if(!_settingListADocAsReceipt)
            {
                ListADoc1.TpsExtensionStatus.Value = TpsExtensionStatusEnum.No;
            }

            ListADoc1.TpsExtensionStatus.IsRequired = true;
            ListADoc1.TpsExtensionStatus.NeedsValidation = false;

            // Doc 2's title is set to the number-only value, but this method assigns it no
            // Validations, unlike every other title set in this file.
            ListADoc2.Title.Value = I9ListADocTitleEnum.DocNumberOnly;            
            ListADoc2.DocNumber.IsRequired = true;

            NumberRequiredDocs = 1;
        }

        /// <summary>
        /// Receipt for a replacement permanent resident card: doc 1 has a required future
        /// expiration date and an expiration flag preset to Yes. Doc 2 holds only a required
        /// document number, and one document is counted as required.
        /// </summary>
        private void SetReceiptReplacementPerResCardI551ValidationRules()
        {
            ListADoc1.Title.Value = I9ListADocTitleEnum.ReceiptReplacementPermResCardI551;
            ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>()
            {
                new ReplacementPermResCardI551ListADocTitleValidationRule("Please select a valid document title")
            };
            ListADoc1.Title.IsRequired = true;

            ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListADoc1.IssuingAuthority.IsRequired = true;

            ListADoc1.DocNumber.IsRequired = true;

            // Only the future-date rule is used here, as in the F-1 receipt's I-94, so no not-null
            // rule is attached to this date.
            ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>()
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future")
            };
            ListADoc1.ExpirationDate.IsRequired = true;

            ListADoc1.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListADoc1.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>()
            {
                new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date",
                    new List<HasExpirationDateEnum>()
                    {
                        HasExpirationDateEnum.Yes,
                        HasExpirationDateEnum.No,
                    })
            };
            ListADoc1.HasExpirationDate.IsRequired = true;
            ListADoc1.HasExpirationDate.NeedsValidation = false;

            // The same number-only second slot as the EAD receipt: the title is set without rules,
            // and only the number is required.
            ListADoc2.Title.Value = I9ListADocTitleEnum.DocNumberOnly;
            ListADoc2.DocNumber.IsRequired = true;

            NumberRequiredDocs = 1;
        }

        /// <summary>
        /// Single refugee or asylee I-94: title, issuing authority and number are required, and no
        /// expiration rules are assigned by this method.
        /// </summary>
        private void SetListADocRefugeeAsyleeI94ValidationRules()
        {
            ListADoc1.Title.Value = I9ListADocTitleEnum.RefugeeAsyleeI94;
            ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>()
            {
                new RefugeeAsyleeI94ListADocTitleValidationRule("Please select a valid document title"),
            };
            ListADoc1.Title.IsRequired = true;

            ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListADoc1.IssuingAuthority.IsRequired = true;

            ListADoc1.DocNumber.IsRequired = true;

            NumberRequiredDocs = 1;
        }

        /// <summary>
        /// Same shape as the plain refugee I-94 setter, but with the with-photo title value and its
        /// own title rule. One document is required.
        /// </summary>
        private void SetRefugeeAsyleeI94WithPhotoValidationRules()
        {
            ListADoc1.Title.Value = I9ListADocTitleEnum.RefugeeAsyleeI94WithPhoto;
            ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>()
            {
                new RefugeeAsyleeI94PhotoListADocTitleValidationRule("Please select a valid document title"),
            };
            ListADoc1.Title.IsRequired = true;

            ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            };
            ListADoc1.IssuingAuthority.IsRequired = true;

            ListADoc1.DocNumber.IsRequired = true;

            NumberRequiredDocs = 1;
        }

        #endregion
    }
}
