// Stands in for the platform head's custom renderers that the app's views call into: VideoImageView's
// video thumbnail (on Android its renderer draws a frame of the video at FileSource, then reports it ready).
using DraveRel.Core.CustomControls;
using DraveRel.Platform;

namespace DraveRel.Device
{
    static class Renderers
    {
        /// <summary>Attaches the stand-ins to the stand-in platform: the thumbnail draws nothing and is ready at once.</summary>
        internal static void Register()
        {
            UiPlatform.Renderers[typeof(VideoImageView)] = e =>
            {
                var view = (VideoImageView)e;
                view.ShowImageFromVideo = () => view.InvokeActionHideIndicator(0);
            };
        }
    }
}
