/*
 * Configures validation for the I-9 Section 2 document slots of the view model, with one private
 * method per combination of documents. Each method writes into the ListADoc1, ListADoc2 and
 * ListADoc3 slots. It presets a title value, assigns fresh rule collections to fields such as
 * Title, IssuingAuthority and ExpirationDate, and marks fields required. Each method ends by
 * setting NumberRequiredDocs to 1, 2 or 3. Several methods pass ListADoc1 to the shared
 * SetForeignPassportValidationRules helper and set up only the remaining slots themselves. Fields
 * a method does not touch keep whatever an earlier setup left in them, so a slot's final state
 * depends on what ran before.
 */
using DraveRel.Core.Base;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using DraveRel.Validation.ValidationRules.I9;
using System;
using System.Collections.Generic;

namespace DraveRel.UI.Profile.ViewModels.I9
{
    public partial class I9Section2ViewModel : BindableBase, II9Section2ViewModel, ICloneable<II9Section2ViewModel>
    {
        #region Validation Rules

        /// <summary>
        /// Sets up a foreign passport plus an I-94 record. The helper handles ListADoc1, and this
        /// method fills ListADoc2, whose expiration date is required and checked by the future-date
        /// rule. It then records that two documents are required.
        /// </summary>
        private void SetForeignPassportI94RefugeeAsyleeValidationRules()
        {
            //List A
            SetForeignPassportValidationRules(ListADoc1);

            // The condensed I-94 title is preset, and this slot's title rule is the
            // I94ListADocTitleValidationRule type. SetForeignPassportI94ValidationRules handles
            // the same preset differently, restricting it to a one-value accepted list.
            ListADoc2.Title.Value = I9ListADocTitleEnum.FormI94OrI94ACondensed;
            // Assigning a new collection replaces the one the property held, so title rules from
            // an earlier document set do not stay attached to this slot.
            ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new I94ListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc2.Title.IsRequired = true;

            ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc2.IssuingAuthority.IsRequired = true;

            // DocNumber gets no rule collection of its own here, only the required flag, so any
            // rules it carried before stay in place.
            ListADoc2.DocNumber.IsRequired = true;

            ListADoc2.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>()
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", false),
            });
            ListADoc2.ExpirationDate.IsRequired = true;

