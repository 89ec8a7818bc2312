/*
 * Dashboard tile whose animation dimensions follow the tile's size tier, and which opens the
 * direct deposit submission page when its handler fires. The base class's size overrides update
 * the notifying animation properties so bound views resize.
 */
using System;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    public partial class PaymentMethodTile : BaseTile
    {
        /// <summary>
        /// Width and height pairs per size tier; the large pair also seeds the backing fields.
        /// </summary>
        private const double LargeAnimationWidth = 170;
        private const double LargeAnimationHeight = 130;

        private const double SmallAnimationWidth = 120;
        private const double SmallAnimationHeight = 80;

        private const double MediumAnimationWidth = 150;
        private const double MediumAnimationHeight = 110;

        public override string Identifier => "PaymentMethodTile";
        private double _animationWidth = LargeAnimationWidth;
        private double _animationHeight = LargeAnimationHeight;

        public PaymentMethodTile()
        {
            InitializeComponent();
            SetLargeSizes();
        }

        /// <summary>
        /// Raises change notification so bound animation views resize when a tier is applied.
        /// </summary>
        public double AnimationWidth
        {
            get { return _animationWidth; }
            set
            {
                _animationWidth = value;
                OnPropertyChanged(nameof(AnimationWidth));
            }
        }

        public double AnimationHeight
        {
            get { return _animationHeight; }
            set
            {
                _animationHeight = value;
                OnPropertyChanged(nameof(AnimationHeight));
            }
        }

        /// <summary>
        /// Evaluated on every access; null when the detail is not a NavigationPage or its current
        /// page is not a BaseView.
        /// </summary>
        global::Core.Base.BaseView currentPage => ((App.mdpage?.Detail as Xamarin.Forms.NavigationPage)?.CurrentPage as global::Core.Base.BaseView);

        /// <summary>
        /// Builds a new DirectDepositSubmission on each call and navigates to it from the visible
        /// page.
        /// </summary>
        private async void GoToDirectDepositPage(object sender, EventArgs e)
        {
            await currentPage.NavigateToNextPage(new Candidate.UI.Profile.Views.DirectDepositSubmission());
        }

        protected override void SetSmallSizes()
        {
            // Base sizing runs first, then the animation pair becomes 120 by 80.
            base.SetSmallSizes();
            AnimationWidth = SmallAnimationWidth;
            AnimationHeight = SmallAnimationHeight;
        }

        protected override void SetMediumSizes()
        {
            base.SetMediumSizes();
            AnimationWidth = MediumAnimationWidth;
            AnimationHeight = MediumAnimationHeight;
        }
    }
}
