using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	/// <summary>
	/// Page view model for uploading the front and back images of the selected document. Each side
	/// has its own image source, title, status, upload command and clear command.
	/// </summary>
	public interface II9Section2DocumentUploadPageViewModel : II9BasePageViewModel
	{
		// This supports the parameter funnel of the section2 response to the page.
		II9Section2ViewModel Section2 { get; set; }

		// This supports the upload step title for the page
		string UploadTitleText { get; set; }

		// This supports the instructions for the upload step.
		string UploadDescriptionText { get; set; }

		// This supports the upload status for the front of the document.
		string DocumentFrontImageSource { get; set; }

		// This supports the upload status for the back of the document.
		string DocumentBackImageSource { get; set; }

		// This supports the call to the common page which shows the document title for the front of the selected document.
		string DocumentFrontTitle { get; set; }

		// This supports the call to the portion title of hte page that indicates the back of the selected document.
		string DocumentBackTitle { get; set; }

		// This supports the action when the user clicks on the Upload button (not taking or uploading picture)
		ICommand UploadFrontImageCommand { get; }

		// This supports the action when the user clicks on the back image upload.
		ICommand UploadBackImageCommand { get; }

		// This supports the upload state of the front image
		DraveRel.Enums.UploadStateEnum DocumentFrontImageStatus { get; set; }

		// This supports the upload state of the back image.
		DraveRel.Enums.UploadStateEnum DocumentBackImageStatus { get; set; }

		// This is for the clear action on the front image upload/take, if necessary.
		ICommand DocumentFrontClearCommand { get; }

		// This is for the clear action on the back image upload/take, if necessary.
		ICommand DocumentBackClearCommand { get; }

		// This supports the next page action for the current flow step.
		ICommand NextPageCommand { get; }

		// Determines when the next page action should be enabled
		bool IsPageValid { get; set; }

	}
}
