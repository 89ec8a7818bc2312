using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.Models.Response;
using DraveRel.Validation.Interfaces;
using System;
using System.Collections.Generic;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9
{
    /// <summary>
    /// ViewModel interface for List C I9 document data
    /// </summary>
    public interface II9ListCDocDataViewModel
    {
        /// <summary>
        /// The title of the document
        /// </summary>
        IValidatableObject<ListCDocTypeEnum> Title { get; set; }
		
        /// <summary>
        /// Issiung Authority
        /// </summary>
        IValidatableObject<string> IssuingAuthority { get; set; }

        /// <summary>
        /// Document number
        /// </summary>
        IValidatableObject<string> DocNumber { get; set; }

        /// <summary>
        /// Expiration Date
        /// </summary>
        IValidatableObject<System.DateTime?> ExpirationDate { get; set; }

        /// <summary>
        /// If the expiry date is available.
        /// </summary>
        IValidatableObject<HasExpirationDateEnum> HasExpirationDate { get; set; }

		/// <summary>
		/// Determines if expiration date on this document is optional.
		/// </summary>
		bool HasOptionalExpirationDate { get; set; }

		/// <summary>
		/// Whether we should run validation or not.
		/// </summary>
		bool NeedsValidation { get; }

        /// <summary>
        /// Determines if the object is valid.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Determines if the seleceted doc is the receipt option for the doc type selected.
        /// </summary>
        bool IsReceiptOptionAvailable { get; set; }

        /// <summary>
        /// Collection of errors messages to be displayed on the screen.
        /// </summary>
        IList<string> Errors { get; }

        /// <summary>
        /// This contains the options for the issuing authority.
        /// This is populated when the Doc Title is selected.
        /// </summary>
        IList<I9GenericDocValidationResponse> AvailableIssuingAuthorities { get; set; }

        /// <summary>
        /// Determines if the documet number entry is enabled.
        /// </summary>
        bool DocNumberIsEnabled { get; set; }

        /// <summary>
        /// This is the value that would be displayed in the document number entry field.
        /// </summary>
        string DocNumberPlaceholder { get; set; }

        /// <summary>
        /// Validates the document fields
        /// </summary>
        /// <param name="runValidation">TRUE, if run validation or else FALSE</param>
        /// <returns>Validation Status</returns>
        bool Validate(bool runValidation = true);

        /// <summary>
        /// Reets the document
        /// </summary>
        void ClearErrorsAndReset();

        /// <summary>
        /// Validation Reset.
        /// </summary>
        void ClearErrors();

        /// <summary>
        /// Sets the validation rules for the document number
        /// </summary>
        /// <param name="docNumberValidationRegex">Regular expression to validate the doc number</param>
        /// <param name="errorMessage">Error Message</param>
        /// <param name="docType">The Doc Type associated with validaitno rule.</param>
        void SetDocNumberValidationRules(string docNumberValidationRegex, string errorMessage, ListCDocTypeEnum docType);

        /// <summary>
        /// Sets the expiration date validation rules for the document
        /// </summary>
        /// <param name="listCDocData"></param>
        /// <param name="docType"></param>
        void SetExpirationDateValidations(I9ListCDocDataModel listCDocData, ListCDocTypeEnum docType);
    }
}
