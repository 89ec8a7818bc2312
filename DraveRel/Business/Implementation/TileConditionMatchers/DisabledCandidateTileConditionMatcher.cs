/*
 * Decides whether the disabled-account tile should appear by comparing the profile's account
 * status text with AccountStatus.Disabled, and hands back one lazily created DisabledCandidateTile
 * on every request.
 */
using DraveRel.UI.DashBoard.Views.Tiles;
using System.Threading.Tasks;
using Xamarin.Forms;
using DraveRel.Utilities;
using DraveRel.Business.Interface;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class DisabledCandidateTileConditionMatcher : TileConditionMatcher
    {
        private DisabledCandidateTile _tile;

        public override string TileTypeName => "DisabledCandidateTile";

        public override View GetViewInstance()
        {
            _tile ??= new DisabledCandidateTile();
            return _tile;
        }
        public override async Task<bool> IsConditionMet()
        {
            var profileData = await GetProfileData();
            if (profileData is null)
            {
                return false;
            }
            // string.Equals here is ordinal and case-sensitive, so the status must match the enum
            // member's text exactly; a null status hides the tile.
            return profileData.AccountStatus != null && profileData.AccountStatus.Equals(AccountStatus.Disabled.ToString());
        }
    }
}
