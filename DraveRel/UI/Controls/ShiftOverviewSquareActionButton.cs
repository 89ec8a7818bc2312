/*
 * Draws an icon inside a padded frame with no shadow, adds an optional dot badge, and runs a
 * command when the frame is tapped. Each bindable property forwards its new value straight to one
 * inner part: ImageSource to the icon, IsBadgeVisible to the badge and Command to the frame's tap
 * recognizer.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A square icon button of the shift overview; a dot on its corner shows while
    /// IsBadgeVisible.
    /// </summary>
    public class ShiftOverviewSquareActionButton : Frame
    {
        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(ShiftOverviewSquareActionButton), default(string),
                propertyChanged: (b, o, n) => ((ShiftOverviewSquareActionButton)b).icon.Source = (string)n);

        public static readonly BindableProperty IsBadgeVisibleProperty =
            BindableProperty.Create(nameof(IsBadgeVisible), typeof(bool), typeof(ShiftOverviewSquareActionButton), false,
                propertyChanged: (b, o, n) => ((ShiftOverviewSquareActionButton)b).badge.IsVisible = (bool)n);

        /// <summary>
        /// Only the command is passed on; no parameter is set on the recognizer, so the command
        /// runs with a null parameter.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ShiftOverviewSquareActionButton), default(ICommand),
                propertyChanged: (b, o, n) => ((ShiftOverviewSquareActionButton)b).tap.Command = (ICommand)n);

        private readonly TintableImageControl icon = new TintableImageControl { HeightRequest = 24, WidthRequest = 24 };
        /// <summary>
        /// An 8 by 8 box with corner radius 4 is drawn as a circle; the End and Start options pin
        /// it to the top-right of the grid cell it shares with the icon.
        /// </summary>
        private readonly BoxView badge = new BoxView { IsVisible = false, Color = Color.Red, WidthRequest = 8, HeightRequest = 8, CornerRadius = 4, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start };
        private readonly TapGestureRecognizer tap = new TapGestureRecognizer();

        public ShiftOverviewSquareActionButton()
        {
            HasShadow = false;
            Padding = 12;
            // With no rows or columns defined, both children share one cell, and the badge, added
            // second, is drawn over the icon.
            Content = new Grid { Children = { icon, badge } };
            GestureRecognizers.Add(tap);
        }

        public string ImageSource { get => (string)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }

        public bool IsBadgeVisible { get => (bool)GetValue(IsBadgeVisibleProperty); set => SetValue(IsBadgeVisibleProperty, value); }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    }
}
