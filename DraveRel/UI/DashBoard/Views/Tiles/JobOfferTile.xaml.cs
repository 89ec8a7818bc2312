/*
 * Shows a dashboard tile with a job offer count taken from its view model, and opens the job
 * matches page when tapped. The constructor binds the view model, subscribes to its property
 * changes and applies the large sizes before any size is picked. Init only awaits the view model's
 * own Init. The size overrides set the font values through the base class's resource helpers and
 * change the header padding.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.Core;
using DraveRel.UI.DashBoard.ViewModels.Tiles;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    public partial class JobOfferTile : BaseTile, IInitable
    {
        JobOfferTileVM vm;
        
        /// <summary>
        /// The count is part of the identifier, so the identifier changes whenever the view model's
        /// count changes.
        /// </summary>
        public override string Identifier => $"JobOfferTile - {vm?.JobOfferCount}";

        private const int DefaultHeaderTopPadding = 13;
        private const int DefaultGiganticFont = 100;
        private const int DefaultSpecialBigFont = 22;

        private Thickness _headerPadding = new Thickness(0, DefaultHeaderTopPadding, 0, 0);

        private const int SmallGiganticFont = 70;
        
        private const int SmallHeaderTopPadding = 8;

        public JobOfferTile()
        {
            this.InitializeComponent();
            BindingContext = vm = new JobOfferTileVM();
            vm.PropertyChanged += OnPropertyChanged;
            SetLargeSizes();

        }

        /// <summary>
        /// Resolved again on each access: null when the master-detail detail is not a
        /// NavigationPage or its current page is not a BaseView.
        /// </summary>
        BaseView currentPage => (App.mdpage?.Detail as NavigationPage)?.CurrentPage as BaseView;

        public async Task Init()
        {
            await vm.Init();
        }

        async void MoveToOfferPage(object sender, EventArgs e)
        {
            try
            {
                // If no NavigationPage detail or BaseView is current, the tap does nothing.
                await (currentPage?.NavigateToNextPage(new JobMatches()) ?? Task.CompletedTask);
            }
            catch (Exception ex)
            {
                Logger.Log("ActiveCandidateDashboard", ex);
                // The error is logged before the localized alert is shown; if no page resolves,
                // the failure is only logged.
                await ((currentPage as Page)?.DisplayAlert(string.Empty, Localize.GetString("res_can_dashboard_errormessage"), Localize.GetString("res_can_cancel")) ?? Task.CompletedTask);
            }
        }
        
        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Only a JobOfferCount change to a positive value scales the label to 1 over 700 ms,
            // so a zero count leaves the label's scale unchanged.
            if (args?.PropertyName == nameof(vm.JobOfferCount) && vm.JobOfferCount > 0)
            {
                JobOfferCountLabel.ScaleTo(1, 700, Easing.CubicInOut);
            }
        }

        public Thickness HeaderPadding
        {
            get => _headerPadding;
            set
            {
                _headerPadding = value;
                // Called with no name, so the change is raised for HeaderPadding and bindings to
                // it update.
                OnPropertyChanged();
            }
        }

        protected override void SetSmallSizes()
        {
            base.SetSmallSizes();
            GiganticFont = SmallGiganticFont;
            // The small layout uses a gigantic font of 70 instead of 100 and a top padding of 8
            // instead of 13.
            HeaderPadding = new Thickness(0, SmallHeaderTopPadding, 0, 0);
            
        }

        protected override void SetMediumSizes()
        {
            base.SetMediumSizes();
            GiganticFont = DefaultGiganticFont;
            SpecialBigFont = DefaultSpecialBigFont;
        }

        protected override void SetLargeSizes()
        {
            base.SetLargeSizes();
            GiganticFont = DefaultGiganticFont;
            SpecialBigFont = DefaultSpecialBigFont;
        }

        /// <summary>
        /// The value is stored under the "GiganticFont" resource key rather than in a field,
        /// through the base helpers.
        /// </summary>
        private double GiganticFont
        {
            get => GetDoubleValueFromResource("GiganticFont");
            set => SetValueToResource("GiganticFont", value);
        }
    }
}
