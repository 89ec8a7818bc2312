/*
 * Base dashboard tile, an AbsoluteLayout that picks its font, padding and button sizes from its
 * own allotted height. OnSizeAllocated reruns the size pass whenever the height changes. The pass
 * always applies the large sizes first, then the small sizes if the height is at most 230, or the
 * medium sizes if it is above 230 and at most 275, so each smaller set overrides only what
 * differs. Size properties are stored through extension helpers keyed by the calling property's
 * name, and the shown subclasses extend the three virtual Set*Sizes methods by calling the base
 * version first.
 */
using System.Runtime.CompilerServices;
using DraveRel.Core.Extensions;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    public abstract class BaseTile : AbsoluteLayout
    {
        #region ScreenHeight
        /// <summary>
        /// These thresholds are compared with the tile's own Height, not with the device screen.
        /// </summary>
        public const int SmallTileHeight = 230;
        public const int MediumTileHeight = 275;
        #endregion
        #region DefaultFontSize

        protected const double DefaultMainContainerPadding = 20;

        #endregion
        #region BigScreensFontSize

        protected const double LargeSpecialBigFont = 20;
        protected const double LargeBigFont = 24;
        protected const double LargeMediumFont = 18;
        protected const double LargeSmallFont = 16;
        protected const double LargeExtraBigFont = 27;

        protected const double LargeMainContainerPadding = 20;

        protected const double LargeButtonSize = 41;

        #endregion

        #region SmallScreensFontSize

        protected const double SmallSpecialBigFont = 18;
        protected const double SmallBigFont = 18;
        protected const double SmallMediumFont = 14;
        protected const double SmallSmallFont = 12;
        protected const double SmallExtraBigFont = 18;
        protected const double SmallMainContainerPadding = 15;
        protected const double SmallButtonSize = 35;
        #endregion

        #region MediumScreensFontSize

        protected const double MediumSpecialBigFont = 20;
        protected const double MediumBigFont = 20;
        protected const double MediumMediumFont = 16;
        protected const double MediumSmallFont = 14;
        protected const double MediumExtraBigFont = 20;
        protected const double MediumMainContainerPadding = 15;

        protected const double MediumButtonSize = 40;


        #endregion
        /// <summary>
        /// The double converts implicitly to a uniform Thickness of 20 on every side.
        /// </summary>
        private Thickness _mainContainerPadding = DefaultMainContainerPadding;
        public abstract string Identifier { get; }

        public BaseTile()
        {
        }

        protected double ExtraBigFont
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }
        protected double SpecialBigFont
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }
        protected double BigFont
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }
        protected double MediumFont
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }
        protected double SmallFont
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }

        /// <summary>
        /// Holds the height that was last sized for. It starts at 0, so the first real allocation
        /// always triggers a size pass.
        /// </summary>
        private double CurrentHeight = 0;

        protected double ButtonSize
        {
            // Returns the stored size minus ButtonBorderSize. For example, a stored 41 with a
            // border of 1 reads back as 40, while setting writes the full value unchanged.
            get => GetDoubleValueFromResource() - ButtonBorderSize;
            set => SetValueToResource(value: value);
        }

        protected double ButtonBorderSize
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }

        public bool ShowAlone { get; protected set; }

        public Thickness MainContainerPadding
        {
            get => _mainContainerPadding;
            set
            {
                _mainContainerPadding = value;
                // With no argument, OnPropertyChanged takes the caller's name and raises the event
                // for "MainContainerPadding".
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Worked example: at a height of 250 the large sizes are applied, the small check fails,
        /// and the medium check (250 is above 230 and at most 275) applies the medium overrides.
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
            // Skips while Height is still -1, before layout, and when the height matches the last
            // one sized for, so repeated allocations at the same height do not redo the pass.
            if (this.Height != -1 && CurrentHeight != height)
            {
                SetUIAdjustments();
                CurrentHeight = height;
            }
        }

        /// <summary>
        /// Boundaries: 230 counts as small, 230.5 as medium, 275 as medium and 276 as large.
        /// </summary>
        bool IsSmallScreen()
        {
            return Height != -1 && Height <= SmallTileHeight;
        }

        bool IsMediumScreen()
        {
            return Height != -1 && Height > SmallTileHeight && Height <= MediumTileHeight;
        }

        protected virtual void SetSmallSizes()
        {
            SpecialBigFont = SmallSpecialBigFont;
            BigFont = SmallBigFont;
            MediumFont = SmallMediumFont;
            SmallFont = SmallSmallFont;
            ExtraBigFont = SmallExtraBigFont;

            MainContainerPadding = new Thickness(SmallMainContainerPadding);

            ButtonSize = SmallButtonSize;
        }

        protected virtual void SetMediumSizes()
        {
            SpecialBigFont = MediumSpecialBigFont;
            BigFont = MediumBigFont;
            MediumFont = MediumMediumFont;
            SmallFont = MediumSmallFont;
            ExtraBigFont = MediumExtraBigFont;

            MainContainerPadding = new Thickness(MediumMainContainerPadding);
            ButtonSize = MediumButtonSize;
        }

        protected virtual void SetLargeSizes()
        {
            SpecialBigFont = LargeSpecialBigFont;
            BigFont = LargeBigFont;
            MediumFont = LargeMediumFont;
            SmallFont = LargeSmallFont;
            ExtraBigFont = LargeExtraBigFont;

            MainContainerPadding = DefaultMainContainerPadding;
            ButtonSize = LargeButtonSize;
        }
        /// <summary>
        /// Callers pass value as a named argument so that resourceKey keeps its CallerMemberName
        /// default, which is the calling property's name.
        /// </summary>
        protected void SetValueToResource([CallerMemberName] string resourceKey = null, object value = null)
        {
            this.SetValueToResourceEx(resourceKey, value);
        }

        /// <summary>
        /// Reads the stored value back as a double, using the same caller-name key that the setter
        /// used.
        /// </summary>
        protected double GetDoubleValueFromResource([CallerMemberName] string resourceKey = null)
        {
            return this.GetValueFromResource<double>(resourceKey);
        }

        protected T GetValueFromResource<T>([CallerMemberName] string resourceKey = null)
        {
            return this.GetValueFromResourceEx<T>(resourceKey);
        }
    }
}
