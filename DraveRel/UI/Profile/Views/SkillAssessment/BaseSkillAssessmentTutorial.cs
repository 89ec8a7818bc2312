/*
 * Resizes the fonts and vertical content margin of a tutorial view to fit the height it is given.
 * Each time layout allocates a new height, the large values are written first, then replaced by
 * the small or medium values if the height falls in those bands. Every size is stored as a
 * resource under a named key rather than in a field. The only state kept between layouts is the
 * last height handled. Subclasses can override the three size setters to change what each band
 * writes.
 */
using Core;
using Core.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core.Extensions;

namespace DraveRel.UI.Profile.Views.SkillAssessment
{
    public class BaseSkillAssessmentTutorial : ContentView
    {
        /// <summary>
        /// Height bands: up to 600 is small, above 600 up to 800 is medium, and above 800 keeps the
        /// large values.
        /// </summary>
        public const int SmallScreenHeight = 600;
        public const int MediumScreenHeight = 800;

        // Large Screen
        protected const double LargeExtraBigFont = 28.0;
        protected const double LargeBigFont = 24.0;
        protected const double LargeMediumFont = 18.0;
        protected const double LargeSmallFont = 16.0;
        protected const double LargeExtraSmallFont = 14.0;
        protected const double LargeTopContentMargin = 110.0;
        protected const double LargeBottomContentMargin = 218.0;

        // Medium Screen
        protected const double MediumExtraBigFont = 24.0;
        protected const double MediumBigFont = 20.0;
        protected const double MediumMediumFont = 15.0; 
        protected const double MediumSmallFont = 14.0;
        protected const double MediumExtraSmallFont = 12.0;
        protected const double MediumTopContentMargin = 94.0;
        protected const double MediumBottomContentMargin = 160.0;

        // Small Screen
        protected const double SmallExtraBigFont = 22.0;
        protected const double SmallBigFont = 18.0;
        protected const double SmallMediumFont = 14.0;
        protected const double SmallSmallFont = 14.0;
        protected const double SmallExtraSmallFont = 12.0;
        protected const double SmallTopContentMargin = 80.0;
        protected const double SmallBottomContentMargin = 95.0;

        /// <summary>
        /// Last height the sizes were applied for; it starts at 0, so the first nonzero allocated
        /// height triggers an adjustment.
        /// </summary>
        private double CurrentHeight = 0;

        /// <summary>
        /// Yields null when App.mdpage is null, its Detail is not a NavigationPage, or the current
        /// page is not a BaseView.
        /// </summary>
        protected BaseView currentPage => (App.mdpage?.Detail as NavigationPage)?.CurrentPage as BaseView; 

        /// <summary>
        /// None of the size properties has a backing field; each reads and writes the resource
        /// stored under the key matching its name.
        /// </summary>
        protected double ExtraBigFont
        {
            get => this.GetDoubleValueFromResourceEx("ExtraBigFont");
            set => this.SetValueToResourceEx("ExtraBigFont", value);
        }

        protected double BigFont
        {
            get => this.GetDoubleValueFromResourceEx("BigFont");
            set => this.SetValueToResourceEx("BigFont", value);
        }

        protected double MediumFont
        {
            get => this.GetDoubleValueFromResourceEx("MediumFont");
            set => this.SetValueToResourceEx("MediumFont", value);
        }

        protected double SmallFont
        {
            get => this.GetDoubleValueFromResourceEx("SmallFont");
            set => this.SetValueToResourceEx("SmallFont", value);
        }

        protected double ExtraSmallFont
        {
            get => this.GetDoubleValueFromResourceEx("ExtraSmallFont");
            set => this.SetValueToResourceEx("ExtraSmallFont", value);
        }

        protected Thickness ContentMargin 
        {
            get => this.GetValueFromResourceEx<Thickness>("ContentMargin");
            set => this.SetValueToResourceEx("ContentMargin", value);
        }

        private void SetUIAdjustments()
        {
            // Large values are the baseline, so a height above 800 keeps them, and the small and
            // medium setters only need to overwrite them.
            SetLargeSizes();

            if (IsSmallScreen())
            {
                SetSmallSizes();
            }
            else if (IsMediumScreen())
            {
                SetMediumSizes();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Height is -1 until the view has been laid out, so such calls are skipped; comparing
            // with CurrentHeight stops repeated allocations at the same height from rewriting
            // every resource. For example, a first allocation of 700 applies the medium sizes, and
            // a second allocation of 700 does nothing.
            if (Height != -1 && CurrentHeight != height)
            {
                SetUIAdjustments();
                CurrentHeight = height;
            }
        }

        private bool IsSmallScreen()
        {
            // A height of exactly 600 counts as small, and exactly 800 counts as medium.
            return Height != -1 && Height <= SmallScreenHeight;
        }

        private bool IsMediumScreen()
        {
            return Height != -1 && Height > SmallScreenHeight && Height <= MediumScreenHeight;
        }

        /// <summary>
        /// Runs after SetLargeSizes, so any value an override does not set keeps its large value.
        /// </summary>
        protected virtual void SetSmallSizes()
        {
            BigFont = SmallBigFont;
            MediumFont = SmallMediumFont;
            SmallFont = SmallSmallFont;
            ExtraBigFont = SmallExtraBigFont;
            ExtraSmallFont = SmallExtraSmallFont;
            // Only the top and bottom margins change by screen size; left and right stay 0.
            ContentMargin = new Thickness(0, SmallTopContentMargin, 0, SmallBottomContentMargin);
        }

        protected virtual void SetMediumSizes()
        {
            BigFont = MediumBigFont;
            MediumFont = MediumMediumFont;
            SmallFont =  SmallSmallFont;
            ExtraBigFont =  MediumExtraBigFont;
            ExtraSmallFont = MediumExtraSmallFont;
            ContentMargin = new Thickness(0, MediumTopContentMargin, 0, MediumBottomContentMargin);
        }

        protected virtual void SetLargeSizes()
        {
            BigFont =  LargeBigFont;
            MediumFont = LargeMediumFont;
            SmallFont =  LargeSmallFont;
            ExtraBigFont = LargeExtraBigFont;
            ExtraSmallFont = LargeExtraSmallFont;
            ContentMargin = new Thickness(0, LargeTopContentMargin, 0, LargeBottomContentMargin);
        }
    }
}
