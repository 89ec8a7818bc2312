/*
 * Data and validation contract for one List A document. Each field, from the title to the front
 * and back images, is an IValidatableObject, and the model exposes aggregate IsValid,
 * NeedsValidation and Errors. Callers set the document-number rule with a regex and an error
 * message per title and type, and choose whether the expiration date is optional.
 */
using System;
using System.Collections.Generic;
using DraveRel.Enums;
using DraveRel.Models.Response;
using DraveRel.Validation.Interfaces;
using Plugin.Media.Abstractions;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9
{
    public interface II9ListADocDataViewModel
    {
        IValidatableObject<I9ListADocTitleEnum> Title { get; set; }
        IValidatableObject<string> IssuingAuthority { get; set; }
        IValidatableObject<string> DocNumber { get; set; }
        IValidatableObject<DateTime?> ExpirationDate { get; set; }
        IValidatableObject<TpsExtensionStatusEnum> TpsExtensionStatus { get; set; }
        IValidatableObject<MediaFile> FrontImage { get; set; }
        IValidatableObject<MediaFile> BackImage { get; set; }
        bool NeedsValidation { get; }
        bool IsValid { get; }

        bool IsReceiptOptionAvailable { get; set; }
        IValidatableObject<HasExpirationDateEnum> HasExpirationDate { get; set; }
        bool HasOptionalExpirationDate { get; set; }
        IList<string> Errors { get; }
        IList<I9GenericDocValidationResponse> AvailableIssuingAuthorities { get; set; }
        bool DocNumberIsEnabled { get; set; }
        string DocNumberPlaceholder { get; set; }

        /// <summary>
        /// Validate takes a flag that defaults to true and returns a bool. ClearErrors resets
        /// NeedsValidation unless it is passed false.
        /// </summary>
        bool Validate(bool runValidation = true);
        void ClearErrorsAndReset();
        void ClearErrors(bool resetNeedsValidation = true);
        void SetDocNumberValidationRules(string docNumberValidationRegex, string errorMessage, I9ListADocTitleEnum docTitle, ListADocTypeEnum docType);
        void SetExpirationDateValidations( bool hasOptionalExpirationDate);
    }
}
