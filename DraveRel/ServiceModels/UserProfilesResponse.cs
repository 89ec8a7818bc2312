using System;
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.ServiceModels
{
    public class UserProfilesResponse : BaseResponse
    {
        public List<UserProfile> UserProfiles { get; set; }
    }
    /// <summary>
    /// Wage and coordinates stay strings as received. Nothing here parses them.
    /// </summary>
    public class UserProfile
    {
        /**
        * Unique Name of the Staff
        */
        public string UserName { get; set; }

        /**
         * URL of the Staff Photo
         */
        public string PhotoURL { get; set; }

        public string Role { get; set; }

        /**
        * Hourly wage of the Staff
        */
        public string Wage { get; set; }

        public string Latitude { get; set; }

        public string Longitude { get; set; }

        /// <summary>
        /// System.Boolean is the same type as bool.
        /// </summary>
        public Boolean IsRegisteredNow { get; set; }
    }
}
