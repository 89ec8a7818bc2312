/*
 * A Xamarin.Forms view with a bindable FileSource string and public Action fields that callers
 * assign either directly or through the Register methods. The Invoke methods and Stop fire those
 * fields, and each one does nothing when its callback is unset.
 */
using System;

using Xamarin.Forms;


namespace DraveRel.Core.CustomControls
{
    public class VideoView : View
    {
        public static readonly BindableProperty FileSourceProperty = BindableProperty.Create(
                nameof(FileSource), typeof(string), typeof(VideoView), string.Empty);

        public Action StopAction;
        public Action PlayExampleVideo;
        public Action StopExampleVideo;
        public Action StartAction;
        public Action PauseAction;
        public Action HideAction;
        /// <summary>
        /// This callback takes a width and a height, unlike the single-int HideIndicatoriOS.
        /// </summary>
        public Action<int,int> HideIndicator;
        public Action<int> OnPlaybackCompletionAction;
        public Action ShowImageFromVideo;
        public Action<int> HideIndicatoriOS;

        public void RegisterActionHideIndicator(Action<int, int> callback)
        {
            HideIndicator = callback;
        }
        public void RegisterActionPlaybackComplete(Action<int> callback)
        {
            OnPlaybackCompletionAction = callback;
        }
        public void InvokeActionHideIndicator(int width,int height)
        {
            // A zero in either dimension skips the call, so a 0x480 size is never forwarded, while
            // negative sizes still pass.
            if (HideIndicator == null || width == 0 || height == 0 )
            {
                return;
            }
            HideIndicator.Invoke(width,height);
        }
        public void InvokerActionPlaybackCompletion(int data)
        {
            // Negative data is dropped, and zero or above reaches the callback.
            if (OnPlaybackCompletionAction == null || data < 0)
            {
                return;
            }
            OnPlaybackCompletionAction.Invoke(data);
        }

        public string FileSource
        {
            get => (string)GetValue(FileSourceProperty);
            set => SetValue(FileSourceProperty, value);
        }


        public void RegisterActionHideIndicatoriOS(Action<int> callback)
        {
            HideIndicatoriOS = callback;
        }

        public void InvokeActionHideIndicatoriOS(int data)
        {
            if (HideIndicatoriOS == null || data < 0)
            {
                return;
            }
            HideIndicatoriOS.Invoke(data);
        }




        public void Stop()
        {
            // This check keeps an unset StopAction from throwing NullReferenceException.
            if(StopAction != null)
            {
                StopAction.Invoke();
            }
        }


    }
}
