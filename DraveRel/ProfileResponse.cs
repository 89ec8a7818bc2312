/*
 * Wire shapes for the candidate profile returned by the service. These are the profile itself, its
 * single Documents object with page entries, and a small Details holder. Everything is
 * deserialized by Newtonsoft through explicit JsonProperty names, so a C# property can be renamed
 * freely. Changing a PropertyName string, however, stops that value from binding. Keys missing
 * from the payload leave their property at its default: null, false or zero.
 */
using System;
using System.Collections.Generic;
using DraveRel.Candidate.Models;
using Newtonsoft.Json;
using Core.Base;
using Utilities;

namespace DraveRel
{
    /// <summary>
    /// Extends BaseResponse, so the common response fields come with it alongside the profile data.
    /// </summary>
    public class ProfileResponse : BaseResponse
    {

        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }

        [JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// The only SSN field in this type, and it carries the masked form.
        /// </summary>
        [JsonProperty(PropertyName = "maskedSSN")]
        public string maskedSSN { get; set; }

        [JsonProperty(PropertyName = "middleName")]
        public string MiddleName { get; set; }

        [JsonProperty(PropertyName = "emailId")]
        public string EmailId { get; set; }

        /// <summary>
        /// Counts and the completion percentage arrive as strings, so they must be parsed before
        /// any arithmetic.
        /// </summary>
        [JsonProperty(PropertyName = "notificationItemsCount")]
        public string NotificationItemsCount { get; set; }

        [JsonProperty(PropertyName = "profileCompletePercentage")]
        public string ProfileCompletePercentage { get; set; }

        [JsonProperty(PropertyName = "profilePhoto")]
        public ProfilePhoto ProfilePhoto { get; set; }

        /// <summary>
        /// Decimal, so fractional ratings are kept exactly.
        /// </summary>
        [JsonProperty(PropertyName = "rating")]
        public decimal Rating { get; set; }

        [JsonProperty(PropertyName = "isWorkLocationPresent")]
        public bool IsWorkLocationPresent { get; set; }

        [JsonProperty(PropertyName = "isVideoPresent")]
        public bool IsVideoPresent { get; set; }

        [JsonProperty(PropertyName = "isIdCardPresent")]
        public bool IsIdCardPresent { get; set; }

        [JsonProperty(PropertyName = "isShiftEnabled")]
        public bool IsShiftEnabled { get; set; }

        [JsonProperty(PropertyName = "isDiplomaPresent")]
        public bool IsDiplomaPresent { get; set; }

        [JsonProperty(PropertyName = "isSocialAccount")]
        public bool IsSocialAccount { get; set; }

        [JsonProperty(PropertyName = "isCVPresent")]
        public bool IsCVPresent { get; set; }

        [JsonProperty(PropertyName = "isCandidateApplied")]
        public bool IsCandidateApplied { get; set; }

        [JsonProperty(PropertyName = "isCandidateOffline")]
        public bool IsCandidateOffline { get; set; }

        /// <summary>
        /// A string like the other counts, not a number.
        /// </summary>
        [JsonProperty(PropertyName = "reviewCount")]
        public string ReviewCount { get; set; }

        /// <summary>
        /// A string, unlike the DateTime birth date in CandidatePersonalDetails. The wire key is
        /// spelled "dateofBirth", with a lowercase o.
        /// </summary>
        [JsonProperty(PropertyName = "dateofBirth")]
        public string dateofBirth { get; set; }

        [JsonProperty(PropertyName = "isSSNAndDobApplicable")]
        public bool isSSNAndDobApplicable { get; set; }

        /// <summary>
        /// A long, so a missing number reads as 0 and leading zeros cannot be represented.
        /// </summary>
        [JsonProperty(PropertyName = "phoneNumber")]
        public long phoneNumber { get; set; }

        [JsonProperty(PropertyName = "phoneExtension")]
        public int phoneExtension { get; set; }

        /// <summary>
        /// An int whose values are not defined in this type.
        /// </summary>
        [JsonProperty(PropertyName = "gender")]
        public int gender { get; set; }

        /// <summary>
        /// Plain strings, while profileDocuments below uses a typed entry list.
        /// </summary>
        [JsonProperty(PropertyName = "profileIdProofs")]
        public List<string> profileIdProofs { get; set; }

        [JsonProperty(PropertyName = "profileDocuments")]
        public List<profileDocuments> profileDocuments { get; set; }

        /// <summary>
        /// A single Documents object, not a list, despite the plural name.
        /// </summary>
        [JsonProperty(PropertyName = "documents")]
        public Documents documents { get; set; }

        [JsonProperty(PropertyName = "resumes")]
        public List<string> Resumes { get; set; }

        [JsonProperty(PropertyName = "profileVideo")]
        public ProfileVideo profileVideo { get; set; }

        [JsonProperty(PropertyName = "verificationStatus")]
        public string verificationStatus { get; set; }

        [JsonProperty(PropertyName = "languages")]
        public List<LanguageProficiencyModel> languages { get; set; }

        [JsonProperty(PropertyName = "formattedAddress")]
        public FormattedAddress FormattedAddress { get; set; }

        [JsonProperty(PropertyName = "taxForms")]
        public List<TaxForm> taxForms { get; set; }

        [JsonProperty(PropertyName = "candidateType")]
        public string CandidateType { get; set; }

        [JsonProperty(PropertyName = "travelDistance")]
        public string travelDistance { get; set; }

        [JsonProperty(PropertyName = "roleCategory")]
        public List<RoleCategory> roleCategory { get; set; }

        [JsonProperty(PropertyName = "isMasterContractPresent")]
        public bool IsMasterContractPresent { get; set; }

        [JsonProperty(PropertyName = "masterContractUrl")]
        public string MasterContractUrl { get; set; }

        [JsonProperty(PropertyName = "isAvailabilityPreferencePresent")]
        public bool IsAvailabilityPreferencePresent { get; set; }
        /// <summary>
        /// The "candidateCalendar" key maps to an OfflineDetails object holding the mute flag and
        /// offline-until time.
        /// </summary>
        [JsonProperty(PropertyName = "candidateCalendar")]
        public OfflineDetails candidateCalendar { get; set; }

        [JsonProperty(PropertyName = "clientName")]
        public string ClientName { get; set; }

        [JsonProperty(PropertyName = "clientDescription")]
        public string ClientDescription { get; set; }


        /// <summary>
        /// Despite the is- prefix, this is a PaymentPreference object, not a bool, and it is null
        /// when absent.
        /// </summary>
        [JsonProperty(PropertyName = "isPaymentPreference")]
        public PaymentPreference isPaymentPreference { get; set; }
        [JsonProperty(PropertyName = "isOutsideRegion")]
        public bool isOutsideRegion { get; set; }
        [JsonProperty(PropertyName = "accountStatus")]
        public string accountStatus { get; set; }
    }

