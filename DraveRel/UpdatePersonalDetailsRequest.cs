/*
 * Holds the fields sent to update a candidate's personal details, together with the OTP reference,
 * event type, country and channel that go with the request. Newtonsoft.Json's JsonProperty fixes
 * PhoneExtension's JSON key as phoneExtension.
 */
using DraveRel.Candidate.Models;
using Newtonsoft.Json;
using System;

namespace DraveRel
{
    public class UpdatePersonalDetailsRequest
    {
        #region Properties

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string PhoneNumber { get; set; }
        
        [JsonProperty("phoneExtension")]
        public int PhoneExtension { get; set; }

        public DateTime DateOfBirth { get; set; }

        public string SSN { get; set; }

        public string OtpTransactionReferenceId { get; set; }

        public int EventType { get; set; }

        public short CountryId { get; set; }

        public Channel Channel { get; set; }

        #endregion Properties
        public string CandidateId { get; set; }
    }
}
