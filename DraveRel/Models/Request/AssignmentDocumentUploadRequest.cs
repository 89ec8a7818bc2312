/*
 * Shapes the JSON body for an assignment document upload. The JsonProperty attributes fix the wire
 * keys, so the C# names can change without altering the payload, but the attribute strings must
 * match what the receiver expects.
 */
using DraveRel.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DraveRel.Models.Request
{
    public class AssignmentDocumentUploadRequest
    {
        [JsonProperty("documentAttributesList")]
        public Dictionary<string, string> DocumentTypeAttributesList { get; set; }

        [JsonProperty("documentType")]
        public string DocumentType { get; set; }

        [JsonProperty("documentURL")]
        public List<string> DocumentUrl { get; set; }

        [JsonProperty("mediaType")]
        public string MediaType { get; set; }

        [JsonProperty("isSasRequired")]
        public bool IsSasRequired { get; set; }

        [JsonProperty("subType")]
        public string subType { get; set; }

        [JsonProperty("documentPages")]
        public List<DocumentPages> DocumentPages { get; set; }

        /// <summary>
        /// Non-nullable, so an unset expiry serializes as DateTime.MinValue, not null.
        /// </summary>
        [JsonProperty("expiryDate")]
        public DateTime ExpiryDate { get; set; }
    }

    public class DocumentPages
    {
        /// <summary>
        /// Newtonsoft.Json writes a byte array as a base64 string.
        /// </summary>
        [JsonProperty("content")]
        public byte[] Content { get; set; }

        [JsonProperty("documentId")]
        public int DocumentId { get; set; }

        [JsonProperty("documentPageAttributesList")]
        public Dictionary<string, string> DocumentAttributesList { get; set; }
    }

}
