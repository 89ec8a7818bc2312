/*
 * Request and response shapes for updating a candidate's bank and identity data. The request
 * carries account fields, civil status, nationality and permit type as integer codes, an optional
 * expiry date, and the OTP reference, event type and Channel sent with the change.
 */
using System;
using Core.Base;
using DraveRel.Candidate.Models;
using Newtonsoft.Json;
using Utilities;

namespace DraveRel
{
    public class UpdateBankDataResponse : BaseResponse
    {
        /// <summary>
        /// Despite its name, candidateId is a bool here and not a numeric id.
        /// </summary>
        [JsonProperty(PropertyName = "candidateId")]
        public bool candidateId { get; set; }
    }

    public class UpdateBankDetailsRequest
    {
        [JsonProperty(PropertyName = "iban")]
        public string iban { get; set; }

        [JsonProperty(PropertyName = "accountHolderName")]
        public string accountHolderName { get; set; }

        [JsonProperty(PropertyName = "ahvNumber")]
        public string ahvNumber { get; set; }

        /// <summary>
        /// Civil status, nationality and permit type are integer codes whose meanings are not
        /// defined in this type.
        /// </summary>
        [JsonProperty(PropertyName = "civilStatus")]
        public int civilStatus { get; set; }

        [JsonProperty(PropertyName = "nationality")]
        public int nationality { get; set; }

        [JsonProperty(PropertyName = "otpTransactionReferenceId")]
        public string otpTransactionReferenceId { get; set; }

        [JsonProperty(PropertyName = "permitType")]
        public int permitType { get; set; }
        [JsonProperty(PropertyName = "eventType")]
        public int eventType { get; set; }
        /// <summary>
        /// Nullable, so the request can leave the expiry unset instead of sending
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "expiryDate")]
        public DateTime? expiryDate { get; set; }
        [JsonProperty(PropertyName = "channel")]
        public Channel channel { get; set; }

        [JsonProperty(PropertyName = "sortCode")]
        public string sortCode { get; set; }
        [JsonProperty(PropertyName = "nin")]
        public string nin { get; set; }
        [JsonProperty(PropertyName = "roleReferenceNumber")]
        public string roleReferenceNumber { get; set; }
    }
}
