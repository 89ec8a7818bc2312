/*
 * Slides OuterContainer vertically as a bottom panel: after the first real layout it sits lowered
 * so only BottomPadding units show, then AnimateShowAsync raises it and AnimateHideAsync drops it
 * out of view.
 */
using System.CodeDom.Compiler;
using System.Threading.Tasks;
using DraveRel.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Support
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9VideoTutorialFlyoutPage : BaseFlyoutPage
    {

        /// <summary>
        /// Set after the first positive-height layout, so later resizes keep the container where it
        /// is.
        /// </summary>
        bool _initialized;

        const double BottomPadding = 70;

        const uint AnimationLength = 400;

        public I9VideoTutorialFlyoutPage()
        {
            InitializeComponent();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (!_initialized && height > 0)
            {
                // With a container height of 500, TranslationY becomes 430, leaving its top 70
                // units visible.
                OuterContainer.TranslationY = OuterContainer.Height - BottomPadding;
                _initialized = true;
            }
        }

        public override async Task AnimateHideAsync()
        {
            await OuterContainer.TranslateTo(0, OuterContainer.Height, AnimationLength, Easing.SpringIn);
        }

        public override async Task AnimateShowAsync()
        {
            // Offsets by BottomPadding, not zero, so the container stays slightly lowered when
            // shown.
            await OuterContainer.TranslateTo(0, BottomPadding, AnimationLength, Easing.SpringOut);
        }
    }
}
