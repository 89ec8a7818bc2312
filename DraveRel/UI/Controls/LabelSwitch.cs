/*
 * Presents two buttons as one either/or choice. Each button's click goes through Select, which
 * bolds the chosen button and unbolds the other. Select then raises Switched with
 * LabelSwitchEventArgs saying whether the left item was chosen. The button texts come one way from
 * LeftText and RightText.
 */
using System;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// Which of the two items of a LabelSwitch was chosen.
    /// </summary>
    public class LabelSwitchEventArgs : EventArgs
    {
        public LabelSwitchEventArgs(bool isLeftItemSelected)
        {
            IsLeftItemSelected = isLeftItemSelected;
        }

        public bool IsLeftItemSelected { get; }
    }

    /// <summary>
    /// A two-item toggle (LeftText | RightText); choosing an item raises Switched.
    /// </summary>
    public class LabelSwitch : ContentView
    {
        public static readonly BindableProperty LeftTextProperty =
            BindableProperty.Create(nameof(LeftText), typeof(string), typeof(LabelSwitch), default(string),
                propertyChanged: (b, o, n) => ((LabelSwitch)b).left.Text = (string)n);

        public static readonly BindableProperty RightTextProperty =
            BindableProperty.Create(nameof(RightText), typeof(string), typeof(LabelSwitch), default(string),
                propertyChanged: (b, o, n) => ((LabelSwitch)b).right.Text = (string)n);

        /// <summary>
        /// Starts bold so the left item looks chosen before any click, although no Switched event
        /// is raised for that starting state.
        /// </summary>
        private readonly Button left = new Button { FontAttributes = FontAttributes.Bold };
        private readonly Button right = new Button();

        public event EventHandler<LabelSwitchEventArgs> Switched;

        public LabelSwitch()
        {
            left.Clicked += (s, e) => Select(true);
            right.Clicked += (s, e) => Select(false);
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { left, right } };
        }

        public string LeftText { get => (string)GetValue(LeftTextProperty); set => SetValue(LeftTextProperty, value); }

        public string RightText { get => (string)GetValue(RightTextProperty); set => SetValue(RightTextProperty, value); }

        private void Select(bool isLeft)
        {
            left.FontAttributes = isLeft ? FontAttributes.Bold : FontAttributes.None;
            right.FontAttributes = isLeft ? FontAttributes.None : FontAttributes.Bold;
            // Raised on every click, even when the item already chosen is clicked again, so a
            // handler cannot assume the choice changed.
            Switched?.Invoke(this, new LabelSwitchEventArgs(isLeft));
        }
    }
}
