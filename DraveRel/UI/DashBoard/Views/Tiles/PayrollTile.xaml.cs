/*
 * A dashboard tile that exposes image width and height as change-notifying properties and swaps
 * them to smaller values when the base class applies small sizes. Clicking payroll submission
 * pushes a payroll status page, marked as opened from the dashboard, onto whatever page the app's
 * navigation detail currently shows.
 */
using DraveRel.UI.DashBoard.Views.Tiles;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Core.Base;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PayrollTile : BaseTile
    {
        private const double DefaultImageWidth = 91;
        private const double DefaultImageHeight = 117;

        private const double SmallImageWidth = 60;
        private const double SmallImageHeight = 85;

        /// <summary>
        /// Re-evaluated on every access; yields null if the detail isn't a NavigationPage or its
        /// current page isn't a BaseView.
        /// </summary>
        private BaseView currentPage => ((App.mdpage?.Detail as NavigationPage)?.CurrentPage) as BaseView;

        public override string Identifier => "PayrollTile";

        private double _imageWidth = DefaultImageWidth;
        private double _imageHeight = DefaultImageHeight;

        public PayrollTile()
        {
            InitializeComponent();
            SetLargeSizes();
        }

        /// <summary>
        /// Every set raises PropertyChanged, even for an unchanged value.
        /// </summary>
        public double ImageWidth
        {
            get { return _imageWidth; }
            set
            {
                _imageWidth = value;
                OnPropertyChanged(nameof(ImageWidth));
            }
        }

        public double ImageHeight
        {
            get { return _imageHeight; }
            set
            {
                _imageHeight = value;
                OnPropertyChanged(nameof(ImageHeight));
            }
        }

        private async void PayrollSubmissionClicked(object sender, EventArgs e)
        {
            // When no NavigationPage detail is shown, currentPage is null and the click
            // does nothing.
            var page = currentPage;
            if (page == null)
                return;
            await page.NavigateToNextPage(new Candidate.UI.Profile.Views.PayrollStatusPage(PayrollStatusPageNavigation.PayrollSubmissionFromDashboard));
        }

        protected override void SetSmallSizes()
        {
            // The base sizing runs first, then the image shrinks to 60 by 85.
            base.SetSmallSizes();
            ImageWidth = SmallImageWidth;
            ImageHeight = SmallImageHeight;
        }

    }
}
