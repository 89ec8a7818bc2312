/*
 * A Xamarin.Forms view with a bindable FileSource string that defaults to empty, plus callback
 * fields that other code assigns and fires; InvokeActionHideIndicator forwards an int to the
 * registered callback.
 */
using System;

using Xamarin.Forms;


namespace DraveRel.Core.CustomControls
{
    public class VideoImageView : View
    {
        public static readonly BindableProperty FileSourceProperty = BindableProperty.Create(
                nameof(FileSource), typeof(string), typeof(VideoImageView),string.Empty);
        public Action<int> HideIndicator;
        public Action ShowImageFromVideo;
        public void RegisterActionHideIndicator(Action<int> callback)
        {
            HideIndicator = callback;
        }

       

        public string FileSource
        {
            get => (string)GetValue(FileSourceProperty);
            set => SetValue(FileSourceProperty, value);
        }

        public void InvokeActionHideIndicator(int data)
        {
            // Nothing runs when no callback is registered or data is negative, so -1 is dropped
            // while 0 is forwarded.
            if (HideIndicator == null || data < 0)
            {
                return;
            }
            HideIndicator.Invoke(data);
        }
    }
}
