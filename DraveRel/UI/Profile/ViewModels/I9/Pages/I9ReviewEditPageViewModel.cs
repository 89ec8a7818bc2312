/*
 * Holds the Section 1 and Section 2 view models shown on the I-9 review page, requiring both on
 * construction and exposing them as change-notifying properties.
 */
using System;

using Xamarin.Forms;

using DraveRel.Controller.Interfaces;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    public class I9ReviewEditPageViewModel : I9BasePageViewModel, II9ReviewEditPageViewModel
    {
	    #region Backing fields
	    /// <summary>
	    /// These initial instances are replaced in the constructor, which throws rather than
	    /// keeping them when either argument is null.
	    /// </summary>
	    private II9Section1ViewModel _section1 = new I9Section1ViewModel();
	    private II9Section2ViewModel _section2 = new I9Section2ViewModel();
	    #endregion

	    #region Properties
	    public II9Section1ViewModel Section1
	    {
		    get => _section1;
	        set => SetProperty(ref _section1, value);
	    }

	    public II9Section2ViewModel Section2
	    {
		    get => _section2;
		    set => SetProperty(ref _section2, value);
	    }

	    #endregion

	    #region Constructed/Initialized

	    public I9ReviewEditPageViewModel(INavigation navigation, ILoadingPageService loadingPageService, IFlyoutPageService flyoutPageService,
		    ISupportController supportController, II9Controller i9Controller, II9Section1ViewModel section1, II9Section2ViewModel section2) : base(navigation, loadingPageService, flyoutPageService, supportController, i9Controller)
	    {
		    Section1 = section1 ?? throw new ArgumentNullException(nameof(section1));
		    Section2 = section2 ?? throw new ArgumentNullException(nameof(section2));
	    }
	    #endregion
	}
}
