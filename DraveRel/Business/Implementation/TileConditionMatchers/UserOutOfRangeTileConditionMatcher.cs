/*
 * Shows the OutOfBoundsTile when the loaded profile's IsOutsideRegion flag is set, reusing one
 * lazily created view; its TileTypeName differs from the class name.
 */
using DraveRel.Business.Interface;
using DraveRel.UI.DashBoard.Views.Tiles;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class UserOutOfRangeTileConditionMatcher : TileConditionMatcher
    {
        private OutOfBoundsTile _tile;

        public override string TileTypeName => "OutOfBoundsTile";

        public override View GetViewInstance()
        {
            _tile ??= new OutOfBoundsTile();
            return _tile;
        }
        public override async Task<bool> IsConditionMet()
        {
            var profileData = await GetProfileData();
            // With no profile the user is treated as in range, so the tile stays hidden.
            if (profileData == null)
            {
                return false;
            }
            return profileData.IsOutsideRegion;
        }
    }
}
