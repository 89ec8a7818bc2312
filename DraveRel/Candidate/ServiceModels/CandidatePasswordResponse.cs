/*
 * Password responses: a password change returns the ISO country code, and validating a forgotten
 * password also returns the phone number.
 */
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class ChangePasswordResponse : BaseResponse
    {
        public string isocountryCode { get; set; }
    }

    public class ValidateForgotPasswordResponse : BaseResponse
    {
        public string phoneNumber { get; set; }
        public string isocountryCode { get; set; }
    }
}
