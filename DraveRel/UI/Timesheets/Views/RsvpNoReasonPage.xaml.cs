/*
 * Code-behind for a Xamarin.Forms page that loads its compiled XAML and binds it to a view model
 * for one shift.
 */
using DraveRel.Models;
using DraveRel.Controllers;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Core.Base;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RsvpNoReasonPage : BaseView
    {
        #region Constructor

        public RsvpNoReasonPage(INavigation navigation, MyShiftDetails shiftDetails)
        {
            // Builds the XAML-declared controls before the binding context is assigned.
            InitializeComponent();

			// Services are looked up from DependencyService each time the page is built; the
			// caller's navigation and shift are passed straight to the view model.
			BindingContext = new RsvpNoReasonPageViewModel(
				navigation,
				CustomResourceManager.Instance,
				DependencyService.Resolve<ILoadingPageService>(),
				shiftDetails,
				DependencyService.Resolve<IShiftManagementController>(),
				DependencyService.Resolve<IDialogService>(),
				DependencyService.Resolve<ILoggingService>(),
				DependencyService.Resolve<ISecureStorageController>());
        }

        #endregion
    }
}
