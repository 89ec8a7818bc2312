/*
 * An availability-page shift built as a single-cell grid. The background image, title and time
 * label overlay each other in the order added. The Checked setter is the one path for state
 * changes from taps or code; it refreshes the image and raises CheckedChanged.
 */
using System;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// One shift of the availability page (title and time range) that a tap checks or unchecks;
    /// its background image shows the state, and CheckedChanged reports every change.
    /// </summary>
    public class AvailabilityCheckbox : Grid
    {
        /// <summary>
        /// Aspect.Fill stretches the image over the whole cell. Because it is added first, it sits
        /// beneath both labels.
        /// </summary>
        private readonly Image background = new Image { Aspect = Aspect.Fill };
        private readonly CustomLabel title = new CustomLabel { FontSize = 16, Margin = new Thickness(15, 0), VerticalOptions = LayoutOptions.Center };
        /// <summary>
        /// End alignment pushes the time to the right edge, while the title stays at the left.
        /// </summary>
        private readonly CustomLabel timeBox = new CustomLabel { FontSize = 14, Margin = new Thickness(15, 0), HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center };
        /// <summary>
        /// State lives in a plain field, not a bindable property, so Checked cannot be a binding
        /// target.
        /// </summary>
        private bool isChecked;
        private string checkedBackgroundImage;
        private string uncheckedBackgroundImage;

        public event EventHandler<EventArgs<bool>> CheckedChanged;

        public AvailabilityCheckbox()
        {
            Children.Add(background);
            Children.Add(title);
            Children.Add(timeBox);
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => Checked = !Checked;
            GestureRecognizers.Add(tap);
        }

        public string Title { get => title.Text; set => title.Text = value; }
        public string TimeBox { get => timeBox.Text; set => timeBox.Text = value; }
        /// <summary>
        /// Both image setters refresh at once, so the right image shows whether state or images are
        /// set first.
        /// </summary>
        public string CheckedBackgroundImage { get => checkedBackgroundImage; set { checkedBackgroundImage = value; ShowState(); } }
        public string UncheckedBackgroundImage { get => uncheckedBackgroundImage; set { uncheckedBackgroundImage = value; ShowState(); } }

        public bool Checked
        {
            get => isChecked;
            set
            {
                // Setting the current value again returns early, so CheckedChanged reports only
                // real changes.
                if (isChecked == value)
                    return;
                isChecked = value;
                ShowState();
                // The event fires after the image updates and carries the new value.
                CheckedChanged?.Invoke(this, new EventArgs<bool>(value));
            }
        }

        private void ShowState()
        {
            background.Source = isChecked ? checkedBackgroundImage : uncheckedBackgroundImage;
        }
    }
}
