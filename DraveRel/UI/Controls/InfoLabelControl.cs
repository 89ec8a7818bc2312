/*
 * Pairs a text label with an info icon and turns the icon's taps into one on/off value. Text flows
 * one way from TextRequest into the inner label. Each tap flips IsInfoShowing and then reports the
 * new value through Toggled, so event handlers and bindings on IsInfoShowing agree.
 */
using System;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// A question label with an info icon: a tap on the icon flips IsInfoShowing and raises Toggled
    /// with the new value.
    /// </summary>
    public class InfoLabelControl : ContentView
    {
        public static readonly BindableProperty TextRequestProperty =
            BindableProperty.Create(nameof(TextRequest), typeof(string), typeof(InfoLabelControl), null,
                propertyChanged: (bindable, _, value) => ((InfoLabelControl)bindable)._label.Text = (string)value);

        /// <summary>
        /// Starts true and has no change callback, so setting it from outside only changes the
        /// stored value; the next tap flips whatever value it then holds.
        /// </summary>
        public static readonly BindableProperty IsInfoShowingProperty =
            BindableProperty.Create(nameof(IsInfoShowing), typeof(bool), typeof(InfoLabelControl), true);

        private readonly Label _label = new Label();

        public event EventHandler<ToggledEventArgs> Toggled;

        public InfoLabelControl()
        {
            var info = new InfoControl { ImageHeightRequest = 15, ImageWidthRequest = 15 };
            info.Toggled += (sender, e) =>
            {
                // Flipped before Toggled is raised so handlers read the same value from the
                // property and from the arguments; the first tap turns the default true into false
                // and sends false.
                IsInfoShowing = !IsInfoShowing;
                Toggled?.Invoke(this, new ToggledEventArgs(IsInfoShowing));
            };
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { _label, info } };
        }

        public string TextRequest
        {
            get => (string)GetValue(TextRequestProperty);
            set => SetValue(TextRequestProperty, value);
        }

        public bool IsInfoShowing
        {
            get => (bool)GetValue(IsInfoShowingProperty);
            set => SetValue(IsInfoShowingProperty, value);
        }
    }
}
