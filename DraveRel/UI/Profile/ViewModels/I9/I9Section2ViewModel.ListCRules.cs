/*
 * Each method here sets up one document type on the shared ListCDoc field set, or on ListBDoc for
 * the last two. It presets the Title value and replaces the Title rules with a rule that accepts
 * only that one document type. It also installs issuing-authority rules, marks fields as required,
 * and presets the expiration-date choice. Calling a second setter overwrites the Title,
 * IssuingAuthority and HasExpirationDate rules the first one installed. DocNumber and
 * ExpirationDate rules are only touched by SetDefaultListCValidations, so they keep whatever it
 * left there.
 */
using System;
using System.Collections.Generic;
using DraveRel.Core.Base;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation;
using DraveRel.Validation.ValidationRules;
using DraveRel.Validation.ValidationRules.I9;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9
{
    public partial class I9Section2ViewModel : BindableBase, II9Section2ViewModel, ICloneable<II9Section2ViewModel>
    {
        /// <summary>
        /// Sets up List C for the N561 certificate: the title is fixed to N561, the issuing
        /// authority must pass IssuingAuthorityValidationRule, and the expiration choice is preset
        /// to No with no rule attached to it.
        /// </summary>
        private void SetN561CertOfUsCitizenshipValidationRules()
        {
            // The title value is assigned here, so the single-value rule below passes for it as
            // written. If Title is later changed to any other ListCDocTypeEnum member, validation
            // fails with the given message until another setter runs.
            ListCDoc.Title.Value = ListCDocTypeEnum.N561CertOfUsCitizenship;

            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid document title", new List<ListCDocTypeEnum>{ ListCDocTypeEnum.N561CertOfUsCitizenship })
            });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            });
            ListCDoc.IssuingAuthority.IsRequired = true;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
        }


        /// <summary>
        /// Follows the same pattern as the N561 setup, but the only accepted title is
        /// N560CertOfUsCitizenship.
        /// </summary>
        private void SetN560CertOfUsCitizenshipValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.N560CertOfUsCitizenship;

            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid document title", new List<ListCDocTypeEnum>{ ListCDocTypeEnum.N560CertOfUsCitizenship })
            });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            });
            ListCDoc.IssuingAuthority.IsRequired = true;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
        }

        /// <summary>
        /// Unlike the certificate setups, this document can expire, so the expiration choice is
        /// preset to Yes and gets a rule of its own.
        /// </summary>
        private void SetEmploymentAuthDocListCValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.EmploymentAuthDocListC;

            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid document title", new List<ListCDocTypeEnum>{ ListCDocTypeEnum.EmploymentAuthDocListC })
            });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            });
            ListCDoc.IssuingAuthority.IsRequired = true;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;

            // The accepted list holds both Yes and No, so the user may switch the preset Yes to No
            // without failing. Any HasExpirationDate value outside those two fails with the
            // selection message.
            ListCDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(new List<IValidationRule<HasExpirationDateEnum>> {
                new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum> { HasExpirationDateEnum.Yes, HasExpirationDateEnum.No })
            });
            ListCDoc.HasExpirationDate.IsRequired = true;
            // NeedsValidation is cleared right after the Yes preset. Every method in this file
            // that presets Yes on HasExpirationDate does the same.
            ListCDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// Sets up the I179 document: a single accepted title, an IssuingAuthorityValidationRule
        /// check, and expiration preset to No.
        /// </summary>
        private void SetI179ValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.I179;

            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid document title", new List<ListCDocTypeEnum>{ ListCDocTypeEnum.I179 })
            });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            });
            ListCDoc.IssuingAuthority.IsRequired = true;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
        }

        /// <summary>
        /// Sets up the I197 document with the same rules as the I179 setup, differing only in the
        /// accepted title.
        /// </summary>
        private void SetI197ValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.I197;

            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid document title", new List<ListCDocTypeEnum>{ ListCDocTypeEnum.I197 })
            });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            });
            ListCDoc.IssuingAuthority.IsRequired = true;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
        }

        /// <summary>
        /// Sets up the tribal document. The issuing authority here is free text checked by three
        /// rules instead of IssuingAuthorityValidationRule, and the expiration choice is preset to
        /// Yes with a Yes/No rule.
        /// </summary>
        private void SetListCTribalDocValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.TribalDoc;

            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid document title", new List<ListCDocTypeEnum>{ ListCDocTypeEnum.TribalDoc })
            });
            ListCDoc.Title.IsRequired = true;
            // Title.NeedsValidation is cleared here, whereas the other List C setups leave it as
            // is.
            ListCDoc.Title.NeedsValidation = false;

            // The rules run as one collection: the value must be non-empty, is limited by a
            // maximum-length rule with 50 as its argument, and may contain only letters and
            // spaces. For example, "Tribe 7" fails the pattern because of the digit, and an empty
            // string fails the first rule.
            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new NotEmptyValidationRule("Please enter an issuing authority"),
                new MaxLengthValidationRule(50, "Please enter a value with less than 50 characters"),
                new RegularExpressionValidationRule("^[a-zA-Z ]+$", "Please enter only letters")
            });
            // The preset text is 31 characters of letters and spaces, so it satisfies all three
            // rules above. Because the rules come before the value here, the preset is already
            // covered by the free-text checks when it is written.
            ListCDoc.IssuingAuthority.Value = "Native American Tribal Document";
            ListCDoc.IssuingAuthority.IsRequired = true;
            // IssuingAuthority.NeedsValidation is cleared after the preset value is written,
            // matching what is done for Title in this method.
            ListCDoc.IssuingAuthority.NeedsValidation = false;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;

            // Accepts Yes or No, so the preset Yes can be changed to No without failing the rule.
            ListCDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(new List<IValidationRule<HasExpirationDateEnum>>
            {
                new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum> { HasExpirationDateEnum.Yes, HasExpirationDateEnum.No })
            });
            ListCDoc.HasExpirationDate.IsRequired = true;
            ListCDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// Sets up the receipt form of the tribal document. The title and free-text
        /// issuing-authority rules are the same as for SetListCTribalDocValidationRules, but this
        /// method does not assign HasExpirationDate.
        /// </summary>
        private void SetListCReceiptTribalDocValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.ReceiptTribalDoc;

            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid document title", new List<ListCDocTypeEnum>{ ListCDocTypeEnum.ReceiptTribalDoc })
            });
            ListCDoc.Title.IsRequired = true;
            ListCDoc.Title.NeedsValidation = false;

            // These are the same three free-text rules as in the tribal setup: non-empty, a
            // maximum-length argument of 50, and letters and spaces only.
            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new NotEmptyValidationRule("Please enter an issuing authority"),
                new MaxLengthValidationRule(50, "Please enter a value with less than 50 characters"),
                new RegularExpressionValidationRule("^[a-zA-Z ]+$", "Please enter only letters")
            });
            ListCDoc.IssuingAuthority.Value = "Native American Tribal Document";
            ListCDoc.IssuingAuthority.IsRequired = true;
            ListCDoc.IssuingAuthority.NeedsValidation = false;
        }

        /// <summary>
        /// Sets up a birth certificate: a single accepted title, an issuing authority checked by
        /// IssuingAuthorityValidationRule, and expiration preset to No. The IsRequired flags are
        /// set only on Title here.
        /// </summary>
        private void SetBirthCertificateValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.BirthCertificate;

            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please enter a valid document title", new List<ListCDocTypeEnum>{ ListCDocTypeEnum.BirthCertificate })
            });
            ListCDoc.Title.IsRequired = true;

            // IssuingAuthority.IsRequired is not assigned in this method, so it keeps whatever
            // value an earlier call left on it.
            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new IssuingAuthorityValidationRule("Please enter a valid issuing authority")
            });

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
        }


        /// <summary>
        /// Sets up the DS1350 report of birth: a single accepted title, the issuing-authority rule
        /// marked required, and expiration preset to No.
        /// </summary>
        private void SetDs1350CertReportOfBirthValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.DS1350CertReportOfBirth;

            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please enter a valid document title", new List<ListCDocTypeEnum>{ ListCDocTypeEnum.DS1350CertReportOfBirth })
            });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            });
            ListCDoc.IssuingAuthority.IsRequired = true;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
        }


        /// <summary>
        /// Sets up the FS545 report of birth with the same field setup as the DS1350 one; only the
        /// accepted title and its message text differ.
        /// </summary>
        private void SetFs545CertReportOfBirthValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.FS545CertReportOfBirth;

            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid title", new List<ListCDocTypeEnum>{ ListCDocTypeEnum.FS545CertReportOfBirth })
            });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            });
            ListCDoc.IssuingAuthority.IsRequired = true;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
        }


        /// <summary>
        /// Sets up the FS240 report of birth, with the same shape as the FS545 setup.
        /// </summary>
        private void SetFs240CertReportOfBirthValidationRules()
        {
            ListCDoc.Title.Value = ListCDocTypeEnum.FS240CertReportOfBirth;

            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid title", new List<ListCDocTypeEnum>{ ListCDocTypeEnum.FS240CertReportOfBirth })
            });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            });
            ListCDoc.IssuingAuthority.IsRequired = true;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
        }


        /// <summary>
        /// The caller must pass isReceipt, because this setter has no default for it, unlike the
        /// List B setters below.
        /// </summary>
        private void SetUnrestrictedSsCardValidationRules(bool isReceipt)
        {
            // One value drives both the preset and the accepted list. With isReceipt true, Title
            // becomes ReceiptUnrestrictedSsCard and only that member passes; with false, only
            // UnrestrictedSsCard passes.
            var docTypeValue = isReceipt ? ListCDocTypeEnum.ReceiptUnrestrictedSsCard : ListCDocTypeEnum.UnrestrictedSsCard;
            
            ListCDoc.Title.Value = docTypeValue;

            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListCDocTypeEnum>("Please select a valid document title", new List<ListCDocTypeEnum>{ docTypeValue })
            });
            ListCDoc.Title.IsRequired = true;

            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            });
            ListCDoc.IssuingAuthority.IsRequired = true;

            ListCDoc.HasExpirationDate.Value = HasExpirationDateEnum.No;
        }

        /// <summary>
        /// Returns List C to a state with no rules: errors are cleared first, then each of the five
        /// fields gets an empty rule collection and IsRequired set to false.
        /// </summary>
        private void SetDefaultListCValidations()
        {
            // ClearErrorsAndReset runs before any rule collection is replaced. The IsRequired
            // flags are set to false only after this call.
            ListCDoc.ClearErrorsAndReset();

            // An empty collection is installed rather than null, so the field still has a
            // Validations collection, just one with zero rules in it.
            ListCDoc.Title.Validations = new ValidationRulesCollection<ListCDocTypeEnum>(new List<IValidationRule<ListCDocTypeEnum>>());
            ListCDoc.Title.IsRequired = false;

            ListCDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>());
            ListCDoc.IssuingAuthority.IsRequired = false;

            // DocNumber and ExpirationDate rules are assigned only here in this file. None of the
            // setters above change them, so whatever is set here carries over into them.
            ListCDoc.DocNumber.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>());
            ListCDoc.DocNumber.IsRequired = false;

            ListCDoc.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>());
            ListCDoc.ExpirationDate.IsRequired = false;

            ListCDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(new List<IValidationRule<HasExpirationDateEnum>>());
            ListCDoc.HasExpirationDate.IsRequired = false;
        }

        /// <summary>
        /// Configures ListBDoc rather than ListCDoc, following the same pattern: a fixed title, an
        /// issuing-authority rule, and an expiration preset of Yes with a Yes/No rule. When
        /// isReceipt is omitted it defaults to false, which selects CanadianDriversLicense.
        /// </summary>
        private void SetCanadianDriversLicenseValidationRules(bool isReceipt = false)
        {
            // The same chosen value is both the preset title and the only accepted one. With
            // isReceipt true, that value is RecieptCanadianDriversLicense.
            var docTypeValue = isReceipt ? ListBDocTypeEnum.RecieptCanadianDriversLicense : ListBDocTypeEnum.CanadianDriversLicense;

            ListBDoc.Title.Value = docTypeValue;

            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(new List<IValidationRule<ListBDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListBDocTypeEnum>("Please select a valid document title", new List<ListBDocTypeEnum>{ docTypeValue })
            });
            ListBDoc.Title.IsRequired = true;

            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            });
            ListBDoc.IssuingAuthority.IsRequired = true;

            // Expiration is preset to Yes, and the rule that follows still allows No.
            ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;

            ListBDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(new List<IValidationRule<HasExpirationDateEnum>>
            {
                new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum> { HasExpirationDateEnum.Yes, HasExpirationDateEnum.No })
            });
            ListBDoc.HasExpirationDate.IsRequired = true;
            // NeedsValidation is cleared after the Yes preset, as in the List C setups that preset
            // Yes.
            ListBDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// Configures ListBDoc for the merchant mariner document using the same steps as the
        /// Canadian license setup. isReceipt chooses between ReceiptUscgMerchantMariner and
        /// UscgMerchantMariner.
        /// </summary>
        private void SetUscgMerchantMarinerValidationRules(bool isReceipt = false)
        {
            // Whichever member is chosen becomes the single accepted title, so the receipt and
            // non-receipt values never both pass at once.
            var docTypeValue = isReceipt ? ListBDocTypeEnum.ReceiptUscgMerchantMariner : ListBDocTypeEnum.UscgMerchantMariner;

            ListBDoc.Title.Value = docTypeValue;

            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(new List<IValidationRule<ListBDocTypeEnum>>{
                new MatchesAcceptedValuesValidationRule<ListBDocTypeEnum>("Please select a valid document title", new List<ListBDocTypeEnum>{ docTypeValue })
            });
            ListBDoc.Title.IsRequired = true;

            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>> {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            });
            ListBDoc.IssuingAuthority.IsRequired = true;

            ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;

            // Both Yes and No are accepted, and any other HasExpirationDateEnum value fails with
            // the selection message.
            ListBDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(new List<IValidationRule<HasExpirationDateEnum>>{
                new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum> { HasExpirationDateEnum.Yes, HasExpirationDateEnum.No })
            });
            ListBDoc.HasExpirationDate.IsRequired = true;
            // NeedsValidation is cleared last, after the value, the rules and IsRequired have all
            // been set.
            ListBDoc.HasExpirationDate.NeedsValidation = false;
        }
    }
}
