/*
 * Builds the page from its XAML layout, then binds it to a view model built from the given
 * section-1 data, the page's own Navigation, and services resolved through DependencyService, and
 * finally sets a fixed default on the date-of-birth picker.
 */
using DraveRel.Candidate.Business;
using DraveRel.Controller.Interfaces;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9EmployeeInfoPage : Controls.I9BasePage
    {
        public I9EmployeeInfoPage(II9Section1ViewModel section1, bool isEditing = false)
        {
            InitializeComponent();

            // isEditing is passed through unchanged and defaults to false when the caller omits
            // it.
            this.BindingContext = new I9EmployeeInfoPageViewModel(
                Navigation,
                section1, 
                DependencyService.Resolve<II9Controller>(),
                DependencyService.Resolve<ILoadingPageService>(), 
                DependencyService.Resolve<IFlyoutPageService>(),
                DependencyService.Resolve<ISupportController>(),
                DependencyService.Resolve<IProfileService>(),
                isEditing
                );
            
            // This must come after InitializeComponent, because that call creates the named
            // DateOfBirthPicker element.
            DateOfBirthPicker.DefaultDate = new DateTime(1987, 6, 15);
        }
    }
}
