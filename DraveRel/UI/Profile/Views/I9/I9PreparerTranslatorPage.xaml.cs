/*
 * Code-behind for a Xamarin.Forms page that binds to a view model built from the given section-one
 * view model and from controller and service instances resolved through DependencyService, then
 * keeps a popout card and an info label's state opposite each other.
 */
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9PreparerTranslatorPage : I9BasePage
    {
        public I9PreparerTranslatorPage(II9Section1ViewModel i9Section1ViewModel, bool isEditFlow = false)
        {
            InitializeComponent();
            BindingContext = new I9PreparerTranslatorPageViewModel(Navigation, i9Section1ViewModel, DependencyService.Resolve<DraveRel.Controller.Interfaces.II9Controller>(), DependencyService.Resolve<DraveRel.Services.Interfaces.ILoadingPageService>(), DependencyService.Resolve<DraveRel.Services.Interfaces.IFlyoutPageService>(), DependencyService.Resolve<DraveRel.Controller.Interfaces.ISupportController>(), isEditFlow);
        }

        private void usedPreparerTranslatorInfoToggled(object sender, ToggledEventArgs e)
        {
            // The card shows only while the info is hidden, so toggling on hides the card and
            // shows the info.
            UsedPreparerTranslatorPopoutCard.IsVisible = !e.Value;
            UsedPreparerTranslatorInfoLabel.IsInfoShowing = e.Value;
        }

        private void usedPreparerTranslatorPopoutTapped(object sender, EventArgs e)
        {
            // Tapping the card gives the same end state as toggling the info on.
            UsedPreparerTranslatorPopoutCard.IsVisible = false;
            UsedPreparerTranslatorInfoLabel.IsInfoShowing = true;
        }
    }
}
