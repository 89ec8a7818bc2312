using DraveRel.Candidate.Models;
using DraveRel.Core.AuthenticationClient.Interface;
using DraveRel.ServiceModels;

namespace DraveRel.Converter
{
    /// <summary>
    /// Turns what a social sign-in gives back into the profile that the sign-in pages check and
    /// register.
    /// </summary>
    public static class SocialDataConverter
    {
        public static CandidateProfileDetails SocialUserToCandidateProfile(SocialUserData socialUser)
        {
            return new CandidateProfileDetails
            {
                FirstName = socialUser.FirstName,
                LastName = socialUser.LastName,
                Email = socialUser.Email,
                IsSocialAccount = true
            };
        }

        public static CandidateProfileDetails AppleUserToCandidateProfile(PreFlightResponse appleUser)
        {
            return new CandidateProfileDetails
            {
                FirstName = appleUser.Name,
                LastName = appleUser.LastName,
                Email = appleUser.Email,
                IsSocialAccount = true
            };
        }
    }
}
