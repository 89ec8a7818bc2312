using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.Vaccine;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.Vaccine
{
    /// <summary>
    /// View model for the vaccine prompt: closes the popup, and for an upload opens the profile's
    /// document upload page.
    /// </summary>
    public class VaccinePromptPageViewModel : IVaccinePromptPageViewModel
    {
        private readonly INavigation _navigation;

        public VaccinePromptPageViewModel(INavigation navigation, ILoadingPageService loadingPageService)
        {
            _navigation = navigation;
        }

        public ICommand NavigateToUploadPageCommand => new Command(async () => await NavigateToUploadPageAsync());

        public ICommand ClosePageCommand => new Command(async () => await _navigation.PopPopupAsync());

        private async Task NavigateToUploadPageAsync()
        {
            await _navigation.PopPopupAsync();
            await _navigation.PushAsync(new UploadDiplomas(global::EventFlow.ProfileFlow));
        }
    }
}
