/*
 * Starts a sign-up profile from a social or Apple sign-in answer. Only first name, last name and
 * email are copied, the profile is flagged as a social account, and every other field keeps its
 * default.
 */
using DraveRel.Candidate.Models;
using DraveRel.Core.AuthenticationClient.Interface;
using DraveRel.ServiceModels;

namespace DraveRel.Converter
{
    /// <summary>
    /// Turns a social sign-in answer into the profile the sign-up pages fill in.
    /// </summary>
    public static class SocialDataConverter
    {
        public static CandidateProfileDetails SocialUserToCandidateProfile(SocialUserData socialUser)
        {
            return new CandidateProfileDetails { FirstName = socialUser.FirstName, LastName = socialUser.LastName, Email = socialUser.Email, IsSocialAccount = true };
        }

        /// <summary>
        /// Apple's answer carries the first name as Name rather than FirstName.
        /// </summary>
        public static CandidateProfileDetails AppleUserToCandidateProfile(PreFlightResponse appleResponse)
        {
            return new CandidateProfileDetails { FirstName = appleResponse.Name, LastName = appleResponse.LastName, Email = appleResponse.Email, IsSocialAccount = true };
        }
    }
}
