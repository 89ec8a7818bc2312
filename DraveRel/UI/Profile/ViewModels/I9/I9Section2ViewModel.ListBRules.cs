/*
 * Installs validation rules on the shared ListBDoc fields of the I-9 Section 2 view model, one
 * setter per List B document type, plus a reset that empties them. Each type setter pins
 * Title.Value to one ListBDocTypeEnum member and makes that single member the only accepted title.
 * It then installs issuing-authority rules and, in all but the receipt tribal setter, presets
 * HasExpirationDate to Yes with a Yes/No rule. Every setter assigns new ValidationRulesCollection
 * instances instead of adding to the old ones, so on a given field only the most recent call's
 * rules remain. The type setters never touch DocNumber or ExpirationDate; only
 * SetDefaultListBValidations replaces their rules and clears IsRequired.
 */
using System;
using System.Collections.Generic;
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
        #region List B Validation Rules


        /// <summary>
        /// Sets up the military dependent ID card, or its receipt when isReceipt is true, with the
        /// same eight steps the other optional-receipt setters use; only the two title enum members
        /// differ between them.
        /// </summary>
        private void SetMilitaryDependentIdCardValidationRules(bool isReceipt = false) {

            // Worked case: isReceipt false gives MilitaryUsDependentCard and isReceipt true gives
            // ReceiptMilitaryMemberIdOrDependentCard; the chosen member is both the title value
            // and the sole accepted value below.
            var titleEnum = isReceipt ? ListBDocTypeEnum.ReceiptMilitaryMemberIdOrDependentCard : ListBDocTypeEnum.MilitaryUsDependentCard;
            ListBDoc.Title.Value = titleEnum;
            // The accepted-values list holds only titleEnum, so a title changed to any other
            // member, including the non-receipt twin, fails this rule with the "valid document
            // title" message.
            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(
                new List<IValidationRule<ListBDocTypeEnum>>() {
                    new MatchesAcceptedValuesValidationRule<ListBDocTypeEnum>("Please select a valid document title", new List<ListBDocTypeEnum>() {titleEnum}, false)
                });
            ListBDoc.Title.IsRequired = true;

            // The issuing authority here is checked by IssuingAuthorityValidationRule alone; no
            // value is preset, so whatever the field held before this call stays.
            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>() {
                    new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                });
            ListBDoc.IssuingAuthority.IsRequired = true;

            // The value is preset to Yes before the rule is assigned, and the rule accepts Yes or
            // No, so the preset value already falls inside the accepted list.
            ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListBDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(
                new List<IValidationRule<HasExpirationDateEnum>>() {
                    new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>() {
                        HasExpirationDateEnum.Yes, HasExpirationDateEnum.No
                    }, false)
                });
            ListBDoc.HasExpirationDate.IsRequired = true;
            // NeedsValidation is set to false only after the value and rules are in place; every
            // setter that touches HasExpirationDate ends with this same pair of IsRequired and
            // NeedsValidation assignments.
            ListBDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// Same sequence as the dependent-card setter, with UsMilitaryDraftRecord or, when
        /// isReceipt is true, ReceiptMilitaryMemberDraftRecord as the pinned title.
        /// </summary>
        private void SetUsMilitaryDraftRecordValidationRules(bool isReceipt = false) {

            // The ternary picks the receipt member only when the caller passes true; the default
            // false gives the plain document.
            var titleEnum = isReceipt ? ListBDocTypeEnum.ReceiptMilitaryMemberDraftRecord : ListBDocTypeEnum.UsMilitaryDraftRecord;
            ListBDoc.Title.Value = titleEnum;
            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(
                new List<IValidationRule<ListBDocTypeEnum>>() {
                    new MatchesAcceptedValuesValidationRule<ListBDocTypeEnum>("Please select a valid document title", new List<ListBDocTypeEnum>() {titleEnum}, false)
                });
            ListBDoc.Title.IsRequired = true;

            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>() {
                    new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                });
            ListBDoc.IssuingAuthority.IsRequired = true;

            ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListBDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(
                new List<IValidationRule<HasExpirationDateEnum>>() {
                    new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>() {
                        HasExpirationDateEnum.Yes, HasExpirationDateEnum.No
                    }, false)
                });
            ListBDoc.HasExpirationDate.IsRequired = true;
            ListBDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// Same sequence again for the military card; isReceipt chooses between UsMilitaryCard and
        /// ReceiptMilitaryMemberCard.
        /// </summary>
        private void SetUsMilitaryCardValidationRules(bool isReceipt = false) {

            var titleEnum = isReceipt ? ListBDocTypeEnum.ReceiptMilitaryMemberCard : ListBDocTypeEnum.UsMilitaryCard;
            ListBDoc.Title.Value = titleEnum;
            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(
                new List<IValidationRule<ListBDocTypeEnum>>() {
                    new MatchesAcceptedValuesValidationRule<ListBDocTypeEnum>("Please select a valid document title", new List<ListBDocTypeEnum>() {titleEnum}, false)
                });
            ListBDoc.Title.IsRequired = true;

            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>() {
                    new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                });
            ListBDoc.IssuingAuthority.IsRequired = true;

            ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListBDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(
                new List<IValidationRule<HasExpirationDateEnum>>() {
                    new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>() {
                        HasExpirationDateEnum.Yes, HasExpirationDateEnum.No
                    }, false)
                });
            ListBDoc.HasExpirationDate.IsRequired = true;
            ListBDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// Voter registration card setup; apart from the VoterRegCard and ReceiptVoterRegCard
        /// members it matches the other optional-receipt setters step for step.
        /// </summary>
        private void SetVoterRegCardValidationRules(bool isReceipt = false) {

            var titleEnum = isReceipt ? ListBDocTypeEnum.ReceiptVoterRegCard : ListBDocTypeEnum.VoterRegCard;
            ListBDoc.Title.Value = titleEnum;
            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(
                new List<IValidationRule<ListBDocTypeEnum>>() {
                    new MatchesAcceptedValuesValidationRule<ListBDocTypeEnum>("Please select a valid document title", new List<ListBDocTypeEnum>() {titleEnum}, false)
                });
            ListBDoc.Title.IsRequired = true;

            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>() {
                    new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                });
            ListBDoc.IssuingAuthority.IsRequired = true;

            ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListBDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(
                new List<IValidationRule<HasExpirationDateEnum>>() {
                    new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>() {
                        HasExpirationDateEnum.Yes, HasExpirationDateEnum.No
                    }, false)
                });
            ListBDoc.HasExpirationDate.IsRequired = true;
            ListBDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// The tribal document has no isReceipt parameter; its receipt form has its own setter
        /// below. It differs from the other setters in three ways: Title.NeedsValidation is also
        /// cleared, and the issuing authority uses free-text rules and is prefilled.
        /// </summary>
        private void SetListBTribalDocValidationRules() {

            var titleEnum = ListBDocTypeEnum.TribalDoc;
            ListBDoc.Title.Value = titleEnum;
            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(
                new List<IValidationRule<ListBDocTypeEnum>>() {
                    new MatchesAcceptedValuesValidationRule<ListBDocTypeEnum>("Please select a valid document title", new List<ListBDocTypeEnum>() {titleEnum}, false)
                });
            ListBDoc.Title.IsRequired = true;
            // Only this setter and the receipt tribal setter clear NeedsValidation on Title; the
            // others leave it as it was.
            ListBDoc.Title.NeedsValidation = false;

            // Three rules replace IssuingAuthorityValidationRule: NotEmpty, MaxLength with 50, and
            // a pattern allowing only ASCII letters and spaces. The + in the pattern needs at
            // least one character, and digits, hyphens or accented letters fail it. The prefilled
            // text below is 31 characters of letters and spaces, so it satisfies all three rules.
            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>() {
                    new NotEmptyValidationRule("Please enter an issuing authority"),
                    new MaxLengthValidationRule(50, "Please enter a value with less than 50 characters"),
                    new RegularExpressionValidationRule("^[a-zA-Z ]+$", "Please enter only letters", false)
                });
            // The authority is assigned after its rules, so the field ends this call holding that
            // text and carrying the new rule set.
            ListBDoc.IssuingAuthority.Value = "Native American Tribal Document";
            ListBDoc.IssuingAuthority.IsRequired = true;
            // NeedsValidation is cleared after the value is prefilled, matching the handling of
            // Title above.
            ListBDoc.IssuingAuthority.NeedsValidation = false;

            // The expiration handling is identical to the other non-receipt setters: preset Yes,
            // Yes/No rule, required, NeedsValidation false.
            ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListBDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(
                new List<IValidationRule<HasExpirationDateEnum>>() {
                    new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>() {
                        HasExpirationDateEnum.Yes, HasExpirationDateEnum.No
                    }, false)
                });
            ListBDoc.HasExpirationDate.IsRequired = true;
            ListBDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// Receipt tribal setup matches SetListBTribalDocValidationRules for Title and
        /// IssuingAuthority but has no HasExpirationDate section. Whatever value, rules and flags
        /// that field had before this call are left unchanged, so calling the reset first is what
        /// would leave it with empty rules.
        /// </summary>
        private void SetListBReceiptTribalDocValidationRules() {

            // The receipt title is fixed; there is no flag to choose a non-receipt variant here.
            var titleEnum = ListBDocTypeEnum.ReceiptTribalDoc;
            ListBDoc.Title.Value = titleEnum;
            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(
                new List<IValidationRule<ListBDocTypeEnum>>() {
                    new MatchesAcceptedValuesValidationRule<ListBDocTypeEnum>("Please select a valid document title", new List<ListBDocTypeEnum>() {titleEnum}, false)
                });
            ListBDoc.Title.IsRequired = true;
            ListBDoc.Title.NeedsValidation = false;

            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>() {
                    new NotEmptyValidationRule("Please enter an issuing authority"),
                    new MaxLengthValidationRule(50, "Please enter a value with less than 50 characters"),
                    new RegularExpressionValidationRule("^[a-zA-Z ]+$", "Please enter only letters", false)
                });
            ListBDoc.IssuingAuthority.Value = "Native American Tribal Document";
            ListBDoc.IssuingAuthority.IsRequired = true;
            ListBDoc.IssuingAuthority.NeedsValidation = false;
        }

        /// <summary>
        /// School ID with photo; isReceipt chooses between SchoolIdWithPhoto and
        /// ReceiptSchoolIdWithPhoto, and the remaining steps mirror the dependent-card setter.
        /// </summary>
        private void SetSchoolIdWithPhotoValidationRules(bool isReceipt = false) {

            var titleEnum = isReceipt ? ListBDocTypeEnum.ReceiptSchoolIdWithPhoto : ListBDocTypeEnum.SchoolIdWithPhoto;
            ListBDoc.Title.Value = titleEnum;
            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(
                new List<IValidationRule<ListBDocTypeEnum>>() {
                    new MatchesAcceptedValuesValidationRule<ListBDocTypeEnum>("Please select a valid document title", new List<ListBDocTypeEnum>() {titleEnum}, false)
                });
            ListBDoc.Title.IsRequired = true;

            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>() {
                    new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                });
            ListBDoc.IssuingAuthority.IsRequired = true;

            ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListBDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(
                new List<IValidationRule<HasExpirationDateEnum>>() {
                    new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>() {
                        HasExpirationDateEnum.Yes, HasExpirationDateEnum.No
                    }, false)
                });
            ListBDoc.HasExpirationDate.IsRequired = true;
            ListBDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// Government ID card; isReceipt chooses between GovIdCard and ReceiptGovIdCard, with the
        /// same authority and expiration setup as the other optional-receipt setters.
        /// </summary>
        private void SetGovIdValidationRules(bool isReceipt = false) {

            var titleEnum = isReceipt ? ListBDocTypeEnum.ReceiptGovIdCard : ListBDocTypeEnum.GovIdCard;
            ListBDoc.Title.Value = titleEnum;
            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(
                new List<IValidationRule<ListBDocTypeEnum>>() {
                    new MatchesAcceptedValuesValidationRule<ListBDocTypeEnum>("Please select a valid document title", new List<ListBDocTypeEnum>() {titleEnum}, false)
                });
            ListBDoc.Title.IsRequired = true;

            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>() {
                    new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                });
            ListBDoc.IssuingAuthority.IsRequired = true;

            ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListBDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(
                new List<IValidationRule<HasExpirationDateEnum>>() {
                    new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>() {
                        HasExpirationDateEnum.Yes, HasExpirationDateEnum.No
                    }, false)
                });
            ListBDoc.HasExpirationDate.IsRequired = true;
            ListBDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// ID card; isReceipt chooses between IdCard and ReceiptIdCard. Apart from the title
        /// members, the body is the same as SetGovIdValidationRules.
        /// </summary>
        private void SetIdCardValidationRules(bool isReceipt = false) {

            var titleEnum = isReceipt ? ListBDocTypeEnum.ReceiptIdCard : ListBDocTypeEnum.IdCard;
            ListBDoc.Title.Value = titleEnum;
            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(
                new List<IValidationRule<ListBDocTypeEnum>>() {
                    new MatchesAcceptedValuesValidationRule<ListBDocTypeEnum>("Please select a valid document title", new List<ListBDocTypeEnum>() {titleEnum}, false)
                });
            ListBDoc.Title.IsRequired = true;

            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>() {
                    new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                });
            ListBDoc.IssuingAuthority.IsRequired = true;

            ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListBDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(
                new List<IValidationRule<HasExpirationDateEnum>>() {
                    new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>() {
                        HasExpirationDateEnum.Yes, HasExpirationDateEnum.No
                    }, false)
                });
            ListBDoc.HasExpirationDate.IsRequired = true;
            ListBDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// Driver's license; isReceipt chooses between DriversLicense and ReceiptDriversLicense,
        /// followed by the shared authority and expiration steps.
        /// </summary>
        private void SetDriversLicenseValidationRules(bool isReceipt = false) {

            // For example, isReceipt true pins ReceiptDriversLicense, and a later switch to
            // DriversLicense without rerunning this setter would fail the title rule.
            var titleEnum = isReceipt ? ListBDocTypeEnum.ReceiptDriversLicense : ListBDocTypeEnum.DriversLicense;
            ListBDoc.Title.Value = titleEnum;
            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(
                new List<IValidationRule<ListBDocTypeEnum>>() {
                    new MatchesAcceptedValuesValidationRule<ListBDocTypeEnum>("Please select a valid document title", new List<ListBDocTypeEnum>() {titleEnum}, false)
                });
            ListBDoc.Title.IsRequired = true;

            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>() {
                    new IssuingAuthorityValidationRule("Please select a valid issuing authority")
                });
            ListBDoc.IssuingAuthority.IsRequired = true;

            ListBDoc.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListBDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(
                new List<IValidationRule<HasExpirationDateEnum>>() {
                    new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>() {
                        HasExpirationDateEnum.Yes, HasExpirationDateEnum.No
                    }, false)
                });
            ListBDoc.HasExpirationDate.IsRequired = true;
            ListBDoc.HasExpirationDate.NeedsValidation = false;
        }

        /// <summary>
        /// Returns ListBDoc to an unconstrained state. It gives all five fields (Title,
        /// IssuingAuthority, DocNumber, ExpirationDate, HasExpirationDate) empty rule collections
        /// and IsRequired false. It is the only method here that touches DocNumber and
        /// ExpirationDate, so rules left on those two by other code persist through any type
        /// setter.
        /// </summary>
        private void SetDefaultListBValidations() {
            
            // ClearErrorsAndReset runs before any rules are replaced, so the clearing acts on the
            // old rule sets and the empty collections are installed afterward.
            ListBDoc.ClearErrorsAndReset();

            //doc title
            ListBDoc.Title.Validations = new ValidationRulesCollection<ListBDocTypeEnum>(
                new List<IValidationRule<ListBDocTypeEnum>>() {
                });

            // With an empty rule list and IsRequired false, Title has nothing to check until a
            // type setter installs its single accepted value.
            ListBDoc.Title.IsRequired = false;

            //issuing authority
            ListBDoc.IssuingAuthority.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>() {
                });

            ListBDoc.IssuingAuthority.IsRequired = false;

            //doc number
            ListBDoc.DocNumber.Validations = new ValidationRulesCollection<string>(
                new List<IValidationRule<string>>() {
                });

            // DocNumber gets no rules anywhere in these setters; this reset is the only place its
            // Validations and IsRequired are assigned.
            ListBDoc.DocNumber.IsRequired = false;

            //expiration date
            ListBDoc.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(
                new List<IValidationRule<DateTime?>>() {
                });
            // ExpirationDate is a nullable DateTime field, and its rule list is emptied here with
            // nothing installed in its place.
            ListBDoc.ExpirationDate.IsRequired = false;

            //expiration date applicable
            ListBDoc.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(
                new List<IValidationRule<HasExpirationDateEnum>>() {
                });
            // Unlike the type setters, no value is assigned to HasExpirationDate here, and
            // NeedsValidation is not set on any field.
            ListBDoc.HasExpirationDate.IsRequired = false;
           


            // NumberRequiredDocs is set to -1 as the final step, after ListBDoc has been cleared
            // and every rule collection emptied.
            NumberRequiredDocs = -1;
        }

        #endregion
    }
}
