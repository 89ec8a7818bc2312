using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// The full-screen tutorial video: it keeps the video's Source and offers a close button that
    /// runs CloseCommand. No video is played on this platform.
    /// </summary>
    public class VideoPlayerControl : ContentView
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(string), typeof(VideoPlayerControl), null);

        public static readonly BindableProperty CloseCommandProperty =
            BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(VideoPlayerControl), null,
                propertyChanged: (bindable, _, value) => ((VideoPlayerControl)bindable)._closeButton.Command = (ICommand)value);

        private readonly Button _closeButton = new Button { Text = "Close" };

        public VideoPlayerControl()
        {
            Content = _closeButton;
        }

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public ICommand CloseCommand
        {
            get => (ICommand)GetValue(CloseCommandProperty);
            set => SetValue(CloseCommandProperty, value);
        }
    }
}
