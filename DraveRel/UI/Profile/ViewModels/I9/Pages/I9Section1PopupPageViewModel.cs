/*
 * Backs the popup that shows the full Section 1 form: it holds the Section1 view model handed in
 * by the opening page and closes the popup through the navigation it was given.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

using Rg.Plugins.Popup.Extensions;

using Xamarin.Forms;

using DraveRel.Core.Base;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9Section1PopupPageViewModel : BindableBase, II9Section1PopupPageViewModel
    {
		#region Backing Fields
	    private readonly INavigation _navigation;

        private II9Section1ViewModel _section1;
		#endregion

	    #region Constructed/Initialized
	    public I9Section1PopupPageViewModel(INavigation navigation, II9Section1ViewModel section1)
	    {
		    // Both arguments are required. The navigation is kept so that ClosePopupCommand can
		    // call PopPopupAsync on it.
		    _navigation = navigation ?? throw new ArgumentNullException(nameof(navigation));

		    Section1 = section1 ?? throw new ArgumentNullException(nameof(section1));
	    }
	    #endregion
        #region Properties
        public II9Section1ViewModel Section1
        {
            get => _section1;
            set => SetProperty(ref _section1, value);
        }

		public ICommand ClosePopupCommand => new Command(async () => await closePopupAsync());
	    #endregion


	    #region Private Methods
	    private async Task closePopupAsync()
	    {
		    await _navigation.PopPopupAsync();
	    }
	    #endregion
	}
}
