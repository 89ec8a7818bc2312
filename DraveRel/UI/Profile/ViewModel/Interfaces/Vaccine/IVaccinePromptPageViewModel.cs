/*
 * Two commands, to an upload page or closing it; no base page members.
 */
using System.Windows.Input;

namespace DraveRel.UI.Profile.ViewModel.Interfaces.Vaccine
{
    public interface IVaccinePromptPageViewModel
    {
        ICommand NavigateToUploadPageCommand { get; }

        ICommand ClosePageCommand { get; }
    }
}
