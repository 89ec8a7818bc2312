/*
 * Sets up the List A document slots of the Section 2 view model for each supported document
 * choice. It also clones the view model and detaches event handlers when the object is finalized.
 * Every document-specific setter writes a fixed title into ListADoc1, and for some choices into
 * ListADoc2. It then replaces that slot's per-field rule collections, marks fields as required and
 * stores the needed document count in NumberRequiredDocs. SetDefaultListAValidations undoes this
 * by emptying the rule collections and clearing IsRequired on all three slots. The foreign
 * passport setup is shared through a helper that takes the slot to configure as a parameter.
 */
using DraveRel.Core.Base;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using DraveRel.Validation.ValidationRules.I9;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DraveRel.UI.Profile.ViewModels.I9
{
    public partial class I9Section2ViewModel : BindableBase, II9Section2ViewModel, ICloneable<II9Section2ViewModel>
	{
        /// <summary>
        /// Configures ListADoc1 fully: title, issuing authority, document number and a required
        /// expiration date. ListADoc2 is reduced to a DocNumberOnly entry that needs only a number.
        /// Like the other setters, it assigns only the fields it names, so any field not touched
        /// here keeps whatever state it already had.
        /// </summary>
        private void setExpiredEADEndorsedI20_180DayValidationRules()
        {
            this.ListADoc1.Title.Value = I9ListADocTitleEnum.ExpiredEadEndorsedI20_180Day;

            // The title rule is stored alongside the preset title value, and IsRequired is set
            // separately on the next statement. Both are needed: the collection holds the checks,
            // and the flag marks the field as mandatory.
            this.ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>
            {
                new ExpiredEADEndorsedI20_180DayListADocTitleValidationRule("Please select a valid document title")
            };
            this.ListADoc1.Title.IsRequired = true;

            this.ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            };

            this.ListADoc1.IssuingAuthority.IsRequired = true;

            // DocNumber is marked required, but its Validations collection is not replaced. It
            // keeps whatever collection it already holds, which is an empty one after
            // SetDefaultListAValidations has run.
            this.ListADoc1.DocNumber.IsRequired = true;


            // Set expiration date requirments
            this.ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>
            {
                new NotNullValidationRule("Please enter a document expiration date"),
                new DateMustBeInTheFutureValidationRule("Please select a date in the future")
            };
            this.ListADoc1.ExpirationDate.IsRequired = true;



            // The second slot only carries a title and a required document number. No rule
            // collections are assigned to it here.
            this.ListADoc2.Title.Value = I9ListADocTitleEnum.DocNumberOnly;
            this.ListADoc2.DocNumber.IsRequired = true;

            // The count is stored apart from which slots carry rules. It stays at 1 even though
            // ListADoc2 was configured just above.
            this.NumberRequiredDocs = 1;
        }

        /// <summary>
        /// Same ListADoc1 setup as the expired EAD case, with a different title value and title
        /// rule. Neither ListADoc2 nor ListADoc3 is touched, so they keep their previous
        /// configuration.
        /// </summary>
        private void SetI94WithI551OrRefugeeStampValidationRules()
        {
            this.ListADoc1.Title.Value = I9ListADocTitleEnum.I94WithI551OrRefugeeStamp;
            this.ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>
            {
                new I94WithI551OrRefugeeStampListADocTitleValidationRule("Please select a valid document title")
            };
            this.ListADoc1.Title.IsRequired = true;

            this.ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            };
            this.ListADoc1.IssuingAuthority.IsRequired = true;

            this.ListADoc1.DocNumber.IsRequired = true;

            // Set expiration date requirments
            this.ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>
            {
                new NotNullValidationRule("Please enter a document expiration date"),
                new DateMustBeInTheFutureValidationRule("Please select a date in the future")
            };
            this.ListADoc1.ExpirationDate.IsRequired = true;


            // One document is expected because only ListADoc1 is configured for this choice.
            this.NumberRequiredDocs = 1;
        }

        /// <summary>
        /// Splits the choice across two slots. The shared helper turns ListADoc1 into a foreign
        /// passport, and ListADoc2 is set up as the Mriv document with its own title rule and
        /// issuing authority.
        /// </summary>
        private void SetForeignPassportMrivValidationRules()
        {
            // The helper sets no document count, so this caller sets NumberRequiredDocs itself at
            // the end.
            this.SetForeignPassportValidationRules(this.ListADoc1);

            this.ListADoc2.Title.Value = I9ListADocTitleEnum.Mriv;
            this.ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>
            {
                new MrivListADocTitleValidationRule("Please select a valid document title")
            };
            this.ListADoc2.Title.IsRequired = true;

            this.ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            };
            this.ListADoc2.IssuingAuthority.IsRequired = true;

            // For ListADoc2, the expiration rules that follow contain only the future-date rule,
            // built with an extra true argument. There is no NotNull rule, and
            // ExpirationDate.IsRequired is not set here, unlike the ListADoc1 paths.
            this.ListADoc2.DocNumber.IsRequired = true;

            // Set expiration date requirments
            this.ListADoc2.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", true)
            };
            // Two documents are required because both ListADoc1 and ListADoc2 carry required
            // fields for this choice.
            this.NumberRequiredDocs = 2;
        }

        /// <summary>
        /// Mirrors the Mriv case, but ListADoc2 gets the TemporaryI551Stamp title and its own title
        /// rule. ListADoc1 again becomes a foreign passport through the shared helper.
        /// </summary>
        private void SetForeignPassportI551StampValidationRules()
        {
            this.SetForeignPassportValidationRules(this.ListADoc1);

            this.ListADoc2.Title.Value = I9ListADocTitleEnum.TemporaryI551Stamp;
            this.ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>
            {
                new TempI551StampListADocTitleValidationRule("Please select a valid document title")
            };
            this.ListADoc2.Title.IsRequired = true;

            this.ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            };
            this.ListADoc2.IssuingAuthority.IsRequired = true;

            this.ListADoc2.DocNumber.IsRequired = true;

            // Set expiration date requirments
            this.ListADoc2.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", true)
            };
            // The count is again 2, matching the two configured slots.
            this.NumberRequiredDocs = 2;
        }

        /// <summary>
        /// Configures ListADoc1 as the PermResCardI551 card and requires images of both sides.
        /// ListADoc2 is reduced to a required document number, and only one document is counted.
        /// </summary>
        private void SetPermResCardI551ValidationRules()
        {
            this.ListADoc1.Title.Value = I9ListADocTitleEnum.PermResCardI551;
            this.ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>
            {
                new PermResidentCardListADocTitleValidationRule("Please select a valid document title")
            };
            this.ListADoc1.Title.IsRequired = true;

            this.ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            };
            this.ListADoc1.IssuingAuthority.IsRequired = true;

            this.ListADoc1.DocNumber.IsRequired = true;

            // Set expiration date requirments
            this.ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", true)
            };

            // ImageHasSourceValidationRule goes on each image field, with a different message for
            // front and back. Each rule is paired with IsRequired on the following statements.
            this.ListADoc1.FrontImage.Validations = new ValidationRulesCollection<Plugin.Media.Abstractions.MediaFile>
            {
                new ImageHasSourceValidationRule("Please upload an image of the front of your document")
            };

            this.ListADoc1.FrontImage.IsRequired = true;
            this.ListADoc1.BackImage.Validations = new ValidationRulesCollection<Plugin.Media.Abstractions.MediaFile>
            {
                new ImageHasSourceValidationRule("Please upload an image of the back of your document")
            };

            this.ListADoc1.BackImage.IsRequired = true;

            // As in the expired EAD case, the second slot only collects a document number.
            this.ListADoc2.Title.Value = I9ListADocTitleEnum.DocNumberOnly;
            this.ListADoc2.DocNumber.IsRequired = true;
            this.NumberRequiredDocs = 1;
        }

        /// <summary>
        /// Same as the permanent resident card case, but with the AlienRegReceiptCardI551 title and
        /// its own title rule. No front or back image rules are assigned here.
        /// </summary>
        private void SetAlienRegReceiptCardI551ValidationRules()
        {
            this.ListADoc1.Title.Value = I9ListADocTitleEnum.AlienRegReceiptCardI551;
            this.ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>
            {
                new AlienRegReceiptListADocTitleValidationRule("Please select a valid document title")
            };
            this.ListADoc1.Title.IsRequired = true;

            this.ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            };
            this.ListADoc1.IssuingAuthority.IsRequired = true;

            this.ListADoc1.DocNumber.IsRequired = true;

            // Set expiration date requirments
            this.ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future", true)
            };

            this.ListADoc2.Title.Value = I9ListADocTitleEnum.DocNumberOnly;
            this.ListADoc2.DocNumber.IsRequired = true;
            // One document is counted even though ListADoc2 is given a required number.
            this.NumberRequiredDocs = 1;
        }

        /// <summary>
        /// Configures ListADoc1 as a US passport. It requires an expiration date in the future,
        /// preset expiration flag handling, and images of both sides.
        /// </summary>
        private void SetUsPassportValidationRules()
        {

            this.ListADoc1.Title.Value = I9ListADocTitleEnum.UsPassport;
            this.ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>
            {
                new UsPassportListADocumentTitleValidationRule("Please select a valid document title")
            };
            this.ListADoc1.Title.IsRequired = true;

            this.ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            };
            this.ListADoc1.IssuingAuthority.IsRequired = true;

            this.ListADoc1.DocNumber.IsRequired = true;

            // Set expiration date requirments
            this.ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future")
            };
            this.ListADoc1.ExpirationDate.IsRequired = true;

            // HasExpirationDate is preset to Yes, and the accepted-values rule admits only Yes or
            // No.
            this.ListADoc1.HasExpirationDate.Value = HasExpirationDateEnum.Yes;

            this.ListADoc1.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>()
            {
                new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>(){ HasExpirationDateEnum.Yes, HasExpirationDateEnum.No })
            };

            this.ListADoc1.HasExpirationDate.IsRequired = true;
            // The field is marked required but has NeedsValidation turned off. The accepted-values
            // rule is stored, but the flag is cleared right after.
            this.ListADoc1.HasExpirationDate.NeedsValidation = false;

            this.ListADoc1.FrontImage.Validations = new ValidationRulesCollection<Plugin.Media.Abstractions.MediaFile>
            {
                new ImageHasSourceValidationRule("Please upload an image of the front of your document")
            };
                    
            this.ListADoc1.FrontImage.IsRequired = true;
            this.ListADoc1.BackImage.Validations = new ValidationRulesCollection<Plugin.Media.Abstractions.MediaFile>
            {
                new ImageHasSourceValidationRule("Please upload an image of the back of your document")
            };
            this.ListADoc1.BackImage.IsRequired = true;
            // Only ListADoc1 is configured here, so one document is expected.
            this.NumberRequiredDocs = 1;
        }

        /// <summary>
        /// Identical in structure to the US passport setup, with the UsPassportCard title and its
        /// own title rule swapped in.
        /// </summary>
        private void SetUsPassportCardValidationRules()
        {

            this.ListADoc1.Title.Value = I9ListADocTitleEnum.UsPassportCard;
            this.ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>
            {
                new UsPassportCardListADocumentTitleValidationRule("Please select a valid document title")
            };
            this.ListADoc1.Title.IsRequired = true;

            this.ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            };
            this.ListADoc1.IssuingAuthority.IsRequired = true;

            this.ListADoc1.DocNumber.IsRequired = true;

            // Set expiration date requirments
            this.ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>
            {
                new DateMustBeInTheFutureValidationRule("Please select a date in the future")
            };
            this.ListADoc1.ExpirationDate.IsRequired = true;

            // Same preset as the passport case: Yes is written before the rule that accepts Yes or
            // No is attached.
            this.ListADoc1.HasExpirationDate.Value = HasExpirationDateEnum.Yes;

            this.ListADoc1.HasExpirationDate.Validations = new ValidationRulesCollection<HasExpirationDateEnum>()
            {
                new MatchesAcceptedValuesValidationRule<HasExpirationDateEnum>("Please select whether this doc has an expiration date", new List<HasExpirationDateEnum>(){ HasExpirationDateEnum.Yes, HasExpirationDateEnum.No })
            };

            this.ListADoc1.HasExpirationDate.IsRequired = true;
            // As with the passport, the expiration flag is required while NeedsValidation is
            // false.
            this.ListADoc1.HasExpirationDate.NeedsValidation = false;

            this.ListADoc1.FrontImage.Validations = new ValidationRulesCollection<Plugin.Media.Abstractions.MediaFile>
            {
                new ImageHasSourceValidationRule("Please upload an image of the front of your document")
            };

            this.ListADoc1.FrontImage.IsRequired = true;
            this.ListADoc1.BackImage.Validations = new ValidationRulesCollection<Plugin.Media.Abstractions.MediaFile>
            {
                new ImageHasSourceValidationRule("Please upload an image of the back of your document")
            };
            this.ListADoc1.BackImage.IsRequired = true;
            this.NumberRequiredDocs = 1;
        }

        /// <summary>
        /// Resets all three slots. Each slot's errors are cleared first, then every listed field
        /// gets a new empty rule collection and IsRequired is set to false. The receipt option is
        /// also switched off. Fields this method does not name, such as HasExpirationDate, keep
        /// their current validations and flags.
        /// </summary>
        private void SetDefaultListAValidations()
        {
            // ClearErrorsAndReset runs before the rule collections are swapped, for each of the
            // three slots in turn.
            this.ListADoc1.ClearErrorsAndReset();


            // Assigning a new empty collection, rather than leaving the old one in place, means
            // the title rule from an earlier document choice no longer applies.
            this.ListADoc1.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>();
            this.ListADoc1.Title.IsRequired = false;

            this.ListADoc1.IssuingAuthority.Validations = new ValidationRulesCollection<string>();
            this.ListADoc1.IssuingAuthority.IsRequired = false;

            this.ListADoc1.DocNumber.Validations = new ValidationRulesCollection<string>();
            this.ListADoc1.DocNumber.IsRequired = false;

            // Expiration date
            this.ListADoc1.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>();
            this.ListADoc1.ExpirationDate.IsRequired = false;



            this.ListADoc1.FrontImage.Validations = new ValidationRulesCollection<Plugin.Media.Abstractions.MediaFile>();
            this.ListADoc1.FrontImage.IsRequired = false;

            this.ListADoc1.BackImage.Validations = new ValidationRulesCollection<Plugin.Media.Abstractions.MediaFile>();
            this.ListADoc1.BackImage.IsRequired = false;

            // TpsExtensionStatus is cleared here even though none of the setters in this partial
            // assign it.
            this.ListADoc1.TpsExtensionStatus.Validations = new ValidationRulesCollection<TpsExtensionStatusEnum>();
            this.ListADoc1.TpsExtensionStatus.IsRequired = false;

            // None of the setters above set IsReceiptOptionAvailable back to true.
            this.ListADoc1.IsReceiptOptionAvailable = false;


            // ListADoc2 is reset with the same sequence as ListADoc1. This removes, for example,
            // the Mriv or TemporaryI551Stamp rules applied by the two-document setters.
            this.ListADoc2.ClearErrorsAndReset();
            this.ListADoc2.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>();
            this.ListADoc2.Title.IsRequired = false;

            this.ListADoc2.IssuingAuthority.Validations = new ValidationRulesCollection<string>();
            this.ListADoc2.IssuingAuthority.IsRequired = false;

            this.ListADoc2.DocNumber.Validations = new ValidationRulesCollection<string>();
            this.ListADoc2.DocNumber.IsRequired = false;

            // Expiration date
            this.ListADoc2.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>();
            this.ListADoc2.ExpirationDate.IsRequired = false;
            this.ListADoc2.FrontImage.Validations = new ValidationRulesCollection<Plugin.Media.Abstractions.MediaFile>();
            this.ListADoc2.FrontImage.IsRequired = false;
            this.ListADoc2.BackImage.Validations = new ValidationRulesCollection<Plugin.Media.Abstractions.MediaFile>();
            this.ListADoc2.BackImage.IsRequired = false;
            this.ListADoc2.TpsExtensionStatus.Validations = new ValidationRulesCollection<TpsExtensionStatusEnum>();
            this.ListADoc2.TpsExtensionStatus.IsRequired = false;
            this.ListADoc2.IsReceiptOptionAvailable = false;


            // ListADoc3 is reset the same way. No setter here configures it, so this reset is the
            // only place this partial changes its rules.
            this.ListADoc3.ClearErrorsAndReset();
            this.ListADoc3.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>();
            this.ListADoc3.Title.IsRequired = false;

            this.ListADoc3.IssuingAuthority.Validations = new ValidationRulesCollection<string>();
            this.ListADoc3.IssuingAuthority.IsRequired = false;

            this.ListADoc3.DocNumber.Validations = new ValidationRulesCollection<string>();
            this.ListADoc3.DocNumber.IsRequired = false;

            // Expiration date
            this.ListADoc3.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>();
            this.ListADoc3.ExpirationDate.IsRequired = false;
            this.ListADoc3.FrontImage.Validations = new ValidationRulesCollection<Plugin.Media.Abstractions.MediaFile>();
            this.ListADoc3.FrontImage.IsRequired = false;
            this.ListADoc3.BackImage.Validations = new ValidationRulesCollection<Plugin.Media.Abstractions.MediaFile>();
            this.ListADoc3.BackImage.IsRequired = false;
            this.ListADoc3.TpsExtensionStatus.Validations = new ValidationRulesCollection<TpsExtensionStatusEnum>();
            this.ListADoc3.TpsExtensionStatus.IsRequired = false;
            this.ListADoc3.IsReceiptOptionAvailable = false;

            // The value -1 marks the reset state. It is distinct from the 1 and 2 that the
            // document-specific setters store.
            this.NumberRequiredDocs = -1;
        }

        /// <summary>
        /// Shared foreign passport setup for whichever slot is passed in. The callers here always
        /// pass ListADoc1. It sets the title, issuing authority, document number and a required
        /// expiration date with NotNull and future-date rules. It does not touch images or
        /// NumberRequiredDocs, so the caller must set the count.
        /// </summary>
        private void SetForeignPassportValidationRules(II9ListADocDataViewModel doc)
        {
            doc.Title.Value = I9ListADocTitleEnum.ForeignPassport;
            doc.Title.Validations = new ValidationRulesCollection<I9ListADocTitleEnum>
            {
                new ForeignPassportListADocTitleValidationRule("Please select a valid document title")
            };
            doc.Title.IsRequired = true;

            doc.IssuingAuthority.Validations = new ValidationRulesCollection<string>
            {
                new IssuingAuthorityValidationRule("Please select a valid issuing authority")
            };
            doc.IssuingAuthority.IsRequired = true;

            doc.DocNumber.IsRequired = true;

            // Set expiration date requirments
            doc.ExpirationDate.Validations = new ValidationRulesCollection<DateTime?>
            {
                new NotNullValidationRule("Please enter a document expiration date"),
                new DateMustBeInTheFutureValidationRule("Please select a date in the future")
            };
            doc.ExpirationDate.IsRequired = true;
        }



        /// <summary>
        /// Serializes this instance to JSON text with Json.NET and deserializes that text into a
        /// new I9Section2ViewModel. Only state that the serializer writes and reads back is carried
        /// over to the result, which is returned through the interface type.
        /// </summary>
        public II9Section2ViewModel Clone()
        {
            return JsonConvert.DeserializeObject<I9Section2ViewModel>(JsonConvert.SerializeObject(this));
        }

        /// <summary>
        /// Finalizer that detaches UpdateAuthRepESign from the ValueChanged events of the two
        /// authorized representative name fields. It runs only when the garbage collector finalizes
        /// this instance, at a time the code does not control.
        /// </summary>
        ~I9Section2ViewModel()
		{
            AuthRepLastName.ValueChanged -= UpdateAuthRepESign;
            AuthRepFirstName.ValueChanged -= UpdateAuthRepESign;
		}

    }
}
