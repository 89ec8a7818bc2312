/*
 * Makes the fun-fact tile always eligible without reading any data, and builds a fresh FunFactTile
 * on every GetViewInstance call instead of keeping one in a field.
 */
using DraveRel.UI.DashBoard.Views.Tiles;
using System.Threading.Tasks;
using Xamarin.Forms;
using DraveRel.Utilities;
using DraveRel.Business.Interface;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class FunFactTileConditionMatcher : TileConditionMatcher
    {
        public override string TileTypeName => "FunFactTile";

        public override View GetViewInstance()
        {
            return new FunFactTile();
        }
        public override Task<bool> IsConditionMet()
        {
            // Task.FromResult returns an already-completed task.
            return Task.FromResult(true);
        }
    }
}
