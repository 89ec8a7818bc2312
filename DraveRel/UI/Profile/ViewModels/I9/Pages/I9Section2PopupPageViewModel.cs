/*
 * Backs a popup that shows the employee's first name, last name and middle initial beside the
 * shared Section2 model. Its only action closes the popup through Rg.Plugins.Popup's navigation
 * extension.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Core.Base;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9Section2PopupPageViewModel : BindableBase, II9Section2PopupPageViewModel
    {
        private readonly INavigation _navigation;
        private string _firstName;
        private string _lastName;
        private string _middleInitial;
        private II9Section2ViewModel _section2;

        public II9Section2ViewModel Section2
        {
            get => _section2;
            set => SetProperty(ref _section2, value);
        }

        public ICommand ClosePopupCommand => new Command(async () => await closePopupAsync());

        public string FirstName
        {
            get => _firstName;
            set => SetProperty(ref _firstName, value);
        }

        public string LastName
        {
            get => _lastName;
            set => SetProperty(ref _lastName, value);
        }

        public string MiddleInitial
        {
            get => _middleInitial;
            set => SetProperty(ref _middleInitial, value);
        }

        public I9Section2PopupPageViewModel(
            INavigation navigation,
            II9Section2ViewModel section2,
            string firstName,
            string lastName,
            string middleInitial)
        {
            // Navigation and Section2 must not be null, but the name parts are stored as given,
            // including null.
            _navigation = navigation ?? throw new ArgumentNullException(nameof(navigation));
            Section2 = section2 ?? throw new ArgumentNullException(nameof(section2));
            FirstName = firstName;
            LastName = lastName;
            MiddleInitial = middleInitial;
        }

        private async Task closePopupAsync()
        {
            // Pops the topmost popup on the injected navigation, not a regular page.
            await _navigation.PopPopupAsync();
        }
    }
}
