/*
 * Creates a Xamarin.Forms page whose binding context is a trusted-friend view model built from
 * DependencyService services, this page's Navigation and a tutorial step chosen by the caller.
 */
using DraveRel.Candidate.Business;
using DraveRel.Controller.Interfaces;
using DraveRel.Enums;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9TrustedFriendPage : I9BasePage
    {
        /// <summary>
        /// When no step is given, NeedTrustedFriend is used, and the value is passed unchanged to
        /// the view model.
        /// </summary>
        public I9TrustedFriendPage(Section2TutorialStepEnum currentStep = Section2TutorialStepEnum.NeedTrustedFriend)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the XAML bindings resolve against this view
            // model; the services must already be registered with DependencyService.
            BindingContext = new I9TrustedFriendPageViewModel(
                Navigation,
                DependencyService.Resolve<ILoadingPageService>(),
                DependencyService.Resolve<IFlyoutPageService>(),
                DependencyService.Resolve<ISupportController>(),
                DependencyService.Resolve<IProfileService>(),
                DependencyService.Resolve<II9Controller>(),
                currentStep);
        }
    }
}
