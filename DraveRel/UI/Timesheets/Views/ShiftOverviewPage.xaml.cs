/*
 * Shows one shift by binding the page to a view model built from that shift, the caller's
 * navigation, the chat service, and dialog and logging services from DependencyService.
 */
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Models;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Timesheets.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftOverviewPage : BaseView
    {
        public ShiftOverviewPage(INavigation navigation, MyShiftDetails shiftDetails)
        {
            InitializeComponent();

            // Set after InitializeComponent, so bindings declared in the XAML already exist and
            // resolve against this view model.
            BindingContext = new ShiftOverviewPageViewModel(shiftDetails, navigation, ChatService.Instance(),
                DependencyService.Resolve<IDialogService>(), DependencyService.Resolve<ILoggingService>());
        }
    }
}
