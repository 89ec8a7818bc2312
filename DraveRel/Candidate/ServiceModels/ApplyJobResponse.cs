using Newtonsoft.Json;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    // <summary>
    //  Apply Job response 
    // </summary>
    public class ApplyJobResponse : BaseResponse
    {
        /// <summary>
        /// status flag for candidate verification
        /// </summary>
        [JsonProperty("verificationRequired")]
        public bool VerificationRequired { get; set; }

        /// <summary>
        /// The JSON name is PascalCase, unlike the camelCase verificationRequired above; renaming
        /// it would stop it binding.
        /// </summary>
        [JsonProperty("IsFirstJobApplicable")]
        public bool IsFirstJobApplicable { get; set; }

    }
}
