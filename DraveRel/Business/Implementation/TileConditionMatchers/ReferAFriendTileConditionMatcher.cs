/*
 * Makes the refer-a-friend tile always eligible without reading any data, and returns the same
 * ReferAFriendTile on every request after the first.
 */
using DraveRel.UI.DashBoard.Views.Tiles;
using System.Threading.Tasks;
using Xamarin.Forms;
using DraveRel.Utilities;
using DraveRel.Business.Interface;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class ReferAFriendTileConditionMatcher : TileConditionMatcher
    {
        private ReferAFriendTile _tile;

        public override string TileTypeName => "ReferAFriendTile";

        public override View GetViewInstance()
        {
            _tile ??= new ReferAFriendTile();
            return _tile;
        }
        public override Task<bool> IsConditionMet()
        {
            return Task.FromResult(true);
        }
    }
}
