/*
 * Models a candidate's full profile as one object graph: personal and contact data, address,
 * languages, documents, bank and payment details, availability, role categories, tax forms and
 * consents, plus flags for which profile elements are present. The smaller types below describe
 * its parts: document URLs with thumbnails, uploaded documents with attribute maps, photo and
 * video status, consent acceptance, an OTP channel and a job reference with lead details. Nearly
 * all members are plain settable values. IsProfileVerified and profileDocuments.DocumentName are
 * computed on each read from other members. Most list properties start as empty lists, so items
 * can be added without first allocating them.
 */
namespace DraveRel.Candidate.Models
{
    using System;
    using System.Collections.Generic;
    using AngleSharp.Common;
    using DraveRel.Utilities;

    /// <summary>
    /// Several members cover similar ground but hold separate values, such as Sex and gender,
    /// ProfilePhoto and profilePhoto-related flags, bankDetailsList and candidateBankDetails.
    /// Setting one never updates the other.
    /// </summary>
    public class CandidateProfileDetails
    {
        public string FirstName
        {
            get;
            set;
        }
        public string LastName
        {
            get;
            set;
        }
        public string MiddleName
        {
            get;
            set;
        }

        public byte Sex
        {
            get;
            set;
        }

        public string SSN
        {
            get;
            set;
        }

        public string DateOfBirth
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as an empty list rather than null. Each entry pairs two integers, and their
        /// meaning is given by the code that fills the list.
        /// </summary>
        public List<KeyValuePair<int, int>> Roles { get; set; } = new List<KeyValuePair<int, int>>();

        public short CountryId
        {
            get;
            set;
        }

        public string Email
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }
        public string City
        {
            get;
            set;
        }
        public string UnFormattedAddress
        {
            get;
            set;
        }

        public bool IsShiftEnabled
        {
            get;
            set;
        }
        public FormattedAddress FormattedAddress
        {
            get;
            set;
        }



        public bool IsSocialAccount
        {
            get;
            set;
        }


        public string NotificationItemsCount
        {
            get;
            set;
        }

        public string ProfileCompletePercentage
        {
            get;
            set;
        }

        public string ProfilePhoto
        {
            get;
            set;
        }

        public string ProfilePhotoThumbnail
        {
            get;
            set;
        }

        public decimal Rating
        {
            get;
            set;
        }

        

        /// <summary>
        /// Languages and AddedLanguages both start empty and are independent lists; an item added
        /// to one does not appear in the other.
        /// </summary>
        public List<LanguageProficiencyModel> Languages { get; set; } = new List<LanguageProficiencyModel>();

        public List<LanguageModel> AddedLanguages { get; set; } = new List<LanguageModel>();
        
        public bool IsWorkLocationPresent
        {
            get;
            set;
        }
        public bool IsVideoPresent
        {
            get;
            set;
        }

        public bool IsIdCardPresent
        {
            get;
            set;
        }
        public bool ISSSNAndDobApplicable
		{
            get;
            set;
		}
        public bool IsDiplomaPresent
        {
            get;
            set;
        }

        public bool IsCVPresent
        {
            get;
            set;
        }

        public bool IsProfilePhotoPresent
        {
            get;
            set;
        }

        public string ReviewCount
        {
            get;
            set;
        }

        public string phoneNumberWithExtension
        {
            get;
            set;
        }

        public string phoneNumberWithoutExtension
        {
            get;
            set;
        }

        public int phoneCode
		{
            get;
            set;
		}

        public string gender
        {
            get;
            set;
        }
        public string profileVideourl
        {
            get;
            set;
        }

       

        public string OtpTransactionReferenceId { get; set; }
        /// <summary>
        /// Unlike the other document lists, this one has no initializer, so it stays null until
        /// assigned and needs a null check before iteration.
        /// </summary>
        public List<DocumentUrl> profileIdProofsUrlList
        {
            get;
            set;
        }
        public List<profileDocuments> profileDocumentsUrlList
        {
            get;
            set;
        } = new List<profileDocuments>();
        public List<DocumentUrl> profilCvUrls
        {
            get;
            set;
        } = new List<DocumentUrl>();

        public List<string> Resumes{
            get;
            set;
        } = new List<string>();
        public Documents profileIDDocument
        {
            get;
            set;
        }

       

        /// <summary>
        /// Holds one BankDetails object, not a list. It is a separate value from
        /// candidateBankDetails below.
        /// </summary>
        public BankDetails bankDetailsList
        {
            get;
            set;
        }

        public Availability candidateAvailability
        {
            get;
            set;
        }

        

        public List<RoleCategory> roleCategory
        {
            get;
            set;
        } = new List<RoleCategory>();

        public string MasterContractUrl
        {
            get;
            set;
        }
        public List<TaxForm> taxForms
        {
            get;
            set;
        } = new List<TaxForm>();



