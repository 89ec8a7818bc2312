/*
 * Sends new direct deposit details: institution id, account number and type, bank name, a list of
 * consent key/value pairs, an OTP transaction reference with its event type and channel, and a
 * payment preference. PaperCheckRequest reuses the same PaymentPreference and UserConsent list but
 * has no bank fields.
 */
using System.Collections.Generic;
using DraveRel.Candidate.Models;

namespace DraveRel.ServiceModels
{
    public class UpdateDirectDepositDetailsRequest
    {
        public string InstitutionId { get; set; }
        public string AccountNumber { get; set; }
        public string AccountType { get; set; }
        public string BankName { get; set; }
        public List<UserConsent> userConsent { get; set; }
        public string OtpTransactionReferenceId { get; set; }
        public int EventType { get; set; }
        public Channel Channel { get; set; }
        public PaymentPreference paymentPreference { get; set; }

    }

    public class UserConsent
    {
        public string key { get; set; }
        public string value { get; set; }
    }

    public class PaperCheckRequest
    {
        public PaymentPreference paymentPreference { get; set; }
        public List<UserConsent> userConsent { get; set; }
    }
}
