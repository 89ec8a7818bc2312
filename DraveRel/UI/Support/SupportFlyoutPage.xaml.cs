/*
 * Hosts a support flyout whose outer container slides vertically. The constructor builds the view
 * model from resolved services and the page's navigation, the first real size allocation sets the
 * container's starting offset, and the show and hide overrides animate that offset.
 */
using System;
using System.Threading.Tasks;
using DraveRel.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Support
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SupportFlyoutPage : BaseFlyoutPage
    {
        private bool _initialized;
        private const double BottomPadding = 70;
        private const uint AnimationLength = 400;

        public SupportFlyoutPage(bool hideCondensedOptions = false)
        {
            BindingContext = new SupportFlyoutViewModel(DependencyService.Resolve<Services.Interfaces.IFlyoutPageService>(),
                    DependencyService.Resolve<Services.Interfaces.ILoadingPageService>(), Navigation,
                    DependencyService.Resolve<Controller.Interfaces.ISupportController>(), hideCondensedOptions);

            InitializeComponent();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Size allocation can run many times, so the flag keeps later layout passes from
            // resetting the offset; zero-height passes are skipped.
            if (!_initialized && height > 0)
            {
                // Uses the container's own height, e.g. 500 gives an offset of 430.
                OuterContainer.TranslationY = OuterContainer.Height - BottomPadding;
                _initialized = true;
            }
        }

        public override async Task AnimateHideAsync()
        {
            // Moves the container down by its full height.
            await OuterContainer.TranslateTo(0, OuterContainer.Height, AnimationLength, Easing.SpringIn);
        }

        public override async Task AnimateShowAsync()
        {
            // Stops 70 units below its laid-out position rather than at zero.
            await OuterContainer.TranslateTo(0, BottomPadding, AnimationLength, Easing.SpringOut);
        }
    }
}
