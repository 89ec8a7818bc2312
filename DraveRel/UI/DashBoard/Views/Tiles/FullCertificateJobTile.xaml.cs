/*
 * A tile view whose text size and height follow a size category: the constructor builds a
 * UIResponsiveHandler for the view and passes it three methods for the Small, Medium and Large
 * types, each setting a text size and a height request. The text size is kept in a resource named
 * "TextSize", not in a field.
 */
using DraveRel.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FullCertificateJobTile : ContentView
    {
        readonly UIResponsiveHandler _responsiveHandler;

        /// <summary>
        /// Both accessors go through the handler, so it must be assigned before TextSize is read or
        /// set.
        /// </summary>
        public double TextSize
        {
            get { return _responsiveHandler.GetDoubleValueFromResource("TextSize"); }
            set { _responsiveHandler.SetValueToResource("TextSize", value); }
        }

        private const double SmallTextSize = 12;
        private const double MediumTextSize = 13;
        private const double LargeTextSize = 14;

        private const double SmallScreenSize = 110;
        private const double MediumScreenSize = 115;
        private const double LargeScreenSize = 120;

        public FullCertificateJobTile()
        {
            InitializeComponent();
            // Assigned after InitializeComponent and before SetResponsiveUI, whose size methods
            // write TextSize through this handler.
            _responsiveHandler = new UIResponsiveHandler(this);
            SetResponsiveUI();
        }

        private void SetResponsiveUI()
        {
            _responsiveHandler.On<Small>(SetSmallSizes);
            _responsiveHandler.On<Medium>(SetMediumSizes);
            _responsiveHandler.On<Large>(SetLargeSizes);
        }

        /// <summary>
        /// The small, medium and large methods pair text sizes 12, 13 and 14 with heights 110, 115
        /// and 120.
        /// </summary>
        void SetSmallSizes()
        {
            TextSize = SmallTextSize;
            HeightRequest = SmallScreenSize;
        }
        void SetMediumSizes()
        {
            TextSize = MediumTextSize;
            HeightRequest = MediumScreenSize;
        }
        void SetLargeSizes()
        {
            TextSize = LargeTextSize;
            HeightRequest = LargeScreenSize;
        }
    }
}