    /// <summary>
    /// One document with its pages. documentAttributesList is a string dictionary despite its name.
    /// isExpired is read from the payload and is not computed from expiryDate here.
    /// </summary>
    public class Documents
    {
        [JsonProperty(PropertyName = "documentType")]
        public string documentType { get; set; }
        [JsonProperty(PropertyName = "subType")]
        public string subType { get; set; }
        [JsonProperty(PropertyName = "documentPages")]
        public List<DocumentPageClass> documentPages { get; set; }
        [JsonProperty(PropertyName = "documentAttributesList")]
        public Dictionary<string, string> documentAttributesList { get; set; }

        [JsonProperty(PropertyName = "isVerified")]
        public bool isVerified { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so a missing expiry reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "expiryDate")]
        public DateTime expiryDate { get; set; }

        [JsonProperty(PropertyName = "isExpired")]
        public bool isExpired { get; set; }
    }
    /// <summary>
    /// A single page of a document, with full and thumbnail URLs, a string id and a page-level
    /// attribute dictionary.
    /// </summary>
    public class DocumentPageClass
    {
        [JsonProperty(PropertyName = "url")]
        public string url { get; set; }
        [JsonProperty(PropertyName = "thumbnailurl")]
        public string thumbnailurl { get; set; }
        [JsonProperty(PropertyName = "documentID")]
        public string documentID { get; set; }
        /// <summary>
        /// A string-to-string map, so every attribute value arrives as text.
        /// </summary>
        [JsonProperty(PropertyName = "documentPageAttributesList")]
        public Dictionary<string,string> documentPageAttributesList { get; set; }
    }
    /// <summary>
    /// Holds a page value as a single string, not a list.
    /// </summary>
    public class Details
    {
        [JsonProperty(PropertyName = "pages")]
        public string pages { get; set; }
    }

}
