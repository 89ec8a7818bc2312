/*
 * Returns an id, access token, currency code, profile completion percentage and contract details
 * after registration, plus its own errorCode int and an outside-region flag.
 */
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class RegistrationResponse : BaseResponse
    {
        public int Id { get; set; }
        public string AccessToken { get; set; }

        public string isoCurrencyCode { get; set; }
        public int profileCompletionPercentage { get; set; }
        public bool isContractPresent { get; set; }
        public string contractUrl { get; set; }
        public int errorCode { get; set; }
        public bool isOutsideRegion { get; set; }

    }
}
