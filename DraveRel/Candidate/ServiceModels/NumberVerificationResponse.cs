/*
 * Returns the OTP transaction reference id along with the BaseResponse fields.
 */
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class NumberVerificationResponse : BaseResponse
    {
        public string OtpTransactionReferenceId { get; set; }
    }
}
