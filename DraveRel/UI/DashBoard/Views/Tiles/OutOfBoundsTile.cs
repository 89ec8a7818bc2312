/*
 * Dashboard tile that sets its image and text areas per size class, working out Rectangle values
 * and keeping them as resources under the keys ImageRect and TextWidth. Each size override runs
 * the base sizing first, then replaces these values.
 */
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutOfBoundsTile : BaseTile
    {
        const double DefaultImageSize = 125;
        const double MediumImageSize = 90;
        const double SmallImageSize = 75;

        const double DefaultTextWidth = 0.8;
        const double SmallTextWidth = 0.7;

        public OutOfBoundsTile()
        {
            InitializeComponent();

            // Binding to itself lets bindings resolve against this tile's own ImageRect and
            // TextWidth properties.
            BindingContext = this;

            ShowAlone = true;
        }

        public Rectangle ImageRect
        {
            get => GetValueFromResource<Rectangle>("ImageRect");
            set => SetValueToResource("ImageRect", value);
        }

        public Rectangle TextWidth
        {
            get => GetValueFromResource<Rectangle>("TextWidth");
            set => SetValueToResource("TextWidth", value);
        }

        public override string Identifier => "OutOfBoundsTile";

        /// <summary>
        /// For 90 this gives a 90 by 90 rectangle at (1, 0.8).
        /// </summary>
        Rectangle CreateImageRect(double imageSize) =>
            new Rectangle(new Point(1, DefaultTextWidth), new Size(imageSize, imageSize));

        /// <summary>
        /// Width is the given value and height is 1, so 0.7 gives a 0.7 by 1 rectangle at the
        /// origin.
        /// </summary>
        Rectangle CreateTextWidth(double textWidth) => new Rectangle(new Point(0, 0), new Size(textWidth, 1));

        protected override void SetLargeSizes()
        {
            base.SetLargeSizes();

            ImageRect = CreateImageRect(DefaultImageSize);
            TextWidth = CreateTextWidth(DefaultTextWidth);
        }

        protected override void SetMediumSizes()
        {
            base.SetMediumSizes();

            // TextWidth is not reassigned here, so it keeps whatever the last large or small call
            // set.
            ImageRect = CreateImageRect(MediumImageSize);
        }

        protected override void SetSmallSizes()
        {
            base.SetSmallSizes();

            ImageRect = CreateImageRect(SmallImageSize);
            TextWidth = CreateTextWidth(SmallTextWidth);
        }
    }
}