            // Preset to Yes, which is inside the accepted list {Yes, No} checked by the rule
            // below. Any enum member other than those two would not match it.
            ListADoc2.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListADoc2.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(new List<IValidationRule<HasExpirationDateEnum>>
             {
                 new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>
                 {
                     HasExpirationDateEnum.Yes,
                     HasExpirationDateEnum.No
                 })
             });
            ListADoc2.HasExpirationDate.IsRequired = true;
            // The field is required and carries a rule, yet NeedsValidation is turned off as the
            // last step. The same pairing appears on ListADoc3 in the F-1 set and on the TPS
            // status in SetI766ValidationRules.
            ListADoc2.HasExpirationDate.NeedsValidation = false;

            // Two slots are in use: ListADoc1 from the helper and ListADoc2 configured above.
            NumberRequiredDocs = 2;
        }

        /// <summary>
        /// Its statements match SetForeignPassportI94RefugeeAsyleeValidationRules one for one. A
        /// change meant for both document sets therefore has to be made in each method.
        /// </summary>
        private void SetForeignPassportI94InfiniteValidationRules()
        {
            //List A
            SetForeignPassportValidationRules(ListADoc1);

            ListADoc2.Title.Value = I9ListADocTitleEnum.FormI94OrI94ACondensed;
            ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new I94ListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc2.Title.IsRequired = true;

            ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc2.IssuingAuthority.IsRequired = true;

            ListADoc2.DocNumber.IsRequired = true;

            ListADoc2.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>()
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", false),
            });
            ListADoc2.ExpirationDate.IsRequired = true;

            ListADoc2.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListADoc2.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(new List<IValidationRule<HasExpirationDateEnum>>
             {
                 new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>
                 {
                     HasExpirationDateEnum.Yes,
                     HasExpirationDateEnum.No
                 })
             });
            ListADoc2.HasExpirationDate.IsRequired = true;
            ListADoc2.HasExpirationDate.NeedsValidation = false;

            NumberRequiredDocs = 2;
        }

        /// <summary>
        /// Configures ListADoc1 inline rather than through the foreign passport helper, using the
        /// RMI passport title and its own title rule. It then adds an I-94 in ListADoc2 and counts
        /// two documents.
        /// </summary>
        private void SetRmiPassportI94ValidationRules()
        {
            //List A
            ListADoc1.Title.Value = I9ListADocTitleEnum.RmiPassport;
            // RMIPassportListADocTitleValidationRule is used only in this set. The FSM passport
            // sets attach FSMPassportListADocTitleValidationRule instead.
            ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new RMIPassportListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc1.Title.IsRequired = true;

            ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc1.IssuingAuthority.IsRequired = true;

            ListADoc1.DocNumber.IsRequired = true;

            // NotNullValidationRule is listed ahead of the future-date rule. ListADoc1 gets the
            // same pairing in the FSM, receipt, I-797 and I-766 sets. Where the foreign passport
            // sets give their I-94 slot an expiration rule, the future-date rule stands alone.
            ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>()
            {
                new NotNullValidationRule("Please enter a document expiration date"),
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", false),
            });
            ListADoc1.ExpirationDate.IsRequired = true;

            //List A or List C
            ListADoc2.Title.Value = I9ListADocTitleEnum.FormI94OrI94A;
            // This ListADoc2 gets the non-condensed FormI94OrI94A title and no ExpirationDate
            // rules or required flag. Its expiration field keeps whatever was set before this
            // method ran.
            ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new I94ListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc2.Title.IsRequired = true;

            ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc2.IssuingAuthority.IsRequired = true;

            ListADoc2.DocNumber.IsRequired = true;

            NumberRequiredDocs = 2;
        }

        /// <summary>
        /// Same layout as SetRmiPassportI94ValidationRules; only the preset ListADoc1 title and its
        /// title rule type differ.
        /// </summary>
        private void SetFsmPassportI94ValidationRules()
        {
            //List A
            ListADoc1.Title.Value = I9ListADocTitleEnum.FsmPassport;
            ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new FSMPassportListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc1.Title.IsRequired = true;

            ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc1.IssuingAuthority.IsRequired = true;

            ListADoc1.DocNumber.IsRequired = true;

            ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>()
            {
                new NotNullValidationRule("Please enter a document expiration date"),
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", false),
            });
            ListADoc1.ExpirationDate.IsRequired = true;

            //List A or List C
            ListADoc2.Title.Value = I9ListADocTitleEnum.FormI94OrI94A;
            ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new I94ListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc2.Title.IsRequired = true;

            ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc2.IssuingAuthority.IsRequired = true;

            ListADoc2.DocNumber.IsRequired = true;

            NumberRequiredDocs = 2;
        }

        /// <summary>
        /// Matches SetFsmPassportI94ValidationRules statement for statement except for the preset
        /// ListADoc1 title value.
        /// </summary>
        private void SetReceiptFsmPassportI94ValidationRules()
        {
            //List A
            ListADoc1.Title.Value = I9ListADocTitleEnum.ReceiptFsmPassport;
            // The ReceiptFsmPassport preset is checked by the same
            // FSMPassportListADocTitleValidationRule type that the FSM passport set uses. A change
            // to that rule therefore affects both document sets.
            ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new FSMPassportListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc1.Title.IsRequired = true;

            ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc1.IssuingAuthority.IsRequired = true;

            ListADoc1.DocNumber.IsRequired = true;

            ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>()
            {
                new NotNullValidationRule("Please enter a document expiration date"),
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", false),
            });
            ListADoc1.ExpirationDate.IsRequired = true;

            //List A or List C
            ListADoc2.Title.Value = I9ListADocTitleEnum.FormI94OrI94A;
            ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new I94ListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc2.Title.IsRequired = true;

            ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc2.IssuingAuthority.IsRequired = true;

            ListADoc2.DocNumber.IsRequired = true;

            NumberRequiredDocs = 2;
        }

        /// <summary>
        /// Three-document set: the helper fills ListADoc1, ListADoc2 takes the Form I-20 and
        /// ListADoc3 the I-94, and NumberRequiredDocs becomes 3.
        /// </summary>
        private void setForeignPassportI20I94_F1ValidationRules()
        {
            //List A
            SetForeignPassportValidationRules(ListADoc1);

            //List A
            ListADoc2.Title.Value = I9ListADocTitleEnum.FormI20;
            ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new FormI20ListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc2.Title.IsRequired = true;

            ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            // The I-20 slot only gets rules for title and issuing authority. Its DocNumber is not
            // marked required here, unlike the I-94 slot that follows.
            ListADoc2.IssuingAuthority.IsRequired = true;

            //List A or List C
            ListADoc3.Title.Value = I9ListADocTitleEnum.FormI94OrI94A;
            // The I-94 sits in ListADoc3 here, while SetForeignPassportDS2019I94_J1ValidationRules
            // places it in ListADoc2. Code that reads a slot by position therefore sees a
            // different document depending on which set was applied.
            ListADoc3.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new I94ListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc3.Title.IsRequired = true;

            ListADoc3.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc3.IssuingAuthority.IsRequired = true;

            ListADoc3.DocNumber.IsRequired = true;

            ListADoc3.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>()
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", false),
            });
            ListADoc3.ExpirationDate.IsRequired = true;

            // As in the refugee and asylee set, HasExpirationDate is preset to Yes, limited to Yes
            // or No and marked required, and then has NeedsValidation switched off.
            ListADoc3.HasExpirationDate.Value = HasExpirationDateEnum.Yes;
            ListADoc3.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>(new List<IValidationRule<HasExpirationDateEnum>>
             {
                 new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>
                 {
                     HasExpirationDateEnum.Yes,
                     HasExpirationDateEnum.No
                 })
             });
            ListADoc3.HasExpirationDate.IsRequired = true;
            ListADoc3.HasExpirationDate.NeedsValidation = false;

            // Three slots counted, matching ListADoc1 through ListADoc3 configured above.
            NumberRequiredDocs = 3;
        }

        /// <summary>
        /// Three-document set: the foreign passport goes in ListADoc1 via the helper, the I-94 in
        /// ListADoc2 without expiration rules, and the DS-2019 in ListADoc3.
        /// </summary>
        private void setForeignPassportDS2019I94_J1ValidationRules()
        {
            //List A
            SetForeignPassportValidationRules(ListADoc1);

            //List A
            ListADoc2.Title.Value = I9ListADocTitleEnum.FormI94OrI94A;
            ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new I94ListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc2.Title.IsRequired = true;

            ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc2.IssuingAuthority.IsRequired = true;

            ListADoc2.DocNumber.IsRequired = true;

            //List A or List C
            ListADoc3.Title.Value = I9ListADocTitleEnum.Ds2019;
            ListADoc3.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new DS2019ListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc3.Title.IsRequired = true;

            ListADoc3.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc3.IssuingAuthority.IsRequired = true;

            ListADoc3.DocNumber.IsRequired = true;

            // In this set, only the DS-2019 slot gets expiration rules, with NotNullValidationRule
            // placed ahead of the future-date rule.
            ListADoc3.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>()
            {
                new NotNullValidationRule("Please enter a document expiration date"),
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", false),
            });
            ListADoc3.ExpirationDate.IsRequired = true;

            NumberRequiredDocs = 3;
        }

        /// <summary>
        /// Uses the same slots as the refugee and asylee set but a different rule mix on ListADoc2.
        /// Its title rule is a fixed accepted-values list, and its future-date rule is built with
        /// true instead of false. Its expiration date gets no required flag and it has no
        /// HasExpirationDate setup.
        /// </summary>
        private void SetForeignPassportI94ValidationRules()
        {
            //List A
            SetForeignPassportValidationRules(ListADoc1);

            ListADoc2.Title.Value = I9ListADocTitleEnum.FormI94OrI94ACondensed;
            // The accepted list holds a single member, so the title matches only while it stays
            // FormI94OrI94ACondensed, the value preset just above.
            ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new MatchesAcceptedValuesValidationRule<I9ListADocTitleEnum>("Please select a valid document title", new List<I9ListADocTitleEnum>
                {
                    I9ListADocTitleEnum.FormI94OrI94ACondensed
                }),
            });
            ListADoc2.Title.IsRequired = true;

            ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc2.IssuingAuthority.IsRequired = true;

            ListADoc2.DocNumber.IsRequired = true;

            // This is the only future-date rule in these methods built with true; every other one
            // passes false. ExpirationDate.IsRequired is also left unset afterwards, unlike the
            // other I-94 slots that carry this rule.
            ListADoc2.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>()
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", true),
            });

            // Two slots are counted: the helper's passport slot and the I-94 above.
            NumberRequiredDocs = 2;
        }

        /// <summary>
        /// Configures a receipt notice with an expired EAD in ListADoc1 and a number-only entry in
        /// ListADoc2.
        /// </summary>
        private void SetI797ReceiptNoticeWithEadValidationRules()
        {
            //List A
            ListADoc1.Title.Value = I9ListADocTitleEnum.I797ReceiptNoticeWithExpiredEad;
            ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new I797ReceiptNoticeWithEADListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc1.Title.IsRequired = true;

            ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc1.IssuingAuthority.IsRequired = true;

            ListADoc1.DocNumber.IsRequired = true;

            ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>()
            {
                new NotNullValidationRule("Please enter a document expiration date"),
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", false),
            });
            ListADoc1.ExpirationDate.IsRequired = true;

            //List A or Receipt for One Year
            ListADoc2.Title.Value = I9ListADocTitleEnum.DocNumberOnly;

            //List A or Receipt for One Year
            ListADoc2.DocNumber.IsRequired = true;

            // NumberRequiredDocs is 1 although ListADoc2 is also configured above. Its title is
            // preset to DocNumberOnly and its DocNumber marked required, with no rule collections
            // assigned to it.
            NumberRequiredDocs = 1;
        }

        /// <summary>
        /// Configures the I-766 EAD in ListADoc1, including its TPS extension status, plus a
        /// number-only ListADoc2, and again counts one required document.
        /// </summary>
        private void SetI766ValidationRules()
        {
            //List A
            ListADoc1.Title.Value = I9ListADocTitleEnum.EadI766;
            ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>(new List<IValidationRule<I9ListADocTitleEnum>>()
            {
                new FormI766ListADocTitleValidationRule("Please select a valid document title"),
            });
            ListADoc1.Title.IsRequired = true;

            ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>()
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority"),
            });
            ListADoc1.IssuingAuthority.IsRequired = true;

            ListADoc1.DocNumber.IsRequired = true;

            ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>()
            {
                new NotNullValidationRule("Please enter a document expiration date"),
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", false),
            });
            ListADoc1.ExpirationDate.IsRequired = true;

            // The TPS status gets NotUnknownTpsStatusValidationRule, the only rule these methods
            // attach to that field.
            ListADoc1.TpsExtensionStatus.Validations = new ValidationRulesCollection<TpsExtensionStatusEnum>(new List<IValidationRule<TpsExtensionStatusEnum>>
            {
                new NotUnknownTpsStatusValidationRule("Please select the TPS status for this document")
            });

            // The No preset is applied only when _settingListADocAsReceipt is false; when the flag
            // is true, the status keeps the value it already held. For example, a status already
            // set to another member stays unchanged with the flag true, but becomes No with the
            // flag false. None of these methods writes the flag; they only read it here.
            if (!_settingListADocAsReceipt)
            {
                ListADoc1.TpsExtensionStatus.Value = TpsExtensionStatusEnum.No;
            }

            ListADoc1.TpsExtensionStatus.IsRequired = true;
            // As with HasExpirationDate in the I-94 sets, NeedsValidation is switched off after
            // the rule and the required flag are set.
            ListADoc1.TpsExtensionStatus.NeedsValidation = false;

            //List A or Receipt for One Year
            ListADoc2.Title.Value = I9ListADocTitleEnum.DocNumberOnly;

            //List A or Receipt for One Year
            ListADoc2.DocNumber.IsRequired = true;

            // Counts one document, as the I-797 set does, even though ListADoc2 is also prepared.
            NumberRequiredDocs = 1;
        }

        #endregion Validation Rules
    }
}
