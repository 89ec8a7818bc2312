/*
 * Data carrier for a candidate's personal details: names, birth date, email, SSN, and a phone
 * number with country id and extension. It also carries an OTP transaction reference, event type
 * and Channel in the same object.
 */
using System;
using DraveRel.Candidate.Models;

namespace DraveRel
{
   public class CandidatePersonalDetails
    {
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string PhoneNumber { get; set; }
        public DateTime DateOfBirth { get; set; }
        public string OtpTransactionReferenceId { get; set; }
        public int EventType { get; set; }
        public Channel Channel { get; set; }
        public short CountryId { get; set; }
        public int PhoneExtension { get; set; }
        public string EmailAddress { get; set; }
        public string SSN { get; set; }
    }
}
