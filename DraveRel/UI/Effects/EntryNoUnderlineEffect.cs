/*
 * Lets shared code attach a platform effect, looked up by this identifier string.
 */
using Xamarin.Forms;


namespace DraveRel.UI.Effects
{
    public class EntryNoUnderlineEffect : RoutingEffect
    {
		public EntryNoUnderlineEffect() : base("DraveRel.Core.Effects.EntryNoUnderlineEffect")
		{
		}
    }
}
