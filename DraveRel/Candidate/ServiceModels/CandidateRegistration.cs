/*
 * Sign-up payload for a new candidate, combining personal details, address, roles, language
 * proficiencies, country, travel distance, consents, referral data and an OTP transaction
 * reference.
 */
using System;
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class CandidateRegistration
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string EmailID { get; set; }

        public string Password { get; set; }

        public string PhoneNumber { get; set; }

        /// <summary>
        /// Kept as a string, so no date parsing or validation happens in this type.
        /// </summary>
        public string DateOfBirth { get; set; }

        public Byte gender { get; set; }

        public string City { get; set; }

        public string UnFormattedAddress { get; set; }

        public Models.FormattedAddress FormattedAddress { get; set; }

        /// <summary>
        /// Each entry is a key/value pair of two integers; since this is a list and not a
        /// dictionary, duplicate keys are allowed.
        /// </summary>
        public List<KeyValuePair<int,int>> Roles { get; set; }
        public List<Models.LanguageProficiencyModel> Languages { get; set; }

        public Int16 CountryId { get; set; }

        public bool IsSocialAccount { get; set; }

        public string TravelDistance { get; set; }

        public string OtpTransactionReferenceId { get; set; }

        public int EventType { get; set; }

        public Models.Channel Channel { get; set; }
        public string isoCurrencyCode { get; set; }

        public int phoneExtension { get; set; }

        public Models.JobReference ReferenceDetails { get; set; }

        public List<Models.UserConsents> UserConsents { get; set; }
        public string leadSource { get; set; }
        /// <summary>
        /// An int, so it is 0 when no referral is sent.
        /// </summary>
        public int referralCandidateId { get; set; }
    }
}
