using System.Collections.Generic;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9
{
	/// <summary>
	/// View Model for the List B document on the I9 flows
	/// </summary>
	public interface II9ListBDocumentViewModel
	{
		#region Title Fields

		/// <summary>
		/// Document Title of the document bring captured.
		/// This is shared between the Document Verification page and 
		/// Taking picture of the document.
		/// </summary>
		string Title { get; set; }

		/// <summary>
		/// Determines if the title field is enabled.
		/// </summary>
		bool TitleIsEnabled { get; set; }

		/// <summary>
		/// Determines if the title field is visible.
		/// </summary>
		bool TitleIsVisible { get; set; }

		/// <summary>
		/// This is the index of the selected Document Title
		/// </summary>
		int TitleIndex { get; set; }

		#endregion

		#region Issuing Authority Fields

		/// <summary>
		/// These are the items on the drop down for the the available options
		/// for the Issuing Authority. They may change depending on the selected Title.
		/// This is shared between the Document Verification page and Taking picture of the
		/// document.
		/// </summary>
		IList<string> IssuingAuthorityItemsSource { get; set; }
		
		/// <summary>
		/// Determines if the Issuing Authority picker is enabled.
		/// </summary>
		bool IssuingAuthorityIsEnabled { get; set; }

		/// <summary>
		/// Determines if the Issuing Authority picker is visible.
		/// </summary>
		bool IssuingAuthorityIsVisible { get; set; }

		#endregion

		/// <summary>
		/// This is the Document Number
		/// This is shared between the Document Verification page and Taking picture of the
		/// document.
		/// </summary>
		bool DocumentNumberIsEnabled { get; set; }

		/// <summary>
		/// Document Number is entryed
		/// </summary>
		bool DocumentNumberIsVisible { get; set; }

		/// <summary>
		/// Expiration Date of the document.
		/// This is shared between the Document Verification page and Taking picture of the
		/// document
		/// </summary>
		bool ExpirationDateIsEnabled { get; set; }

		/// <summary>
		/// Date Picker is visible..
		/// </summary>
		bool ExpirationDateIsVisible { get; set; }

		#region Front Image Display Fields

		/// <summary>
		/// Enables or disables the front image of the document.
		/// This is shared between the Document Verification page and Taking picture of the
		/// document.
		/// </summary>
		bool FrontImageIsEnabled { get; set; }

		/// <summary>
		/// Image is visible.
		/// </summary>
		bool FrontImageIsVisible { get; set; }

		#endregion

		#region Back Image Display Fields

		/// <summary>
		/// Enables or disables the back image of the document.
		/// This is shared between the Document Verification page and Taking picture of the
		/// document.
		/// </summary>
		bool BackImageIsEnabled { get; set; }

		/// <summary>
		/// Image is visible.
		/// </summary>
		bool BackImageIsVisible { get; set; }

		#endregion

		/// <summary>
		/// Sets the Front Image to Enabled..
		/// </summary>
		void EnableFrontImage();

		/// <summary>
		/// Sets the Back Image to Enabled.
		/// </summary>
		void EnableBackImage();

		/// <summary>
		/// Sets the Document Number to Enabled.
		/// </summary>
		void EnableDocumentNumber();

		/// <summary>
		/// Sets the Expiration Date to Enabled.
		/// </summary>
		void EnableExpirationDate();

		/// <summary>
		/// Sets the fields to their default state, generally after reviewing them.
		/// </summary>
		void ClearAndReset();

		/// <summary>
		/// Sets the required dependencies on Issuing Authority to enabled
		/// </summary>
		void EnableIssuingAuthority();
	}
}
