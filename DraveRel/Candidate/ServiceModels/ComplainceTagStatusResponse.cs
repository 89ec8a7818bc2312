/*
 * Compliance tag status with an i9VerificationUrl; ComplainceUpdatedDetails has the same two
 * fields without deriving from BaseResponse.
 */
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class ComplainceTagStatusResponse : BaseResponse
    {
        public string i9VerificationUrl { get; set; }   
        public bool tagStatus { get; set; } 
    }

    public class ComplainceUpdatedDetails
    {
        public string i9VerificationUrl { get; set; }
        public bool tagStatus { get; set; }
    }
}
