/*
 * Builds a page whose binding context is a driving-record view model, combining services looked up
 * at runtime with the navigation, license criteria, profile details and tag id the caller passes
 * in.
 */
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Controller.Interfaces;
using DraveRel.Models.Request;
using DraveRel.Models.Response;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Controls;
using DraveRel.UI.JobOffers.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrivingRecordInfoPage : V3BasePage
    {
        public DrivingRecordInfoPage(INavigation navigation, List<ValidDriverLicenseCriteria> driversLicenseValidationCriteria, CandidateProfileDetails profileDetails, Guid mvrTagDefinitionId)
        {
            // Loads the compiled XAML layout first, so its declared controls exist before the
            // binding context is assigned.
            InitializeComponent();

            // Three services are resolved through DependencyService and the profile service comes
            // from its static Instance(), while the other arguments are forwarded from this
            // constructor.
            BindingContext = new DrivingRecordInfoPageViewModel(DependencyService.Resolve<IFlyoutPageService>(), 
                DependencyService.Resolve<ILoadingPageService>(), 
                navigation,
                DependencyService.Resolve<ISupportController>(),
                driversLicenseValidationCriteria,
                profileDetails,
                ProfileService.Instance(),
                mvrTagDefinitionId,
                false);
        }
    }
}
