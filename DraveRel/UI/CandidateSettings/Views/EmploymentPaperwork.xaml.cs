/*
 * Shows a candidate's employment paperwork list and opens the document behind a tapped item. When
 * the page appears it asks the server for the list only if none is loaded yet, then has the view
 * model load it into the UI while vm.Loading is set. A tap works out the item's URL, puts in the
 * stored candidate id, and uses GetSasUrl for protected items before the shared document
 * controller opens the URL. Errors show an alert, get logged and navigate back.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using DraveRel.UI.CandidateSettings.ViewModels;
using DraveRel.Controllers;
using DraveRel.Models;
using DraveRel.Core;
using Core.Base;
using DraveRel.Utilities;
using DraveRel.Core.CustomControls;
using Xamarin.Essentials;
using DraveRel.Helpers;

namespace DraveRel.UI.CandidateSettings.Views
{
	public partial class EmploymentPaperwork : BaseView
	{
		#region Fields
		EmploymentPaperworkVM vm;
		/// <summary>
		/// Resolved once per page; its CanOpenDocument flag is the gate the tap handler closes and
		/// reopens.
		/// </summary>
		readonly IOpenDocumentController docController = DependencyService.Resolve<IOpenDocumentController>();
		#endregion

		#region Constructor
		public EmploymentPaperwork()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			vm = new EmploymentPaperworkVM();
			BindingContext = vm;
		}
		#endregion

		#region Override Methods
		protected override async void OnAppearing()
		{
			base.OnAppearing();
			//Loads data for first time 
			await GetAndLoadDataForUI();
		}

		/// <summary>
		/// GetSettingsEmpPaperWorks catches its own exceptions, so LoadData still runs and Loading
		/// is cleared even when the fetch fails.
		/// </summary>
		public async Task GetAndLoadDataForUI()
		{
			vm.Loading = true;
			//Gets employment paperwork documents info
			await GetSettingsEmpPaperWorks();
			//Loads the data in the UI
			vm.LoadData();
			vm.Loading = false;
		}

		//Gets all employment paperwork documents when none are loaded yet
		public async Task GetSettingsEmpPaperWorks()
		{
			try
			{
				// A null or empty list triggers the fetch, so a page that already holds items
				// reuses them instead of asking again.
				if (vm.SettingsEmpPaperWorkList == null || vm.SettingsEmpPaperWorkList.Count == 0)
				{
					await vm.GetEmploymentPaperworkUrlsFromServer();
				}
			}
			catch (Exception ex)
			{
				await HandleExceptionAlert(ex);
				Logger.Log("EmploymentPaperwork - GetEmploymentPaperworkUrls", (ex));
				await NavigateBackToPreviousPage();
			}
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
		}
		#endregion

		#region Events
		public async void EmploymentPaperwork_ItemTapped(object sender, EventArgs args)
		{
			if (!docController.CanOpenDocument)
			{
				return;
			}
			// Closing the gate before any await stops a second tap from starting another open
			// while this one runs. It is reopened once this tap has finished, whatever the outcome.
			docController.CanOpenDocument = false;
			try
			{
				vm.Loading = true;
				var prefItem = (args as TappedEventArgs).Parameter as PreferencesListItem;
				if (prefItem != null)
				{

					// Both sides are uppercased, so the match ignores case. The Worker Agreement
					// takes MasterContractUrl from the dashboard profile and is marked protected.
					// Without profileData it keeps its own URL.
					if (prefItem.description != null && prefItem.description.ToUpper() == "Worker Agreement".ToUpper())
					{
						var userModel = ActiveCandidateDashboardService.Instance().GetDataFromBusiness();
						if (userModel.profileData != null)
						{
							prefItem.executerUrl = userModel.profileData.MasterContractUrl;
							prefItem.IsProtected = true;
						}
					}

					// For example, ".../docs/{candidateId}/file" with a stored id of 42 becomes
					// ".../docs/42/file".
					if (prefItem.executerUrl != null && prefItem.executerUrl.Contains("{candidateId}"))
					{
						prefItem.executerUrl = prefItem.executerUrl.Replace("{candidateId}", Settings.getSettings("candidateId"));
					}

					string openingDocumentUrl = string.Empty;


					if (prefItem.IsProtected)
						openingDocumentUrl = await vm.GetSasUrl(prefItem.executerUrl);
					else
						openingDocumentUrl = prefItem.executerUrl;

					global::Core.Common.CheckInternetIsAvailable();

					vm.Loading = false;

					// A blank URL ends the tap here, and the finally block still reopens the gate.
					if (string.IsNullOrWhiteSpace(openingDocumentUrl))
						return;

					if (await docController.OpenDocument(openingDocumentUrl, Navigation))
					{
						docController.CanOpenDocument = true;
					}

				}
			}
			catch (Exception ex)
			{
				await HandleExceptionAlert(ex);
				Logger.Log("EmploymentPaperwork - Document Item tapped", (ex));
				await NavigateBackToPreviousPage();
			}
			finally
			{
				docController.CanOpenDocument = true;
			}
		}

		public void GoBack(object sender, EventArgs e)
		{
			BackButtomPressed();
		}

		async void BackButtomPressed()
		{
			// If this page is the only one on the stack, there is nothing to pop, so the dashboard
			// is shown instead.
			if (Navigation.NavigationStack.Count > 1)
				await NavigateBackToPreviousPage();
			else
				App.ActiveDashBoard();
		}

		protected override bool OnBackButtonPressed()
		{
			BackButtomPressed();
			// Returning true marks the hardware back press as handled, so the platform does not
			// also pop the page.
			return true;
		}

		void NullClicker(object sender, EventArgs e) { }
		#endregion
	}
}
