/*
 * Sizes the buttons, header and footer padding and the bounce animation of check-in/check-out
 * dashboard tiles, on top of the fonts and padding that BaseTile sizes. Each Set*Sizes override
 * runs the base version first and then writes its own values through the resource helpers, keyed
 * by each property's own name. BounceAnimation reads the distance fields that SetSmallSizes
 * changes, so a tile bounces by less once the small size pass has run.
 */
using Core.Base;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    public abstract class BaseCheckInCheckOutTile : BaseTile
    {
        //Large sizes
        const double DefaultPadding = 16;
        const double DefaultRoundButtonSize = 66;
        const double DefaultMainButtonHeight = 66;
        const double DefaultMainButtonWidth = 217;
        /// <summary>
        /// Thickness(16, 14) is 16 on the left and right and 14 on the top and bottom. There is no
        /// medium header padding, so medium tiles keep this value from the large pass.
        /// </summary>
        Thickness DefaultHeaderPadding = new Thickness(16, 14);
        Thickness DefaultFooterPadding = new Thickness(16, 0, 16, 16);
        //MEDIUM SIZES
        readonly Thickness MediumFooterPadding = new Thickness(16, 0, 16, 12);
        const double MediumRoundButtonSize = 56;
        const double MediumMainButtonHeight = 56;
        const double MediumMainButtonWidth = 184;
        //SMALL SIZES
        readonly Thickness SmallHeaderPadding = new Thickness(16, 10);
        readonly Thickness SmallFooterPadding = new Thickness(16, 0, 16, 10);
        const double SmallRoundButtonSize = 46;
        const double SmallMainButtonHeight = 46;
        const double SmallMainButtonWidth = 151;
        const double CustomSmallBigFont = 16;
        const double CustomSmallMediumFont = 12;
        const double CustomSmallSmallFont = 10;
        const int AnimationStartTime = 200;
        const int AnimationMiddleTime = 200;
        const int AnimationEndDistance = 0;
        const int AnimationEndTime = 500;
        const int SmallAnimationStartDistance = 10;
        const int SmallAnimationMiddleDistance = -15;
        int AnimationStartDistance = 15;
        int AnimationMiddleDistance = -25;
        /// <summary>
        /// Expects App.mdpage.Detail to be a NavigationPage, or reading CurrentPage throws. Yields
        /// null when the current page is not a BaseView.
        /// </summary>
        protected BaseView currentPage => (App.mdpage.Detail as NavigationPage).CurrentPage as BaseView;
        /// <summary>
        /// The getter and setter take the key "HeaderPadding" through CallerMemberName, so renaming
        /// the property changes its resource key.
        /// </summary>
        public Thickness HeaderPadding
        {
            get => GetValueFromResource<Thickness>();
            set => SetValueToResource(value: value);
        }

        public Thickness FooterPadding
        {
            get => GetValueFromResource<Thickness>();
            set => SetValueToResource(value: value);
        }

        public double RoundButtonSize
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }

        public double ButtonHeight
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }

        public double ButtonWidth
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }

        protected override void SetLargeSizes()
        {
            base.SetLargeSizes();
            HeaderPadding = DefaultHeaderPadding;
            FooterPadding = DefaultFooterPadding;
            // The chained assignment gives both properties 66. The next line then writes
            // ButtonHeight again with the main-button height, which is also 66.
            RoundButtonSize = ButtonHeight = DefaultRoundButtonSize;
            ButtonHeight = DefaultMainButtonHeight;
            ButtonWidth = DefaultMainButtonWidth;
        }

        protected override void SetSmallSizes()
        {
            base.SetSmallSizes();
            HeaderPadding = SmallHeaderPadding;
            FooterPadding = SmallFooterPadding;
            RoundButtonSize = SmallRoundButtonSize;
            ButtonHeight = SmallMainButtonHeight;
            ButtonWidth = SmallMainButtonWidth;
            // The base small pass has just set these to 18, 14 and 12. This tile replaces them
            // with 16, 12 and 10.
            BigFont = CustomSmallBigFont;
            MediumFont = CustomSmallMediumFont;
            SmallFont = CustomSmallSmallFont;
            // Only the small pass changes the bounce distances, from 15 and -25 to 10 and -15.
            AnimationStartDistance = SmallAnimationStartDistance;
            AnimationMiddleDistance = SmallAnimationMiddleDistance;
        }

        protected override void SetMediumSizes()
        {
            base.SetMediumSizes();
            // Header padding and fonts are not set here, so they keep the large or base medium
            // values.
            FooterPadding = MediumFooterPadding;
            RoundButtonSize = MediumRoundButtonSize;
            ButtonHeight = MediumMainButtonHeight;
            ButtonWidth = MediumMainButtonWidth;
        }

        /// <summary>
        /// Async void, so callers cannot await it, and the call returns at the first await. The
        /// element keeps its X and moves down to Y 15 over 200 ms, then up to -25 over 200 ms, then
        /// settles at 0 over 500 ms, about 900 ms in all.
        /// </summary>
        protected async void BounceAnimation(View element)
        {
            await element.TranslateTo(element.TranslationX, AnimationStartDistance,
                                                                   AnimationStartTime,
                                                                   Easing.CubicIn);
            await element.TranslateTo(element.TranslationX, AnimationMiddleDistance, AnimationMiddleTime,
                                                                   Easing.CubicOut);

            // Ends at a vertical offset of 0 with a bounce, whatever offset the element had
            // before.
            await element.TranslateTo(element.TranslationX, 0, AnimationEndTime, Easing.BounceOut);
        }
    }
}
