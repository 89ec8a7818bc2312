/*
 * Returns a phone number as a long and a candidate id after a deep link is checked.
 */
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class ValidateDeepLinkResponse : BaseResponse
    {
        public long phoneNumber { get; set; }
        public int candidateId { get; set; }
    }
}
