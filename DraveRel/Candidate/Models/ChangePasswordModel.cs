/*
 * Carries a candidate id, old and new passwords, and the OTP transaction reference, event type and
 * Channel that go with them.
 */
namespace DraveRel.Candidate.Models
{
    public class ChangePasswordModel
    {
        public int CandidateId { get; set; }

        public string OldPassword { get; set; }

        public string NewPassword { get; set; }

        public string OtpTransactionReferenceId { get; set; }

        public int EventType { get; set; }
        
        public Channel Channel { get; set; }

    }
}