        public List<UserConsents> UserConsents
        {
            get;
            set;
        } = new List<UserConsents>();

        public bool IsAvailabilityPreferencePresent
        {
            get;
            set;
        }

        public string TravelDistance
        {
            get;
            set;
        }               
        /// <summary>
        /// True only when VerificationStatus matches the text of
        /// UserVerificationStatus.Verified.ToString() exactly, using an ordinal, case-sensitive
        /// comparison. Because Equals is called on VerificationStatus, that property must be
        /// non-null before this one is read.
        /// </summary>
        public bool IsProfileVerified => VerificationStatus.Equals(UserVerificationStatus.Verified.ToString());

        public string FromPage
        {
            get;
            set;
        }

        public bool isPopped
        {
            get;
            set;
        }

        public bool IsCandidateApplied
        {
            get;
            set;
        }

        public string Lattitude
        {
            get;
            set;
        }

        public string Longgitude
        {
            get;
            set;
        }
        public string countryCode
        {
            get;
            set;
        }

        /// <summary>
        /// Read by IsProfileVerified. Any text other than the exact verified string makes that
        /// property false.
        /// </summary>
        public string VerificationStatus
        {
            get;
            set;
        }

        public CandidatePersonalDetails personalDetails { get; set; }
        public BankDetails candidateBankDetails { get; set; }
        public PaymentPreferenceDetails candidateDirectDepositDetails { get; set; }
        public JobReference ReferenceDetails { get; set; }
        public bool IsCandidateOffline { get; set; }
        /// <summary>
        /// Non-nullable, so when unset it holds default(DateTimeOffset) rather than null.
        /// </summary>
        public DateTimeOffset OfflineTill { get; set; }
        public string CandidateUserType { get; set; }
        public string ClientName { get; set; }
        public string ClientDescription { get; set; }
        public string AccountStatus { get; set; }
        public string leadSource { get; set; }
        public PaymentPreference paymentPreference { get; set; }

        public int referralCandidateId { get; set; }

        public bool IsOutsideRegion { get; set; }
    }

    /// <summary>
    /// Records whether the consent document with this id was accepted; see ConsentDocuments for the
    /// document fields.
    /// </summary>
    public class UserConsents
    {
        public int documentId { get; set; }
        public bool isAccepted { get; set; }
    }
    /// <summary>
    /// OTP delivery data used by BankDetails, ChangePasswordModel and ForgetPasswordModel: an
    /// integer channel type and the OTP value as an integer.
    /// </summary>
    public class Channel
    {
        public int ChannelType { get; set; }
        public int Otp { get; set; }
    }

    /// <summary>
    /// An uploaded document with an integer status and a free-form attribute map, from which
    /// DocumentName is derived.
    /// </summary>
    public class profileDocuments
    {
        public string Url
        {
            get;
            set;
        }

        public int Status
        {
            get;
            set;
        }

        public Dictionary<string, string> DocumentAttributes { set; get; }

        /// <summary>
        /// Tries the attribute key DiplomaCode first, then DiplomaName, then falls back to an empty
        /// string; a null map also gives an empty string. For example, {"DiplomaName":"Chef"}
        /// returns "Chef", and a map holding both keys returns the DiplomaCode value. The
        /// DiplomaName lookup runs on every read, even when DiplomaCode is present.
        /// </summary>
        public string DocumentName
        {
            get
            {
                if (DocumentAttributes != null)
                {
                    return DocumentAttributes.GetOrDefault("DiplomaCode", DocumentAttributes.GetOrDefault("DiplomaName", string.Empty));
                }
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// A document URL paired with a thumbnail URL; used for the ID proof and CV lists.
    /// </summary>
    public class DocumentUrl
    {
        public string Url
        {
            get;
            set;
        }
        public string ThumbnailUrl
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A photo URL with a thumbnail and an integer status. CandidateProfileDetails itself stores
    /// ProfilePhoto and ProfilePhotoThumbnail as plain strings, not as this type.
    /// </summary>
    public class ProfilePhoto
    {
        public string Url
        {
            get;
            set;
        }

        public string ProfilePhotoThumbnail
        {
            get;
            set;
        }

        public int Status
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A video URL with an integer status. The profile stores its video link separately as the
    /// profileVideourl string.
    /// </summary>
    public class profileVideo
    {
        public string Url
        {
            get;
            set;
        }
        public int Status
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A job reference id and group id, with lead details held as a ClientDetails.
    /// </summary>
    public class JobReference
    {
        public int JobReferenceId
        {
            get;
            set;
        }
        public int GroupId
        {
            get;
            set;
        }

        public ClientDetails LeadDetails
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Filled as JobReference.LeadDetails: a channel name and a description.
    /// </summary>
    public class ClientDetails
    {
        public string ChannelName
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
    }
}
