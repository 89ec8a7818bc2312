/*
 * Maps candidate verification inputs to JSON keys. Several C# names differ from their keys, such
 * as EmailCopyToCandidate, which is sent as copyRequested, and StateOfIssuance, which is sent as
 * driverlicensestate.
 */
using DraveRel.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DraveRel.Models.Request
{
    public class CandidateVerificationRequest
    {
        /// <summary>
        /// Nullable, so a missing birth date serializes as null rather than as a default date.
        /// </summary>
        [JsonProperty("dateofBirth")]
        public DateTime? DateOfBirth { get; set; }

        [JsonProperty("driverslicensenumber")]
        public string DriversLicenseNumber { get; set; }

        [JsonProperty("copyRequested")]
        public bool EmailCopyToCandidate { get; set; }

        [JsonProperty("middleName")]
        public string MiddleName { get; set; }

        [JsonProperty("signature")]
        public string Signature { get; set; }

        [JsonProperty("ssn")]
        public string Ssn { get; set; }

        [JsonProperty("driverlicensestate")]
        public string StateOfIssuance { get; set; }

        [JsonProperty("tagdefinitionid")]
        public List<Guid> TagDefinitionId { get; set; }
    }
}
