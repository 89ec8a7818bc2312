/*
 * Adds a brief pulse that dims an element to 75% opacity and back, returning early if an animation
 * under the checked name is running.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Core.Extensions
{
    public static class AnimationExtensions
    {
        public static async Task AnimateOpacity(this VisualElement self, uint length = 250, Easing easing = null)
        {
            if (self.AnimationIsRunning("AnimateOpacity"))
            {
                return;
            }

            // Integer division of the length: the default 250 gives two 125 ms halves.
            await self.FadeTo(.75, length / 2, easing);
            await self.FadeTo(1, length / 2, easing);
        }
    }
}
