/*
 * Sizes and routes a tutorial step of the skill-assessment flow. Each perk layout value is kept
 * under its own property name through the resource extension helpers rather than in a field, so
 * the markup can read whatever the latest size override stored. The three size overrides first run
 * the base sizing, then write one tier of perk metrics. The tap handlers send the user to the job
 * offers card, a diploma upload page or the candidate profile page.
 */
using System;
using DraveRel.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.SkillAssessment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionnaireSubmitedStep2 : BaseSkillAssessmentTutorial
    {
        /// <summary>
        /// Perk metrics for each screen-size tier, where each tier shrinks size, spacing and top
        /// margin together, for example a perk size of 82, 70 and 62 from large to small.
        /// </summary>
        protected const double LargePerkSize = 82;
        protected const double LargePerkRowSpacing = 54;
        protected const double LargePerkColumnSpacing = 16;
        protected const double LargePerkMargin = 85;

        protected const double MediumPerkSize = 70;
        protected const double MediumPerkRowSpacing = 35;
        protected const double MediumPerkColumnSpacing = 15;
        protected const double MediumPerkMargin = 52;

        protected const double SmallPerkSize = 62;
        protected const double SmallPerkRowSpacing = 25;
        protected const double SmallPerkColumnSpacing = 13;
        protected const double SmallPerkMargin = 30;

        /// <summary>
        /// The key is the property name, so renaming a property also changes the resource key the
        /// markup must reference.
        /// </summary>
        protected double PerkSize
        {
            get => this.GetDoubleValueFromResourceEx(nameof(PerkSize));
            set => this.SetValueToResourceEx(nameof(PerkSize), value);
        }
        protected double PerkRowSpacing
        {
            get => this.GetDoubleValueFromResourceEx(nameof(PerkRowSpacing));
            set => this.SetValueToResourceEx(nameof(PerkRowSpacing), value);
        }
        protected double PerkColumnSpacing
        {
            get => this.GetDoubleValueFromResourceEx(nameof(PerkColumnSpacing));
            set => this.SetValueToResourceEx(nameof(PerkColumnSpacing), value);
        }
        protected Thickness PerksMargin
        {
            get => this.GetValueFromResourceEx<Thickness>(nameof(PerksMargin));
            set => this.SetValueToResourceEx(nameof(PerksMargin), value);
        }

        public QuestionnaireSubmitedStep2()
        {
            InitializeComponent();
        }
        protected override void SetLargeSizes()
        {
            // Base sizing runs first, so these perk values are written after anything it sets.
            base.SetLargeSizes();

            PerkSize = LargePerkSize;
            PerkRowSpacing = LargePerkRowSpacing;
            PerkColumnSpacing = LargePerkColumnSpacing;
            // Only the top edge gets the margin, while left, right and bottom stay 0, which pushes
            // the perk grid down by 85 at this tier.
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

            PerkSize = SmallPerkSize;
            PerkRowSpacing = SmallPerkRowSpacing;
            PerkColumnSpacing = SmallPerkColumnSpacing;
            PerksMargin = new Thickness(0, SmallPerkMargin, 0, 0);
        }

        void TapGestureRecognizer_Wait1Tapped(object sender, EventArgs e)
        {
            // Switches the app's card directly instead of pushing a page, unlike the other two
            // handlers.
            App.SetJobOffersCard();
        }
        async void TapGestureRecognizer_Wait2Tapped(object sender, EventArgs e)
        {
            await currentPage.NavigateToNextPage(new UploadDiplomas(EventFlow.CorrectiveClassGeneanly));
        }
        async void TapGestureRecognizer_Wait3Tapped(object sender, EventArgs e)
        {
            await currentPage.NavigateToNextPage(new Candidate.UI.DashBoard.Views.CandidateProfilePage());
        }
    }
}
