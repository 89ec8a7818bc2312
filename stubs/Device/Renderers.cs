// Stands in for the platform head's custom renderers that the app's views call into: VideoImageView's
// video thumbnail (on Android its renderer draws a frame of the video at FileSource, then reports it ready)
// and VideoView's player (it plays the video at FileSource and reports its size once prepared).
using DraveRel.Core.CustomControls;
using DraveRel.Platform;

namespace DraveRel.Device
{
    static class Renderers
    {
        /// <summary>Attaches the stand-ins to the stand-in platform: the thumbnail draws nothing and is ready at once;
        /// the player plays nothing and is prepared at once, its video taking the view's own size.</summary>
        internal static void Register()
        {
            UiPlatform.Renderers[typeof(VideoImageView)] = e =>
            {
                var view = (VideoImageView)e;
                view.ShowImageFromVideo = () => view.InvokeActionHideIndicator(0);
            };
            UiPlatform.Renderers[typeof(VideoView)] = e =>
            {
                var view = (VideoView)e;
                view.PlayExampleVideo = () => view.InvokeActionHideIndicator((int)view.Width, (int)view.Height);
            };
        }
    }
}
