using System;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A toggle button: each click flips Checked (before the other Clicked handlers run) and
    /// repaints it in its checked or default colours. Index identifies what it stands for.
    /// </summary>
    public class CheckButtonWithPadding : Button
    {
        private bool _checked;

        public string Index { get; set; }
        public Color CheckedColor { get; set; }
        public Color CheckedTextColor { get; set; }
        public Color CheckedBorderColor { get; set; }
        public Color DefaultColor { get; set; }
        public Color DefaultTextColor { get; set; }
        public Color DefaultBorderColor { get; set; }

        public bool Checked
        {
            get => _checked;
            set
            {
                _checked = value;
                BackgroundColor = value ? CheckedColor : DefaultColor;
                TextColor = value ? CheckedTextColor : DefaultTextColor;
                BorderColor = value ? CheckedBorderColor : DefaultBorderColor;
            }
        }

        public CheckButtonWithPadding()
        {
            Clicked += (sender, e) => Checked = !Checked;
        }
    }
}
