/*
 * Decides whether to show the vaccine-information tile and hands out one cached tile instance. The
 * tile is shown when the profile can't be read or lacks a verification status, when the profile is
 * unverified and onboarding documents are still missing, or when no uploaded document name
 * contains "COVID".
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Business.Interface;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.UI.DashBoard.Views.Tiles;
using Xamarin.Forms;

namespace DraveRel.Business.Implementation.TileConditionMatchers
{
    public class CovidVaccineTileConditionMatcher : TileConditionMatcher
    {
        private VaccineInfoNeededTile _tile;

        public override string TileTypeName => "VaccineInfoNeededTile";

        public override async Task<bool> IsConditionMet()
        {
            var profileDetails = ProfileService.Instance().ProfileDetails;
            // Same fallback as GetProfileData in the base class: the cached profile replaces the
            // in-memory one only when the cache returns something.
            if (profileDetails == null || string.IsNullOrEmpty(profileDetails.FirstName))
            {
                var cacheProfileData = await ProfileService
                    .Instance().GetProfileDetailsCache();
                if (cacheProfileData != null)
                {
                    profileDetails = cacheProfileData;
                }
            }

            if (profileDetails?.VerificationStatus == null)
            {
                return true;
            }

            if (!profileDetails.IsProfileVerified &&
                !ProfileService.Instance().AreAllOnboardingDocumentsSubmitted())
            {
                return true;
            }

            // Contains is case-sensitive, so a name with "Covid" does not match; a null document
            // list also yields null and shows the tile.
            var profileDocuments = profileDetails.profileDocumentsUrlList?
                .FirstOrDefault(x => x.DocumentName.Contains("COVID"));
            if (profileDocuments == null)
            {
                return true;
            }
            
            return false;
        }

        public override View GetViewInstance()
        {
            // Built on the first request and reused by every later call on this matcher.
            if (_tile == null)
            {
                _tile = new VaccineInfoNeededTile();
            }

            return _tile;
        }
    }
}
