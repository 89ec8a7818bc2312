/*
 * Picks font sizes and a content margin for tutorial views from three size tiers, chosen by the
 * view's own allocated height, and stores them as resources keyed by property name. Each size
 * change runs OnSizeAllocated, which re-applies the sizes only when the height differs from the
 * last one applied. SetUIAdjustments sets the large tier first and then overrides it with the
 * small or medium tier. Subclasses can override the three tier methods, and all reads and writes
 * go through the generic resource helpers at the end.
 */
using System.Runtime.CompilerServices;
using DraveRel.Core;
using DraveRel.Core.Extensions;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.Views.I9
{
    public class BaseI9Tutorial : ContentView
    {
        /// <summary>
        /// Yields null when App.mdpage is null, when its Detail is not a NavigationPage, or when
        /// the current page is not a BaseView.
        /// </summary>
        protected global::Core.Base.BaseView currentPage => (App.mdpage?.Detail as NavigationPage)?.CurrentPage as global::Core.Base.BaseView;

        #region Fonts and Margins

        /// <summary>
        /// Each size property passes its own name through nameof as the resource key, so renaming a
        /// property also changes its key.
        /// </summary>
        protected double ExtraBigFont
        {
            get => GetDoubleValueFromResource(nameof(ExtraBigFont));
            set => SetValueToResource(nameof(ExtraBigFont), value);
        }

        protected double BigFont
        {
            get => GetDoubleValueFromResource(nameof(BigFont));
            set => SetValueToResource(nameof(BigFont), value);
        }

        protected double MediumFont
        {
            get => GetDoubleValueFromResource(nameof(MediumFont));
            set => SetValueToResource(nameof(MediumFont), value);
        }

        protected double SmallFont
        {
            get => GetDoubleValueFromResource(nameof(SmallFont));
            set => SetValueToResource(nameof(SmallFont), value);
        }

        protected double ExtraSmallFont
        {
            get => GetDoubleValueFromResource(nameof(ExtraSmallFont));
            set => SetValueToResource(nameof(ExtraSmallFont), value);
        }

        protected Thickness ContentMargin
        {
            get => GetThicknessValueFromResource(nameof(ContentMargin));
            set => SetValueToResource(nameof(ContentMargin), value);
        }

        /// <summary>
        /// Height of 600 or less is small, above 600 up to 800 is medium, and anything above 800
        /// keeps the large tier.
        /// </summary>
        public const int SmallScreenHeight = 600;
        public const int MediumScreenHeight = 800;

        protected const double LargeExtraBigFont = 28;
        protected const double LargeBigFont = 24;
        protected const double LargeMediumFont = 18;
        protected const double LargeSmallFont = 16;
        protected const double LargeExtraSmallFont = 14;

        protected const double LargeTopContentMargin = 110;
        protected const double LargeBottomContentMargin = 218;

        protected const double MediumExtraBigFont = 24;
        protected const double MediumBigFont = 20;
        protected const double MediumMediumFont = 15;
        protected const double MediumSmallFont = 14;
        protected const double MediumExtraSmallFont = 12;

        protected const double MediumTopContentMargin = 94;
        protected const double MediumBottomContentMargin = 160;

        protected const double SmallExtraBigFont = 22;
        protected const double SmallBigFont = 18;
        protected const double SmallMediumFont = 14;
        protected const double SmallSmallFont = 14;
        protected const double SmallExtraSmallFont = 12;
        protected const double SmallTopContentMargin = 80;
        protected const double SmallBottomContentMargin = 95;

        /// <summary>
        /// Height for which sizes were last applied; it starts at 0, so the first real allocation
        /// always triggers adjustment.
        /// </summary>
        private double CurrentHeight;

        /// <summary>
        /// Large sizes always go first, so an override that skips a value keeps the large one. At
        /// height 700 large is applied, then medium; at 900 only large is applied.
        /// </summary>
        private void SetUIAdjustments()
        {
            SetLargeSizes();

            if (IsSmallScreen())
            {
                SetSmallSizes();
                return;
            }

            if (IsMediumScreen())
                SetMediumSizes();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Height of -1 means no layout yet. The comparison with CurrentHeight skips the work
            // when only the width changed.
            if (Height != -1 && CurrentHeight != height)
            {
                SetUIAdjustments();

                CurrentHeight = height;
            }
        }

        private bool IsSmallScreen()
        {
            // The -1 guard keeps an unlaid-out view out of the small tier, since -1 would
            // otherwise pass the ≤ 600 test.
            return Height != -1 && Height <= SmallScreenHeight;
        }

        private bool IsMediumScreen()
        {
            return Height != -1 && Height > SmallScreenHeight && Height <= MediumScreenHeight;
        }

        /// <summary>
        /// In this tier SmallFont and MediumFont are both 14.
        /// </summary>
        protected virtual void SetSmallSizes()
        {
            BigFont = SmallBigFont;
            MediumFont = SmallMediumFont;
            SmallFont = SmallSmallFont;
            ExtraBigFont = SmallExtraBigFont;
            ExtraSmallFont = SmallExtraSmallFont;

            // Thickness takes left, top, right, bottom, so only the vertical margins vary between
            // tiers.
            ContentMargin = new Thickness(0, SmallTopContentMargin, 0, SmallBottomContentMargin);
        }

        protected virtual void SetMediumSizes()
        {
            BigFont = MediumBigFont;
            MediumFont = MediumMediumFont;
            SmallFont = MediumSmallFont;
            ExtraBigFont = MediumExtraBigFont;
            ExtraSmallFont = MediumExtraSmallFont;

            ContentMargin = new Thickness(0, MediumTopContentMargin, 0, MediumBottomContentMargin);
        }

        protected virtual void SetLargeSizes()
        {
            BigFont = LargeBigFont;
            MediumFont = LargeMediumFont;
            SmallFont = LargeSmallFont;
            ExtraBigFont = LargeExtraBigFont;
            ExtraSmallFont = LargeExtraSmallFont;

            ContentMargin = new Thickness(0, LargeTopContentMargin, 0, LargeBottomContentMargin);
        }

        #endregion

        /// <summary>
        /// CallerMemberName fills the key only when it is omitted; the properties above pass it
        /// explicitly.
        /// </summary>
        protected void SetValueToResource([CallerMemberName] string resourceKey = null, object value = null)
        {
            this.SetValueToResourceEx(resourceKey, value);
        }

        protected double GetDoubleValueFromResource([CallerMemberName] string resourceKey = null)
        {
            return GetValueFromResource<double>(resourceKey);
        }

        protected Thickness GetThicknessValueFromResource([CallerMemberName] string resourceKey = null)
        {
            return GetValueFromResource<Thickness>(resourceKey);
        }

        /// <summary>
        /// Both typed getters above funnel into this, which delegates to the extension method on
        /// this view.
        /// </summary>
        protected T GetValueFromResource<T>([CallerMemberName] string resourceKey = null)
        {
            return this.GetValueFromResourceEx<T>(resourceKey);
        }
    }
}
