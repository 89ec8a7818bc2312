using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// The step icon of a progress list; ProgressImage names the image of the step's state.
    /// </summary>
    public class ProgressIcon : Image
    {
        public static readonly BindableProperty ProgressImageProperty =
            BindableProperty.Create(nameof(ProgressImage), typeof(string), typeof(ProgressIcon), default(string),
                propertyChanged: (b, o, n) => ((ProgressIcon)b).Source = (string)n);

        public string ProgressImage
        {
            get => (string)GetValue(ProgressImageProperty);
            set => SetValue(ProgressImageProperty, value);
        }
    }
}
