/*
 * Carries email, phone number as a long, candidate id, new password, OTP reference, event type,
 * channel and user consents for deep-link validation.
 */
namespace DraveRel.Candidate.Models
{
    using System.Collections.Generic;

    public class ValidateDeepLinkModel
    {
        public string EmailId { get; set; }

        public long PhoneNumber { get; set; }

        public int CandidateId { get; set; }

        public string NewPassword { get; set; }

        public string OtpTransactionReferenceId { get; set; }

        public int EventType { get; set; }

        public Channel Channel { get; set; }

        public List<UserConsents> UserConsents { get; set; }
    }
}
