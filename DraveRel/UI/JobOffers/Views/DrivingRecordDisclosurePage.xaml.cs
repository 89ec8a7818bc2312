/*
 * Builds the page's XAML elements and binds them to a new view model that receives the caller's
 * navigation, three URL dictionaries, a tag definition id and services from the Xamarin.Forms
 * DependencyService.
 */
using System;
using System.Collections.Generic;
using DraveRel.Controller.Interfaces;
using DraveRel.Services.Interfaces;
using DraveRel.UI.JobOffers.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrivingRecordDisclosurePage
    {
        public DrivingRecordDisclosurePage(INavigation navigation, Dictionary<string, string> disclosureUrl,
            Dictionary<string, string> investigativeDisclosureUrl, Dictionary<string, string> authorizationUrl, Guid mvrTagDefinitionId)
        {
            InitializeComponent();

            // Services are resolved when the page is constructed, so each interface must already
            // be registered with DependencyService by then.
            BindingContext = new DrivingRecordDisclosurePageViewModel(
                DependencyService.Resolve<IFlyoutPageService>(),
                DependencyService.Resolve<ILoadingPageService>(),
                navigation,
                DependencyService.Resolve<ISupportController>(),
                disclosureUrl,
                investigativeDisclosureUrl, authorizationUrl, mvrTagDefinitionId, false);
        }
    }
}
