/*
 * Sets the padding and spacing of RSVP dashboard tiles for the three height classes that BaseTile
 * picks. Most values sit in private fields whose setters raise PropertyChanged so that bindings
 * refresh. MainPadding goes through the same resource helpers as BaseTile's sizes. The constructor
 * seeds the field-backed paddings with the large defaults, and the small and medium overrides
 * replace them after the base class has applied its own sizes.
 */
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    public abstract class BaseRSVPTile : BaseTile
    {
        Thickness _dateInfoPadding;
        Thickness _headerPadding;
        Thickness _cancellingMessagePadding;

        readonly Thickness DefaultHeaderPadding = new Thickness(16, 10);
        readonly Thickness DefaultDateInfoPadding = new Thickness(16, 10);

        readonly Thickness DefaultCancellingMessagePadding = new Thickness(16, 10);

        readonly Thickness DefaultMainPadding = new Thickness(0, 0, 0, 21);
        const int DefaultMainSpacing = 16;
        const int DefaultCancelMessageSpacing = 22;

        readonly Thickness SmallHeaderPadding = new Thickness(16,5);
        readonly Thickness SmallCancellingMessagePadding = new Thickness(16,5);

        readonly Thickness SmallMainPadding = new Thickness(0, 0, 0, 15);
        const int SmallMainSpacing = 5;
        const int SmallCancelMessageSpacing = 10;

        readonly Thickness MediumHeaderPadding = new Thickness(16, 7);
        readonly Thickness MediumDateInfoPadding = new Thickness(16, 5);

        const int MediumMainSpacing = 10;
        const int MediumCancelMessageSpacing = 15;

        /// <summary>
        /// The spacings start at their large values here because SetLargeSizes never assigns them.
        /// </summary>
        int _mainSpacing = DefaultMainSpacing;
        int _cancelMessageSpacing = DefaultCancelMessageSpacing;

        /// <summary>
        /// Runs before any size pass, so the paddings already hold the large values when the first
        /// layout triggers SetLargeSizes.
        /// </summary>
        public BaseRSVPTile()
        {
            DateInfoPadding = DefaultDateInfoPadding;
            HeaderPadding = DefaultHeaderPadding;
            CancellingMessagePadding = DefaultCancellingMessagePadding;
        }

        /// <summary>
        /// Returns the literal text "BaseRSVPTile". A subclass that needs its own identifier has to
        /// override this again.
        /// </summary>
        public override string Identifier => nameof(BaseRSVPTile);

        public Thickness DateInfoPadding
        {
            get => _dateInfoPadding;
            set
            {
                _dateInfoPadding = value;
                OnPropertyChanged(nameof(DateInfoPadding));
            }
        }

        public Thickness HeaderPadding
        {
            get => _headerPadding;
            set
            {
                _headerPadding = value;
                OnPropertyChanged(nameof(HeaderPadding));
            }
        }

        public int MainSpacing
        {
            get => _mainSpacing;
            set
            {
                _mainSpacing = value;
                OnPropertyChanged(nameof(MainSpacing));
            }
        }

        public int CancelMessageSpacing
        {
            get => _cancelMessageSpacing;
            set
            {
                _cancelMessageSpacing = value;
                OnPropertyChanged(nameof(CancelMessageSpacing));
            }
        }

        public Thickness CancellingMessagePadding
        {
            get => _cancellingMessagePadding;
            set
            {
                _cancellingMessagePadding = value;
                OnPropertyChanged(nameof(CancellingMessagePadding));
            }
        }

        /// <summary>
        /// Unlike the properties above, this one has no backing field and is stored under the key
        /// "MainPadding" through the BaseTile helpers.
        /// </summary>
        public Thickness MainPadding
        {
            get => GetValueFromResource<Thickness>();
            set => SetValueToResource(value: value);
        }

        protected override void SetLargeSizes()
        {
            base.SetLargeSizes();
            // Sets only MainPadding. The other large values come from the constructor and the
            // field initializers.
            MainPadding = DefaultMainPadding;
        }

        protected override void SetSmallSizes()
        {
            base.SetSmallSizes();
            // Small tiles drop the date info padding to zero on every side.
            DateInfoPadding = new Thickness(0);
            HeaderPadding = SmallHeaderPadding;
            // The small spacings are 5 between main items and 10 around the cancel message, down
            // from 16 and 22.
            MainSpacing = SmallMainSpacing;
            CancelMessageSpacing = SmallCancelMessageSpacing;
            CancellingMessagePadding = SmallCancellingMessagePadding;
            MainPadding = SmallMainPadding;

        }

        protected override void SetMediumSizes()
        {
            base.SetMediumSizes();
            // MainPadding stays (0, 0, 0, 21) from the large pass, and CancellingMessagePadding
            // keeps whatever value it already held.
            DateInfoPadding = MediumDateInfoPadding;
            HeaderPadding = MediumHeaderPadding;
            MainSpacing = MediumMainSpacing;
            CancelMessageSpacing = MediumCancelMessageSpacing;
        }
    }
}
