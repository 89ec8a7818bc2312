/*
 * Shows the USComplainceTile when a profile with a non-null VerificationStatus is not verified and
 * ProfileService reports that not all onboarding documents are submitted. The single tile view is
 * created on first request and reused after that.
 */
using DraveRel.Business.Interface;
using DraveRel.Candidate.Business;
using DraveRel.UI.DashBoard.Views.Tiles;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class USComplainceTileConditionMatcher : TileConditionMatcher
    {
        private USComplainceTile _tile;

        public override string TileTypeName => "USComplainceTile";

        public override View GetViewInstance()
        {
            _tile ??= new USComplainceTile();
            return _tile;
        }
        public override async Task<bool> IsConditionMet()
        {
            //If profie not verified and onboarding doc not submitted return true
            var profileData = await GetProfileData();
            // A null VerificationStatus hides the tile even for an unverified profile, before
            // ProfileService is ever consulted.
            if (profileData == null || profileData.VerificationStatus == null)
            {
                return false;
            }
            // Because && short-circuits, ProfileService is queried only when the profile is
            // unverified.
            return !profileData.IsProfileVerified
                && !ProfileService.Instance().AreAllOnboardingDocumentsSubmitted();
        }
    }
}
