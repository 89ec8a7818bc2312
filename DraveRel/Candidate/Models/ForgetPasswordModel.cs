/*
 * Carries an email, date of birth as text, phone number and password, with the OTP transaction
 * reference, event type and Channel.
 */
namespace DraveRel.Candidate.Models
{
    public class ForgetPasswordModel
    {
        public string EmailId { get; set; }

        public string DateOfBirth { get; set; }

        public string PhoneNumber { get; set; }

        public string Password { get; set; }

        public string OtpTransactionReferenceId { get; set; }

        public int EventType { get; set; }
        public Channel Channel { get; set; }
    }
}
