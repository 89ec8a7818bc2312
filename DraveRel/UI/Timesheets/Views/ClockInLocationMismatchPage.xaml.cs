/*
 * Builds a page whose binding context is a view model given the navigation object, services
 * resolved from Xamarin's DependencyService, and the shift, check-in time, location and optional
 * manager name. When the mismatch reason is denied permissions, it replaces the reason title and
 * description text. The hardware back button is disabled.
 */
using System;
using DraveRel.Controllers;
using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ClockInLocationMismatchPage : ContentPage
	{
		public ClockInLocationMismatchPage(INavigation navigation, LocationMismatchReasonEnum mismatchReason, MyShiftDetails shiftDetails, DateTime checkInDateTime, Location location, string onSiteManagerName = null)
		{
			// Must run first, because it creates the named XAML elements that the permission
			// branch below writes to.
			InitializeComponent();
			
			// Each service is resolved at construction, so it has to be registered before this
			// page is created.
			BindingContext = new ClockInLocationMismatchPageViewModel(navigation, CustomResourceManager.Instance,
			                                                          DependencyService.Resolve<ILoadingPageService>(),
			                                                          DependencyService.Resolve<IShiftManagementController>(),
			                                                          DependencyService.Resolve<IMediaController>(), DependencyService.Resolve<IDialogService>(),
			                                                          DependencyService.Resolve<ILoggingService>(),
			                                                          DependencyService.Resolve<ISecureStorageController>(),
			                                                          shiftDetails, checkInDateTime, onSiteManagerName, location);

			// For any other reason, the title and description keep the text set in XAML.
			if (mismatchReason == LocationMismatchReasonEnum.DeniedPermissions)
			{
				LocationMismatchReasonTitle.Text = "Location permissions were denied";
				LocationMismatchReasonDescription.Text = "Please allow location permissions in settings to avoid this survey in the future\n\nIn order to avoid pay issues, complete the fields below and submit for review";
			}
		}

		/// <summary>
		/// Returning true marks the back press as handled, so the Android back button does not
		/// close this page.
		/// </summary>
		protected override bool OnBackButtonPressed() => true;
	}
}
