/*
 * Wraps an ActivityIndicator and keeps both its spinning and this view's visibility equal to
 * IsRunning.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A busy indicator over its page, shown only while IsRunning.
    /// </summary>
    public class LoadingWithMessage : ContentView
    {
        public static readonly BindableProperty IsRunningProperty =
            BindableProperty.Create(nameof(IsRunning), typeof(bool), typeof(LoadingWithMessage), false,
                propertyChanged: (b, o, n) => ((LoadingWithMessage)b).Update());

        private readonly ActivityIndicator indicator = new ActivityIndicator();

        public LoadingWithMessage()
        {
            Content = indicator;
            // This call hides the view at the default IsRunning = false, which the callback alone
            // would never apply.
            Update();
        }

        public bool IsRunning { get => (bool)GetValue(IsRunningProperty); set => SetValue(IsRunningProperty, value); }

        private void Update()
        {
            indicator.IsRunning = IsRunning;
            IsVisible = IsRunning;
        }
    }
}
