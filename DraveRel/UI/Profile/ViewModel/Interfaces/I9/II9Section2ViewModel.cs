using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Validation.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9
{
	/// <summary>
	/// This view model contains all of the information for the I9 Section2.
	/// </summary>
	public interface II9Section2ViewModel : ICloneable<II9Section2ViewModel>
	{
		/// <summary>
		/// This is the Candidate Id
		/// </summary>
		int CandidateId { get; set; }

		/// <summary>
		/// This is the document structure of document set, whether from 
		/// List A, List B and C, or List B and C.
		/// The options for this depend on the attestaton.
		/// <seealso cref="CitizenshipEnum"/>
		/// </summary>
		Section2ProvidingDocTypeEnum ProvidedDocsType { get; set; }

		/// <summary>
		/// The number of required documents based on the attestation
		/// Either 1 or 3.
		/// </summary>
		int NumberRequiredDocs { get; }

		/// <summary>
		/// This is the Citizenship attestation provided.
		/// It should only ever be set in the section1 model.
		/// Use the enum for updates rather than trying to use the index.
		/// </summary>
		CitizenshipEnum AttestedCitizenship { get; set; }

		/// <summary>
		/// This is the sleected List A Doc type.
		/// This only applies when the attestaton autorizzes.
		/// </summary>
		ListADocTypeEnum ListADocType { get; set; }

		/// <summary>
		/// This is the first document on list A.
		/// </summary>
		II9ListADocDataViewModel ListADoc1 { get; set; }

		/// <summary>
		/// This is the second document on the list A.
		/// This is only required if the citizenship attestation does not authorize to work.
		/// </summary>
		II9ListADocDataViewModel ListADoc2 { get; set; }

		/// <summary>
		/// This is the third document on the list A.
		/// This is only required if the citizenship attestation does not authorize to work.
		/// </summary>
		II9ListADocDataViewModel ListADoc3 { get; set; }
		
		/// <summary>
		/// This is the selected List B Doc type.
		/// This only applies when the attestaton does not authorize to work.
		/// </summary>
		ListBDocTypeEnum ListBDocType { get; set; }

		/// <summary>
		/// This is the document from list B.
		/// Only applicable when the citizenship attestation does not authorize to work.
		/// </summary>
		II9ListBDocDataViewModel ListBDoc { get; set; }

		/// <summary>
		/// This is the selected List C Doc type.
		/// This only applies when the attestaton does not authorize to work.
		/// </summary>
		ListCDocTypeEnum ListCDocType { get; set; }

		/// <summary>
		/// This is the document for list C.
		/// Only applicable when the citizenship attestation does not authorize to work.
		/// </summary>
		II9ListCDocDataViewModel ListCDoc { get; set; }

		/// <summary>
		/// This is the employees first day of empleyement, this is the date they were hired as per their I9 form.
		/// </summary>
		IValidatableObject<System.DateTime?> EmployeeFirstDay { get; set; }

		/// <summary>
		/// This is the name of the employer or the authorized representative.
		/// </summary>
		IValidatableObject<string> TitleOfEmployerOrAuthRep { get; set; }

		/// <summary>
		/// Last name of the authorized representative.
		/// </summary>
		IValidatableObject<string> AuthRepLastName { get; set; }

		/// <summary>
		/// First name of the authorized representative.
		/// </summary>
		IValidatableObject<string> AuthRepFirstName { get; set; }

		/// <summary>
		/// Name of the employer.  This will match what is held for the account, but it must be changed from abbreviations
		/// to the full name for the company.
		/// </summary>
		IValidatableObject<string> EmployerName { get; set; }

		/// <summary>
		/// Address of the employer.
		/// </summary>
		IValidatableObject<string> EmployerAddress { get; set; }

		/// <summary>
		/// City in which the employer resides.
		/// </summary>
		IValidatableObject<string> EmployerCity { get; set; }

		/// <summary>
		/// State or country that the employer is headquartered in.
		/// </summary>
		IValidatableObject<string> EmployerState { get; set; }

		/// <summary>
		/// Zip Code for the employer.
		/// </summary>
		IValidatableObject<string> EmployerZipCode { get; set; }

		/// <summary>
		/// This is the question list for the auth rep.
		/// </summary>
		IList<string> SecurityQuestionsItemsSource { get; }

		/// <summary>
		/// This is the index of the selected question for the auth rep.
		/// </summary>
		int SecurityQuestionSelectedIndex { get; set; }

		/// <summary>
		/// This is the selected answer for the security question for the auth rep.
		/// </summary>
		IValidatableObject<string> AuthRepSecurityQuestionAnswer { get; set; }

		/// <summary>
		/// This is the second security question for the authorized rep.
		/// </summary>
		IValidatableObject<I9SecurityQuestionEnum> AuthRepSelectedSecurityQuestion { get; set; }

		/// <summary>
		/// This is the electronic signature for the auth rep
		/// </summary>
		string AuthRepESign { get; }

		/// <summary>
		/// This is the collection of Available documents for ListA
		/// </summary>
		IList<I9ListADocTitleDataModel> AvailableListADocTypes { get; set; }

		/// <summary>
		/// This is the collection of available documents for ListB
		/// </summary>
		IList<I9ListBDocTitleDataModel> AvailableListBDocTypes { get; set; }

		/// <summary>
		/// This is the collection of available documenst for ListC
		/// </summary>
		IList<I9ListCDocTitleDataModel> AvailableListCDocTypes { get; set; }

		/// <summary>
		/// The Available up to date for the documents.
		/// </summary>
		DateTime? WorkUntilDate { get; set; }

		/// <summary>
		/// Validates the List A documents.
		/// </summary>
		/// <param name="runValidation"></param>
		/// <returns></returns>
		bool IsListADocsValid(bool runValidation = true);

		/// <summary>
		/// Validates the list B document
		/// </summary>
		/// <param name="runValidation"></param>
		/// <returns></returns>
		bool IsListBDocValid(bool runValidation = true);

		/// <summary>
		/// Validates the authorized representative information.
		/// </summary>
		/// <param name="runValidation"></param>
		/// <returns></returns>
		bool IsAuthRepSectionValid(bool runValidation = true);

		/// <summary>
		/// Validates the specified field.
		/// </summary>
		/// <param name="field">Field to validate.</param>
		bool ValidateListField(I9Section2FullFieldsEnum field);

		/// <summary>
		/// Toggles whether list A doc is a receipt or not and runs the
		/// Validation on its properties.
		/// </summary>
		/// <returns>The value of List ADocs IsReceipt property.</returns>
		Task<bool> ToggleListADocReceiptAsync();

		/// <summary>
		/// Toggles whether the list B doc is a receipt or not and runs
		/// validation on its properties.
		/// </summary>
		/// <returns>The value of the List B Doc IsReceipt property.</returns>
		Task<bool> ToggleListBDocReceiptAsync();

		/// <summary>
		/// Toggles whether the list C doc is a receipt or not and runs
		/// validation on its properties.
		/// </summary>
		/// <returns>The value of the List C Doc IsReceipt property.</returns>
		Task<bool> ToggleListCDocReceiptAsync();

		/// <summary>
		/// Sets whether the list A doc is expiring or not (security), and
		/// runs validation on its expiration date field. (3/29/2021)
		/// </summary>
		/// <param name="hasNoExpirationDate">The value of the checkbox.</param>
		void SetListADoc1HasExpirationDate(bool hasNoExpirationDate);

		/// <summary>
		/// Sets whether the list A doc is expiring or not (security), and
		/// runs validation on its expiration date field. (3/29/2021)
		/// </summary>
		/// <param name="hasNoExpirationDate">The value of the checkbox.</param>
		void SetListADoc2HasExpirationDate(bool hasNoExpirationDate);

		/// <summary>
		/// Sets whether the list A doc is expiring or not (security), and
		/// runs validation on its expiration date field. (3/29/2021)
		/// </summary>
		/// <param name="hasNoExpirationDate">The value of the checkbox.</param>
		void SetListADoc3HasExpirationDate(bool hasNoExpirationDate);

		/// <summary>
		/// Sets whether the list B doc is expiring or not (security), and
		/// runs validation on its expiration date field. (3/29/2021)
		/// </summary>
		/// <param name="hasNoExpirationDate">The value of the checkbox.</param>
		void SetListBDocHasExpirationDate(bool hasNoExpirationDate);

		/// <summary>
		/// Sets whether the list C doc is expiring or not (security), and
		/// runs validation on its expiration date field. (3/29/2021)
		/// </summary>
		/// <param name="hasNoExpirationDate">The value of the checkbox.</param>
		void SetListCDocHasExpirationDate(bool hasNoExpirationDate);

		/// <summary>
		/// Runs a full validation and returns the messages.
		/// </summary>
		/// <returns></returns>
		IList<string> Validate();

		/// <summary>
		/// Determines if List B is a tribal doc or not.
		/// </summary>
		/// <returns>TRUE if list B is tribal, otherwise FALSE.</returns>
		bool ListBIsTribalDoc();

		/// <summary>
		/// Determines if List C is a tribal doc or not.
		/// </summary>
		/// <returns>TRUE if list C is tribal, otherwise FALSE.</returns>
		bool ListCIsTribalDoc();
    }
}
