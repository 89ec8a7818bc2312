/*
 * Code-behind for a Xamarin.Forms view that shows an expanded job description. When the bindable
 * JobCardModel is set, its shifts are summed into TotalEarning for the XAML to bind to. Tapping
 * the map flips it between two fixed heights and then raises OnMapToggle. A link handler opens a
 * fixed web page in the browser.
 */
using System;
using DraveRel.Candidate.Models;
using DraveRel.UI.JobOffers.ViewModels;
using System.Linq;
using Xamarin.Essentials;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JobMatchesTileExpandedJobDescription {
        /// <summary>
        /// Raised after MapImageHeight has already changed, so handlers read the new height.
        /// </summary>
        public event EventHandler<EventArgs> OnMapToggle;

        private Thickness _actionButtonsMargin = new Thickness(0, 20, 0, 0);
              
        /// <summary>
        /// Starts at CollapsedMapHeight to match _mapCollapsed being true, because Map_Tapped
        /// derives the height from that flag.
        /// </summary>
        private int _mapImageHeight = 125;
        private const int CollapsedMapHeight = 125;
        private const int ExpandedMapHeight = 205;
        private bool _mapCollapsed = true;

        public int MapImageHeight {
            get => _mapImageHeight;
            set {
                if (_mapImageHeight == value) return;
                _mapImageHeight = value;
                OnPropertyChanged(nameof(MapImageHeight));
            }
        }

        private decimal _totalEarning;
        public decimal TotalEarning {
            get => _totalEarning;
            set {
                if (_totalEarning == value) return;
                _totalEarning = value;
                OnPropertyChanged(nameof(TotalEarning));
            }
        }

        /// <summary>
        /// Unlike the other setters, this one notifies even when the value is unchanged.
        /// </summary>
        public Thickness ActionButtonsMargin {
            get => _actionButtonsMargin;
            set {
                _actionButtonsMargin = value;
                OnPropertyChanged(nameof(ActionButtonsMargin));
            }
        }

        public JobMatchesTileExpandedJobDescription() {
            InitializeComponent();
        }

        public static readonly BindableProperty JobCardModelProperty =
            BindableProperty.Create(nameof(JobCardModel), typeof(JobCardModel), typeof(JobMatchesTileExpandedJobDescription), null, BindingMode.OneWay, null, OnJobModelCardChanged);

        public JobCardModel JobCardModel {
            get => (JobCardModel) GetValue(JobCardModelProperty);
            set => SetValue(JobCardModelProperty, value);
        }

        /// <summary>
        /// A null model returns early, so TotalEarning keeps whatever value the previous model set.
        /// </summary>
        private static void OnJobModelCardChanged(BindableObject bindable, object oldValue, object newValue) {
            var childView = (JobMatchesTileExpandedJobDescription) bindable;

            if (!(newValue is JobCardModel model)) return;

            childView.SetTotalEarning(model);
        }
        
        public static readonly BindableProperty IsTileExpandedPopUpProperty = BindableProperty.Create(nameof(IsTileExpandedPopUp), typeof(bool), typeof(JobMatchesTileExpandedJobDescription), null, BindingMode.OneWay);

        public bool IsTileExpandedPopUp {
            get => (bool) GetValue(IsTileExpandedPopUpProperty);
            set => SetValue(IsTileExpandedPopUpProperty, value);
        }

        /// <summary>
        /// The first tap sets the flag to false and the height to 205, and the next tap sets them
        /// back to 125.
        /// </summary>
        private void Map_Tapped(object sender, EventArgs e) {
            _mapCollapsed = !_mapCollapsed;
            MapImageHeight = _mapCollapsed ? CollapsedMapHeight : ExpandedMapHeight;
            OnMapToggle?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sums shift hours times the rate, then converts to decimal. For example, a 09:00–13:30
        /// shift is 4.5 hours, which at rate 20 gives 90. A null model, null Shifts or an empty
        /// list gives 0.
        /// </summary>
        private void SetTotalEarning(JobCardModel model) => 
            TotalEarning = (decimal)(model?.Shifts?.Sum(s => s.ToTime.Subtract(s.FromTime).TotalHours * model.HourlyRate) ?? 0);

        /// <summary>
        /// Uses async void because it is an event handler.
        /// </summary>
        private async void UploadCertHereLink(object sender, EventArgs e) {
            await Browser.OpenAsync("https://workerportal.example/worker-certs/");
        }
    }
}
