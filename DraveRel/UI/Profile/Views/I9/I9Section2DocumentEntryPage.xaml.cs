using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    /// <summary>
    /// View for document entry page for an I9 section 2 doc
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9Section2DocumentEntryPage : UI.Controls.I9BasePage
    {
        /// <summary>
        /// Initializes a new instance of a "I9Section2DocumentEntryPage"
        /// </summary>
        /// <param name="section2">Reference to view model for I9 Section 2</param>
        public I9Section2DocumentEntryPage(II9Section2ViewModel section2)
        {
            //Render the visual components of this page
            InitializeComponent();
            //Bind this page to the page view model which holds the presentation logic for this page
            BindingContext = new I9Section2DocumentEntryPageViewModel(Navigation, DependencyService.Resolve<Services.Interfaces.ILoadingPageService>(), DependencyService.Resolve<Services.Interfaces.IFlyoutPageService>(), DependencyService.Resolve<Controller.Interfaces.ISupportController>(), DependencyService.Resolve<Candidate.Business.IProfileService>(), DependencyService.Resolve<Controller.Interfaces.II9Controller>(), section2);
        }
    }
}
