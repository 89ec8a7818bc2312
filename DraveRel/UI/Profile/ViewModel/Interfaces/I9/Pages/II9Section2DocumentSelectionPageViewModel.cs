/*
 * Contract for the Section 2 document selection page: commands to pick List A, B or C documents
 * and to show each list's options, flags for which options and contents are showing or enabled, a
 * current step, next-button state and a settable Section2 view model.
 */
using DraveRel.Enums;
using DraveRel.UI.Support;
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages
{
	public interface II9Section2DocumentSelectionPageViewModel : II9BasePageViewModel
    {
		ICommand ListADocSelectedCommand { get; }
		ICommand ListBDocSelectedCommand { get; }
		ICommand ListCDocSelectedCommand { get; }
		ICommand NextPageCommand { get; }
		bool IsNextButtonEnabled { get; set; }
		ICommand OpenDocumentSamplesCommand { get; }
		II9Section2ViewModel Section2 { get; set; }
		ICommand ShowListBOptionsCommand { get; }
        ICommand ShowListCOptionsCommand { get; }
        bool IsListAOptionsShowing { get; set; }
        bool IsListBOptionsShowing { get; set; }
        bool IsListCOptionsShowing { get; set; }
        bool IsListCContentShowing { get; set; }
        bool IsListBContentShowing { get; set; }
        bool IsListCContentEnabled { get; set; }
        bool IsListBContentEnabled { get; set; }
        bool IsListBandCContentShowing { get; set; }
        ICommand ShowListAOptionsCommand { get; }
        /// <summary>
        /// The fully qualified enum name resolves to the same type as the short name, since
        /// DraveRel.Enums is also imported.
        /// </summary>
        DraveRel.Enums.I9Section2DocSelectionStepEnum CurrentStep { get; set; }
        ICommand SelectListADocCommand { get; }
        ICommand SelectListBAndCDocCommand { get; }
        bool IsNextButtonVisible { get; set; }
        ICommand NavigateToDocumentUploadPageCommand { get; }
        void DisplayListADocOptions();
    }
}
