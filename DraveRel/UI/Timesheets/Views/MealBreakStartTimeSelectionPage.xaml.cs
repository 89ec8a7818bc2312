namespace DraveRel.UI.Timesheets.Views
{
    using DraveRel.Controllers;
    using DraveRel.Helpers;
    using DraveRel.Models;
    using DraveRel.Resources;
    using DraveRel.Services.Interfaces;
    using DraveRel.UI.Timesheets.ViewModels;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Meal Break Start Time Selection Page View code behind.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MealBreakStartTimeSelectionPage : global::Core.Base.BaseView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MealBreakStartTimeSelectionPage"/> class.
        /// </summary>
        /// <param name="navigation"> Navigation handler. </param>
        /// <param name="tileDetails"> Model containing details about tile that called popup. </param>
        /// <param name="shiftDetails"> Model containing details of shift for which the popup was called. </param>
        public MealBreakStartTimeSelectionPage(INavigation navigation, ShiftOverviewTileDetailsModel tileDetails, MyShiftDetails shiftDetails)
        {
            // Builds the controls declared in the XAML. Its compiled bindings (x:DataType) expect
            // a MealBreakStartTimeSelectionPageViewModel as the binding context set below.
            this.InitializeComponent();

            // Each service is resolved from DependencyService every time this page is built, so
            // all of them must be registered before the page is created. The tile and shift
            // details go to the view model as given.
            this.BindingContext = new MealBreakStartTimeSelectionPageViewModel(
                navigation: navigation,
                resourceManager: CustomResourceManager.Instance,
                loadingPageService: DependencyService.Resolve<ILoadingPageService>(),
                dialogService: DependencyService.Resolve<IDialogService>(),
                loggingService: DependencyService.Resolve<ILoggingService>(),
                secureStorageController: DependencyService.Resolve<ISecureStorageController>(),
                shiftManagementController: DependencyService.Resolve<IShiftManagementController>(),
                dateTimeProvider: DependencyService.Resolve<IDateTimeProvider>(),
                tileDetails: tileDetails,
                shiftDetails: shiftDetails);
        }
    }
}
