/*
 * Carries an email id, a new password, an OTP transaction reference, an integer event type and a
 * Channel for a password reset.
 */
using DraveRel.Candidate.Models;

namespace DraveRel.ServiceModels
{
    public class ResetPasswordWithDeepLinkRequest
    {
        public string EmailId { get; set; }
        public string NewPassword { get; set; }
        public string OtpTransactionReferenceId { get; set; }
        public int EventType { get; set; }
        public Channel Channel { get; set; }
    }
}
