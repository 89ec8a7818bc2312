/*
 * Code-behind for a tutorial view that lays out a grid of perks at one of three size tiers. Each
 * size override first runs the base class version, then writes four perk layout values through the
 * base class's resource helpers. The constants fix the numbers for each tier, and the properties
 * are the only way those numbers are stored or read back.
 */
using DraveRel.Utilities;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9TutorialBenefits : BaseI9Tutorial
    {
        #region Fields

        /// <summary>
        /// Large tier values; the margin constants of every tier become only the top of a
        /// Thickness.
        /// </summary>
        protected const double LargePerkSize = 80;
        protected const double LargePerkRowSpacing = 35;
        protected const double LargePerkColumnSpacing = 16;
        protected const double LargePerkMargin = 55;

        protected const double MediumPerkSize = 60;
        protected const double MediumPerkRowSpacing = 25;
        protected const double MediumPerkColumnSpacing = 15;
        protected const double MediumPerkMargin = 48;

        protected const double SmallPerkSize = 52;
        protected const double SmallPerkRowSpacing = 15;
        protected const double SmallPerkColumnSpacing = 13;
        protected const double SmallPerkMargin = 20;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Each property keeps its value through the base resource helpers, keyed by the property's
        /// own name, so renaming a property changes the key it reads and writes.
        /// </summary>
        protected double PerkSize { get { return GetDoubleValueFromResource(nameof(PerkSize)); } set { SetValueToResource(nameof(PerkSize), value); } }
        protected double PerkRowSpacing { get { return GetDoubleValueFromResource(nameof(PerkRowSpacing)); } set { SetValueToResource(nameof(PerkRowSpacing), value); } }
        protected double PerkColumnSpacing { get { return GetDoubleValueFromResource(nameof(PerkColumnSpacing)); } set { SetValueToResource(nameof(PerkColumnSpacing), value); } }
        protected Thickness PerksMargin { get { return GetThicknessValueFromResource(nameof(PerksMargin)); } set { SetValueToResource(nameof(PerksMargin), value); } }

        #endregion Properties

        #region Constructors

        public I9TutorialBenefits()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        protected override void SetLargeSizes()
        {
            // Base sizing runs before the perk values are set, so perk settings are applied after
            // whatever the base class sets for this tier.
            base.SetLargeSizes();

            PerkSize = LargePerkSize;
            PerkRowSpacing = LargePerkRowSpacing;
            PerkColumnSpacing = LargePerkColumnSpacing;
            // With LargePerkMargin 55 this gives Thickness(0, 55, 0, 0): a top gap of 55 and zero
            // on the left, right and bottom.
            PerksMargin = new Thickness(0, LargePerkMargin, 0, 0);
        }

        protected override void SetMediumSizes()
        {
            base.SetMediumSizes();

            PerkSize = MediumPerkSize;
            PerkRowSpacing = MediumPerkRowSpacing;
            PerkColumnSpacing = MediumPerkColumnSpacing;
            PerksMargin = new Thickness(0, MediumPerkMargin, 0, 0);
        }

        protected override void SetSmallSizes()
        {
            base.SetSmallSizes();

            // The small tier is the tightest: 52-unit perks, 15 between rows, 13 between columns
            // and a top margin of 20.
            PerkSize = SmallPerkSize;
            PerkRowSpacing = SmallPerkRowSpacing;
            PerkColumnSpacing = SmallPerkColumnSpacing;
            PerksMargin = new Thickness(0, SmallPerkMargin, 0, 0);
        }

        #endregion Methods
    }
}
