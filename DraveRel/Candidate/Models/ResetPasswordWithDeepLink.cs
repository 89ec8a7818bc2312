/*
 * Carries an email, a new password and OTP transaction data with an event type and channel for a
 * deep-link password reset.
 */
namespace DraveRel.Candidate.Models
{
    public class ResetPasswordWithDeepLink
    {
        public string EmailId { get; set; }

        public string NewPassword { get; set; }

        public string OtpTransactionReferenceId { get; set; }

        public int EventType { get; set; }

        public Channel Channel { get; set; }
    }
}
