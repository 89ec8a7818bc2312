/*
 * Backs the I-9 page shown while waiting on E-Verify. Its one command loads the submitted I-9
 * form, converts it into section 1 and section 2 view models, and opens the review page with both.
 * Navigation, the loading page, support and the I-9 controller come through the base class. A
 * failed load or conversion shows an error alert, reports the exception and stays on the current
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Candidate.Business;
using DraveRel.Controller.Interfaces;
using DraveRel.Converter.I9;
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Models.Response;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.UI.Profile.Views.I9;
using DraveRel.UI.Support;
using DraveRel.Services.Interfaces;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels.I9.Pages
{
    /// <summary>
    /// View model for I-9 Waiting for E-Verify Page.
    /// </summary>
    public class I9WaitingForEVerifyPageViewModel : I9BasePageViewModel, II9WaitingForEVerifyPageViewModel
    {
        /// <summary>
        /// Gets the review my information command.
        /// </summary>
        /// <value>The review my information command.</value>
        public ICommand ReviewMyInfoCommand
        {
            get
            {
                // A new Command is built on each get; its async lambda means Execute returns
                // before the load finishes.
                return new Command(async () => await navigateToI9ReviewEditPageAsync());
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="I9WaitingForEVerifyPageViewModel"/> class.
        /// </summary>
        /// <param name="navigation">The navigation.</param>
        /// <param name="loadingPageService">The loading page service.</param>
        /// <param name="flyoutPageService">The flyout page service.</param>
        /// <param name="supportController">The Support Controller.</param>
        /// <param name="i9Controller">The I9 Controller.</param>
        public I9WaitingForEVerifyPageViewModel(
            INavigation navigation,
            ILoadingPageService loadingPageService,
            IFlyoutPageService flyoutPageService,
            ISupportController supportController,
            II9Controller i9Controller)
            : base(
                  navigation,
                  loadingPageService,
                  flyoutPageService,
                  supportController,
                  i9Controller)
        {
        }

        /// <summary>
        /// Shows a loading page, fetches the submission details once and shares that one response
        /// between the two converters.
        /// </summary>
        private async Task navigateToI9ReviewEditPageAsync()
        {
            await LoadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("RetrievingYourInfo"));

            // Empty view models are assigned first so both locals are definitely assigned before
            // the try; the converters replace them.
            II9Section1ViewModel section1 = new I9Section1ViewModel();
            II9Section2ViewModel section2 = new I9Section2ViewModel();

            try
            {
                I9EFormResponse i9Details = await I9Controller.GetI9SubmissionDetailsAsync();

                // The two conversions run in parallel on thread-pool tasks, each writing only its
                // own captured local.
                List<Task> tasks = new List<Task>
                                   {
                                       // Now filling model for section 1
                                       Task.Run(
                                           () =>
                                           {
                                               I9EFormResponseToSection1VmConverter converter = new I9EFormResponseToSection1VmConverter();
                                               section1 = converter.Convert(i9Details);
                                               return section1;
                                           }),

                                       // Now filling model for section 2
                                       Task.Run(
                                           () =>
                                           {
                                               I9EFormResponseToSection2VmConverter converter = new I9EFormResponseToSection2VmConverter();
                                               section2 = converter.Convert(i9Details);
                                               return section2;
                                           })
                                   };

                // Awaiting WhenAll rethrows a failure from either conversion, which reaches the
                // catch below just as a failed fetch does.
                await Task.WhenAll(tasks.ToArray());
            }
            catch (Exception ex)
            {
                // The loading page is hidden before the alert, and the method returns without
                // navigating.
                await LoadingPageService.HideLoadingPageAsync();

                await AlertHelper.DisplayAlert(
                    ResourceManager.GetString("GenericErrorTitle"),
                    ResourceManager.GetString("RetrievingInfoErrorMessage"),
                    ResourceManager.GetString("Ok"),
                    ex);

                Crashes.TrackError(ex);
                return;
            }

            // Reached only after both conversions finish. A failed push is handed to the base
            // handler, and the loading page is hidden afterwards either way.
            NavigationResult navResult = await Navigation.PushAsync(new I9ReviewEditPage(section1, section2));

            if (!navResult.Success)
            {
                await HandleFailedNavigationAsync(navResult.Exception);
            }

            await LoadingPageService.HideLoadingPageAsync();
        }
    }
}
