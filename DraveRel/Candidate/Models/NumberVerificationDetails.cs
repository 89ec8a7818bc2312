/*
 * Holds phone verification data: the number, OTP code, transaction reference, event type and a
 * short-code flag. Channels lists entries that each pair an integer channel type with a channel
 * id.
 */
namespace DraveRel.Candidate.Models
{
    using System.Collections.Generic;

    public class NumberVerificationDetails
    {
        public string PhoneNumber { get; set; }
        public string Otpcode { get; set; }
        public int EventType { get; set; }
        public bool AllowSmsShortCode { get; set; }
        public string OtpTransactionReferenceId { get; set; }
        public List <Channels> Channels { get; set; }
    }
 
    public class Channels
    {
        public int ChannelType { get; set; }
        public string ChannelId { get; set; }
    }
}
