using System;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    /// <summary>
    /// Check Email Exist Response
    /// </summary>
    public class CheckEmailExistResponse : BaseResponse
    {
        /// <summary>
        /// Flag to specify if the user ID exists or not
        /// </summary>
        public bool IsUserPresent { get; set; }

        /// <summary>
        /// User country iso code. 
        /// </summary>
        public String ISOCountryCode { get; set; }
        /// <summary>
        /// Unlike IsUserPresent above, this is sent as a string, not a typed value.
        /// </summary>
        public String userType { get; set; }
    }
}
