/*
 * Stacks a title, a ready-state image, the upload area and a reset button, and keeps them in step
 * with the upload state. UploadState and IgnoreResetOnSuccessUpload both rerun UpdateState.
 * UpdateState passes the state on to the upload area and decides whether the ready image and the
 * reset button are shown. The other properties are copied straight into the matching child view
 * whenever they change.
 */
using System.Windows.Input;
using DraveRel.Enums;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A titled image upload: the upload area shows UploadState and runs ButtonCommand when
    /// tapped; once an upload has ended (success or error) a reset button runs ResetButtonCommand,
    /// except after a success when IgnoreResetOnSuccessUpload is set. ReadyImageSource is shown
    /// while nothing is uploaded.
    /// </summary>
    public class ImageUploadControl : ContentView
    {
        public static readonly BindableProperty TitleTextProperty =
            BindableProperty.Create(nameof(TitleText), typeof(string), typeof(ImageUploadControl), default(string),
                propertyChanged: (b, o, n) => ((ImageUploadControl)b).title.Text = (string)n);

        /// <summary>
        /// The string is assigned directly as the image source. Xamarin.Forms converts a string
        /// into a file image source when it is set.
        /// </summary>
        public static readonly BindableProperty ReadyImageSourceProperty =
            BindableProperty.Create(nameof(ReadyImageSource), typeof(string), typeof(ImageUploadControl), default(string),
                propertyChanged: (b, o, n) => ((ImageUploadControl)b).readyImage.Source = (string)n);

        /// <summary>
        /// The default is Ready, but UpdateState runs only on a change. Until one happens, the
        /// children keep their own starting state: the image visible, reset hidden, and
        /// upload.State at the upload area's own default.
        /// </summary>
        public static readonly BindableProperty UploadStateProperty =
            BindableProperty.Create(nameof(UploadState), typeof(UploadStateEnum), typeof(ImageUploadControl), UploadStateEnum.Ready,
                propertyChanged: (b, o, n) => ((ImageUploadControl)b).UpdateState());

        /// <summary>
        /// Also reruns UpdateState. Flipping it while the state is Success shows or hides the reset
        /// button at once, with no new upload state needed.
        /// </summary>
        public static readonly BindableProperty IgnoreResetOnSuccessUploadProperty =
            BindableProperty.Create(nameof(IgnoreResetOnSuccessUpload), typeof(bool), typeof(ImageUploadControl), false,
                propertyChanged: (b, o, n) => ((ImageUploadControl)b).UpdateState());

        /// <summary>
        /// This command goes to the upload area, not to a separate button. Tapping the area runs
        /// it.
        /// </summary>
        public static readonly BindableProperty ButtonCommandProperty =
            BindableProperty.Create(nameof(ButtonCommand), typeof(ICommand), typeof(ImageUploadControl), default(ICommand),
                propertyChanged: (b, o, n) => ((ImageUploadControl)b).upload.Command = (ICommand)n);

        public static readonly BindableProperty ResetButtonCommandProperty =
            BindableProperty.Create(nameof(ResetButtonCommand), typeof(ICommand), typeof(ImageUploadControl), default(ICommand),
                propertyChanged: (b, o, n) => ((ImageUploadControl)b).reset.Command = (ICommand)n);

        /// <summary>
        /// Sent along with ResetButtonCommand, so one command can tell which upload is being reset.
        /// </summary>
        public static readonly BindableProperty ResetButtonCommandParameterProperty =
            BindableProperty.Create(nameof(ResetButtonCommandParameter), typeof(object), typeof(ImageUploadControl), default(object),
                propertyChanged: (b, o, n) => ((ImageUploadControl)b).reset.CommandParameter = n);

        private readonly Label title = new Label();
        private readonly TintableImageControl readyImage = new TintableImageControl { HeightRequest = 48 };
        private readonly ImageUploadNoButtonControl upload = new ImageUploadNoButtonControl();
        /// <summary>
        /// Hidden from the start to match the Ready default, since UpdateState does not run until
        /// the state changes.
        /// </summary>
        private readonly ButtonControl reset = new ButtonControl { Text = "Reset", IsVisible = false };

        public ImageUploadControl()
        {
            Content = new StackLayout { Spacing = 8, Children = { title, readyImage, upload, reset } };
        }

        public string TitleText { get => (string)GetValue(TitleTextProperty); set => SetValue(TitleTextProperty, value); }

        public string ReadyImageSource { get => (string)GetValue(ReadyImageSourceProperty); set => SetValue(ReadyImageSourceProperty, value); }

        public UploadStateEnum UploadState { get => (UploadStateEnum)GetValue(UploadStateProperty); set => SetValue(UploadStateProperty, value); }

        public bool IgnoreResetOnSuccessUpload { get => (bool)GetValue(IgnoreResetOnSuccessUploadProperty); set => SetValue(IgnoreResetOnSuccessUploadProperty, value); }

        public ICommand ButtonCommand { get => (ICommand)GetValue(ButtonCommandProperty); set => SetValue(ButtonCommandProperty, value); }

        public ICommand ResetButtonCommand { get => (ICommand)GetValue(ResetButtonCommandProperty); set => SetValue(ResetButtonCommandProperty, value); }

        public object ResetButtonCommandParameter { get => GetValue(ResetButtonCommandParameterProperty); set => SetValue(ResetButtonCommandParameterProperty, value); }

        private void UpdateState()
        {
            // Forwarded first, so the upload area always shows the same state that the two
            // visibility checks below test.
            upload.State = UploadState;
            // The ready image is shown only in Ready, so it disappears as soon as any other state
            // arrives.
            readyImage.IsVisible = UploadState == UploadStateEnum.Ready;
            // Error always shows reset. Success shows it unless IgnoreResetOnSuccessUpload is
            // true. Ready and any other value hide it. For example, Success with the flag set
            // leaves neither the image nor the reset button visible.
            reset.IsVisible = UploadState == UploadStateEnum.Error
                              || (UploadState == UploadStateEnum.Success && !IgnoreResetOnSuccessUpload);
        }
    }
}
