/*
 * Handle for the platform effect registered under the id passed to the base constructor.
 */
using Xamarin.Forms;

namespace DraveRel.Core.Effects
{
    public class EntryBorderEffect : RoutingEffect
    {
        public EntryBorderEffect() : base("DraveRel.Core.Effects.EntryBorderEffect")
        {
        }
    }
}
