/*
 * Shows the profile tile while the profile lacks a photo, a CV or availability preferences.
 * IsConditionMet saves the fetched profile in _profileData, and GetViewInstance passes it to a new
 * ProfileTile on each call. When no profile has been loaded, GetViewInstance uses the
 * parameterless constructor instead.
 */
using DraveRel.Business.Interface;
using DraveRel.Candidate.Models;
using DraveRel.UI.DashBoard.Views.Tiles;
using System.Threading.Tasks;
using Xamarin.Forms;
using DraveRel.Utilities;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class ProfileTileConditionMatcher : TileConditionMatcher
    {
        private CandidateProfileDetails _profileData;
        public override string TileTypeName => "ProfileTile";

        public override View GetViewInstance()
        {
            return _profileData is null ? new ProfileTile() : new ProfileTile(_profileData);
        }
        public override async Task<bool> IsConditionMet()
        {
            _profileData = await GetProfileData();
            return IsProfileIncomplete();
        }
        private bool IsProfileIncomplete()
        {
            // Without profile data the tile stays hidden, because completeness cannot be judged.
            if (_profileData == null)
            {
                return false;
            }
            //returns true if profile incomplete
            return (string.IsNullOrEmpty(_profileData.ProfilePhoto) ||
                     !_profileData.IsCVPresent ||
                     !_profileData.IsAvailabilityPreferencePresent);
        }
    }
}
