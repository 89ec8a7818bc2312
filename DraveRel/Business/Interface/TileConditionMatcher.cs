/*
 * Base for dashboard tile matchers: each subclass names its tile type, decides through
 * IsConditionMet whether the tile applies and returns its view through GetViewInstance. The
 * protected helpers read profile, shift and job offer data from the in-memory services first, and
 * fall back to the on-disk cache when those are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Models;
using DraveRel.Helpers;
using DraveRel.Models;
using Xamarin.Forms;

namespace DraveRel.Business.Interface
{
    public abstract class TileConditionMatcher
    {
        /// <summary>
        /// Created per matcher instance in the constructor and used only for the cache fallbacks.
        /// </summary>
        private readonly CacheServiceAgent _cacheAgent;

        public abstract string TileTypeName { get; }
        
        public TileConditionMatcher()
        {
            _cacheAgent = new CacheServiceAgent();
        }
        
        public abstract Task<bool> IsConditionMet();
        
        public abstract View GetViewInstance();

        protected async Task<CandidateProfileDetails> GetProfileData()
        {
            var profileData = ProfileService.Instance().ProfileDetails;
            // An in-memory profile with an empty FirstName counts as not loaded; if the cache also
            // returns null, the in-memory value (possibly null) is returned.
            if (profileData == null || string.IsNullOrEmpty(profileData.FirstName))
            {
                var cacheProfileData = await ProfileService
                    .Instance().GetProfileDetailsCache();
                if (cacheProfileData != null)
                {
                    profileData = cacheProfileData;
                }
            }

            return profileData;
        }

        protected async Task<List<MyShiftDetails>> GetShiftList()
        {
            var shiftList = TimeSheetService.Instance().ReturnShiftDetails();
            // A null or empty service list triggers a read of "AssignmentData.json"; whatever that
            // read returns, including null, is passed on.
            if (shiftList == null || shiftList.Count == 0)
            {
                shiftList = await _cacheAgent.ReadDataFromCache<List<MyShiftDetails>>(
                    "AssignmentData.json", true);
            }

            return shiftList;
        }

        protected async Task<List<MyShiftDetails>> GetShiftListYesterdayAndAfter()
        {
            var shiftList = await GetShiftList();
            // Keeps shifts whose planned check-in date is yesterday or later: on the 10th, shifts
            // planned for the 9th onward remain. A null list stays null.
            return shiftList?
                .Where(s => s.PlannedCheckInTime.Date >=
                    DateTime.Now.Date.Subtract(TimeSpan.FromDays(1))).ToList();
        }

        protected async Task<List<CandidateJobOffer>> GetMatchedJobOffers()
        {
            var matchedJobOffers = JobOfferService.Instance().GetMatchedjobOffers();
            if (matchedJobOffers == null || matchedJobOffers.Count <= 0)
            {
                // The cache file name is keyed by the stored candidate id, and an empty cached
                // list does not replace the service result, so the method can still return an
                // empty list or null.
                var cachedJoffers = await _cacheAgent.ReadDataFromCache<List<CandidateJobOffer>>
                    (Settings.getSettings("candidateId") + "_joboffers.json", true);
                if (cachedJoffers != null && cachedJoffers.Count > 0)
                {
                    matchedJobOffers = cachedJoffers;
                }
            }

            return matchedJobOffers;
        }

        protected int SetFontsForText()
        {
            // smaller font for smaller displays
            return App.ScreenHeight >= 600 ? 14 : 12;
        }
    }
}
