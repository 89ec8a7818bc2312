/*
 * Shows a skill-assessment tutorial step with interview details and sizes its perk layout for the
 * current screen height class. Perk sizes and spacings are not kept in fields; each property reads
 * and writes a named entry in the view's resources through extension helpers. The base class
 * defines the SetLargeSizes, SetMediumSizes and SetSmallSizes hooks, and each override here runs
 * the base version before writing its own perk values. SetContentValues fills the text spans and
 * can be called on its own.
 */
using DraveRel.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.SkillAssessment
{
   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionnaireAllSetStep1 : BaseSkillAssessmentTutorial
    {
        /// <summary>
        /// Константы для расчета динамических размеров для large_height
        /// </summary>
        protected const double LargePerkSize = 82.0;
        /// <summary>
        /// The large set uses the biggest value in each category (82 size, 54 row spacing, 16
        /// column spacing, 65 margin), and the medium and small sets shrink each one step by step.
        /// </summary>
        protected const double LargePerkRowSpacing = 54.0;
        protected const double LargePerkColumnSpacing = 16.0;
        protected const double LargePerkMargin = 65.0;

        /// <summary>
        /// Константы для расчета динамических размеров для medium_height
        /// </summary>
        protected const double MediumPerkSize = 70.0;
        protected const double MediumPerkRowSpacing = 35.0;
        protected const double MediumPerkColumnSpacing = 15.0;
        protected const double MediumPerkMargin = 56.0;

        /// <summary>
        /// Константы для расчета динамических размеров для small_height
        /// </summary>
        protected const double SmallPerkSize = 62.0;
        protected const double SmallPerkRowSpacing = 25.0;
        protected const double SmallPerkColumnSpacing = 13.0;
        protected const double SmallPerkMargin = 36.0;


        /// <summary>
        /// The value lives under the "PerkSize" resource key, so a read before any size hook has
        /// run returns whatever that key already holds.
        /// </summary>
        protected double PerkSize
        {
            get
            {
                return this.GetDoubleValueFromResourceEx("PerkSize");
            }
            set
            {
                this.SetValueToResourceEx("PerkSize", value);
            }
        }
        protected double PerkRowSpacing 
        {
            get
            {
                return this.GetDoubleValueFromResourceEx("PerkRowSpacing");
            }
            set
            {
                this.SetValueToResourceEx("PerkRowSpacing", value);
            }
        }
        protected double PerkColumnSpacing 
        {
            get
            {
                return this.GetDoubleValueFromResourceEx("PerkColumnSpacing");
            }
            set
            {
                this.SetValueToResourceEx("PerkColumnSpacing", value);
            }
        }
        /// <summary>
        /// Stored as a whole Thickness under "PerksMargin"; the size hooks set only its top edge.
        /// </summary>
        protected Thickness PerksMargin
        {
            get
            {
                return this.GetValueFromResourceEx<Thickness>("PerksMargin");
            }
            set
            {
                this.SetValueToResourceEx("PerksMargin", value);
            }
        }

        public QuestionnaireAllSetStep1()
        {
            // Builds the named spans used by SetContentValues, so that method only works after
            // this call.
            InitializeComponent();
        }

        /// <summary>
        /// Метод для установки деталей для одобрения
        /// </summary>
        /// <param name="interviewDate">Дата собеседования</param>
        /// <param name="interviewPhoneNumber">Телефонный номер офиса</param>
        public void SetContentValues(string interviewDate, string interviewPhoneNumber)
        {
            spanInterviewDate.Text = interviewDate;
            // The phone number goes into two spans, one plain and one for the link, so both must
            // be kept in step when changing it.
            spanInterviewPhoneNumber.Text = interviewPhoneNumber;
            spanInterviewPhoneNumberLink.Text = interviewPhoneNumber;
        }

        protected override void SetLargeSizes()
        {
            // The base sizes are applied first, then the perk values are written on top.
            base.SetLargeSizes();

            PerkSize = LargePerkSize;
            PerkRowSpacing = LargePerkRowSpacing;
            PerkColumnSpacing = LargePerkColumnSpacing;
            // Only the top edge is set, e.g. Thickness(0, 65, 0, 0) for large screens; left, right
            // and bottom are 0.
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
            // Small screens use a 36 top margin and 62 perk size, against 65 and 82 on large.
            base.SetSmallSizes();
            PerkSize = SmallPerkSize;
            PerkRowSpacing = SmallPerkRowSpacing;
            PerkColumnSpacing = SmallPerkColumnSpacing;
            PerksMargin = new Thickness(0, SmallPerkMargin, 0, 0);
        }
    }
}
