/*
 * Sets up a page whose XAML markup is compiled at build time, and binds it to a disclosure view
 * model. The constructor resolves shared services from the Xamarin.Forms DependencyService and
 * passes them to the view model, together with the caller's navigation, the two URL dictionaries
 * and the tag definition id.
 */
using System;
using System.Collections.Generic;
using DraveRel.Controller.Interfaces;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Controls;
using DraveRel.UI.JobOffers.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrivingRecordInvestigativeDisclosurePage : V3BasePage
    {
        /// <summary>
        /// All arguments go straight to the view model; none is checked here.
        /// </summary>
        public DrivingRecordInvestigativeDisclosurePage(INavigation navigation, Dictionary<string, string> investigativeDisclosureUrl, Dictionary<string, string> authorizationUrl, Guid mvrTagDefinitionId)
        {
            // Loads the controls declared in the page's XAML before any binding context is set.
            InitializeComponent();

            // Services are resolved again each time the page is built. The final argument is a
            // fixed false.
            BindingContext = new DrivingRecordInvestigativeDisclosurePageViewModel(DependencyService.Resolve<IFlyoutPageService>(),
                                                                  DependencyService.Resolve<ILoadingPageService>(),
                                                                  navigation,
                                                                  DependencyService.Resolve<ISupportController>(),
                                                                  investigativeDisclosureUrl,
                                                                  authorizationUrl,
                                                                  mvrTagDefinitionId,
                                                                  false);
        }
    }
}
