/*
 * Shows a loading spinner until a nullable IsPlaying value arrives, then fades play and pause
 * icons to match it. Setting IsPlaying runs updateIsPlaying through the property-changed callback,
 * and Reset returns the view to its loading state.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayPauseButtonControl : ContentView
    {
        public static readonly BindableProperty IsPlayingProperty =
            BindableProperty.Create(nameof(IsPlaying), typeof(bool?), typeof(PlayPauseButtonControl),
                propertyChanged: (bindable,oldValue,newValue) => {
                    var control = (PlayPauseButtonControl)bindable;
                    control.updateIsPlaying();
                }
            );

        public bool? IsPlaying
        {
            get { return (bool?)GetValue(IsPlayingProperty); }
            set { SetValue(IsPlayingProperty, value); }
        }

        public PlayPauseButtonControl()
        {
            InitializeComponent();
        }

        private void updateIsPlaying()
        {
            // Null is the loading state. When Reset assigns null, the change callback runs, and
            // this early return keeps the spinner Reset is about to show.
            if (IsPlaying == null)
                return;
           
            
            LoadingSpinnerContainer.IsVisible = false;
            LoadingSpinner.IsRunning = false;

            Task.Run(async () =>
            {
                PlayButton.FadeTo(IsPlaying.Value ? 0.8 : 0, 250, Easing.CubicInOut);
                PauseButton.FadeTo(IsPlaying.Value ? 0 : 0.8, 250, Easing.CubicInOut);

                if (!IsPlaying.Value)
                    return;//Only animate if the video needs to be launched

                // When playing, the play icon fades to 0.8, stays for one second, then fades out.
                // When paused, the pause icon stays visible.
                await Task.Delay(1000);
                await PlayButton.FadeTo(0, 250, Easing.CubicInOut);
            });
        }

        public void Reset()
        {
            IsPlaying = null;
            LoadingSpinnerContainer.IsVisible = true;
            LoadingSpinner.IsRunning = true;
            // A zero duration hides both icons at once.
            PlayButton.FadeTo(0, 0, Easing.CubicInOut);
            PauseButton.FadeTo(0, 0, Easing.CubicInOut);
        }
    }
}
