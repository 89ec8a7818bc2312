/*
 * PaymentPreferenceDetails carries bank name, direct-deposit account type, routing and account
 * numbers, e-signature and OTP data with a channel. PaperCheckDetails carries only the preference
 * and the signature.
 */
namespace DraveRel.Candidate.Models
{
    public class PaymentPreferenceDetails
    {
        public string BankName { get; set; }

        public DirectDepositAccountTypes AccountType { get; set; }

        /// <summary>
        /// Routing and account numbers are strings, so leading zeros are kept.
        /// </summary>
        public string RoutingNumber { get; set; }

        public string AccountNumber { get; set; }

        public string ESignature { get; set; }

        public string OtpTransactionReferenceId { get; set; }

        public int EventType { get; set; }
        public Channel Channel { get; set; }

        public PaymentPreference paymentPreference { get; set; }
    }

    public class PaperCheckDetails
    {
        public PaymentPreference paymentPreference { get; set; }
        public string ESignature { get; set; }
    }
}
