/*
 * Response to a forgot-password link request, returning the ISO country code.
 */
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class ForgetPasswordWithLinkResponse : BaseResponse
    {
        public string isocountryCode { get; set; }
    }
}
