/*
 * Sets up a page that shows two section view models for review: it loads the XAML, gives each
 * review container an item template, then binds a view model built from those sections and
 * services taken from DependencyService.
 */
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9ReviewEditPage
    {
        public I9ReviewEditPage(II9Section1ViewModel section1, II9Section2ViewModel section2)
        {
            // This must run first, because it creates the containers that the template assignments
            // below use.
            InitializeComponent();
            // The XAML's item templates are empty; the review contents are built by the page's template builders.
            EmployeeInfoContainer.ItemTemplate = LoadEmployeeInfoReviewTemplate();
            // Xamarin.Forms calls this page's own LoadDataTemplate each time it needs a new
            // attestation item view.
            AttestationContainer.ItemTemplate = new DataTemplate(LoadDataTemplate);
            PreparerTranslatorContainer.ItemTemplate = new DataTemplate(new PreparerTranslatorReviewTemplate().LoadDataTemplate);
            DocumentsContainer.ItemTemplate = CreateSection2DocsReviewTemplate();
            VerifySubmitContainer.ItemTemplate = ReviewContentTemplate;

            // The page passes its own Navigation to the view model; HasBackButton is set to false
            // after the view model is constructed.
            BindingContext = new I9ReviewEditPageViewModel(Navigation, DependencyService.Resolve<Services.Interfaces.ILoadingPageService>(), DependencyService.Resolve<Services.Interfaces.IFlyoutPageService>(), DependencyService.Resolve<Controller.Interfaces.ISupportController>(), DependencyService.Resolve<Controller.Interfaces.II9Controller>(), section1, section2) { HasBackButton = false };
        }
    }
}
