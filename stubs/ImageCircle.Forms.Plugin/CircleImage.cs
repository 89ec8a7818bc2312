// Stand-in for ImageCircle.Forms.Plugin's CircleImage: an Image (the round clipping is a renderer's job, and no renderer runs here).
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image
    {
    }
}
