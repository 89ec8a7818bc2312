/*
 * Builds the Xamarin.Forms page for a meal-break mismatch and gives it a view model. That view
 * model gets shared services from DependencyService, plus the navigation, shift, break tile and
 * break end time the caller supplies. The page holds no logic of its own.
 */
using System;
using DraveRel.Controllers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MealBreakMismatchPage : ContentPage
    {
		public MealBreakMismatchPage(INavigation navigation,
									MyShiftDetails myShiftDetails,
									ShiftOverviewTileDetailsModel mealBreakDetails,
									DateTime breakEndDateTime)
		{
			// Loads the compiled XAML before BindingContext is set, so the XAML's bindings resolve
			// against the view model.
			InitializeComponent();

			// The arguments are positional and must follow the view model constructor's order. The
			// resource manager is the shared Instance, not resolved through DependencyService.
			BindingContext = new MealBreakMismatchPageViewModel(navigation, 
																CustomResourceManager.Instance,
																DependencyService.Resolve<ILoadingPageService>(),
																DependencyService.Resolve<IDialogService>(),
																DependencyService.Resolve<ILoggingService>(),
																DependencyService.Resolve<ISecureStorageController>(),
																DependencyService.Resolve<IMediaController>(), 
																myShiftDetails, 
																DependencyService.Resolve<IShiftManagementController>(), 
																mealBreakDetails, 
																breakEndDateTime);
		}
    }
}
