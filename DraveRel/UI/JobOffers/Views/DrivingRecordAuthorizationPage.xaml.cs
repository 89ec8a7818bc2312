/*
 * Sets up a driving-record authorization page whose binding context is a view model built in the
 * constructor. The view model receives the caller's navigation, authorization URL dictionary,
 * profile details and tag definition id, plus services resolved from the dependency service and
 * the profile service instance.
 */
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.Candidate.Business;
using DraveRel.Controller.Interfaces;
using Syncfusion.Pdf;
using System.Collections.Generic;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Candidate.Models;

namespace DraveRel.UI.JobOffers.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    
    public partial class DrivingRecordAuthorizationPage : Controls.V3BasePage
    {
        /// <summary>
        /// All arguments pass to the view model unchanged, with no checks here.
        /// </summary>
        public DrivingRecordAuthorizationPage(INavigation navigation, Dictionary<string, string> authorizationUrl, CandidateProfileDetails profileDetails, Guid mvrTagDefinitionId)
        {
            // The XAML is loaded before the binding context is assigned, so the page's XAML
            // bindings resolve against the new view model. The resolved services must be
            // registered before this page is constructed.
            InitializeComponent();

            //pageIndex and showProgress is false initially as we dont have job
            this.BindingContext = new DrivingRecordAuthorizationPageViewModel(DependencyService.Resolve<Services.Interfaces.IFlyoutPageService>(),
                                                                              DependencyService.Resolve<Services.Interfaces.ILoadingPageService>(),
                                                                              navigation,
                                                                              DependencyService.Resolve<ISupportController>(),
                                                                              authorizationUrl,
                                                                              profileDetails,
                                                                              ProfileService.Instance(),
                                                                              mvrTagDefinitionId,
                                                                              false);
        }
    }
}
