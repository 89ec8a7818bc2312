/*
 * Collects one candidate's I9 form entries in a single object: personal and contact data,
 * citizenship attestation, an optional preparer, chosen documents, agent contact, signature
 * strings and uploaded files. Name and address fields come through inheritance: NameData gives
 * first and last name, PersonalData adds city, state and zip, the candidate and preparer types
 * build on PersonalData, and the agent type builds on NameData. The form's constructor creates the
 * nested detail objects so a new form can be bound field by field.
 */
using Core.SharedModel;
using System;
using System.Collections.Generic;
using DraveRel.Enums;
using DraveRel.ServiceModels;
using DraveRel.Candidate.UI.Profile.ViewModels;
namespace DraveRel.Models
{
    public class I9VerificationFormDetails
    {
        public int candidateId { get; set; }
        public I9FormCandidateDetails candidateDetails { get; set; }
        public CitizenshipAttestationDetails citizenshipAttestationDetails { get; set; }
        public PreparerDetails preparerDetails { get; set; }
        public List<DocumentDetails> documentDetails { get; set; }

        public AgentDetails agentDetails { get; set; }
        public bool isPreparerNeeded { get; set; }

        public string EmployeeAttestationESign { get; set; }
        public string PreparerESign { get; set; }

        public I9WorkFlows I9WorkFlows {get;set;}

        public List<CV> UploadedDocuments { get; set; }

        public bool IsEdit { get; set; } = false;

        /// <summary>
        /// UploadedDocuments is not created here, so it stays null until assigned.
        /// </summary>
        public I9VerificationFormDetails()
        {
            this.candidateDetails = new I9FormCandidateDetails();
            this.citizenshipAttestationDetails = new CitizenshipAttestationDetails();
            this.preparerDetails = new PreparerDetails();
            this.documentDetails = new List<DocumentDetails>();
            this.agentDetails = new AgentDetails();
            // Defaults the workflow to E2E; the property shares its type's name, and C# resolves
            // I9WorkFlows.E2E to the type's member.
            this.I9WorkFlows = I9WorkFlows.E2E;
        }
    }


    /// <summary>
    /// Serializable is also set on PersonalData, NameData and SignatureInfo, because runtime
    /// serialization needs base types and field types marked as well.
    /// </summary>
    [Serializable]
    public class I9FormCandidateDetails : PersonalData
    {
        public string middleName { get; set; }
        public string otherName { get; set; }
        public string apartment { get; set; }
        public string street { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset birth date reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime dateOfBirth { get; set; }
        public string ssn { get; set; }
        public bool appliedForSSN { get; set; }

        public string email { get; set; }
        public string telephonenumber { get; set; }
        public SignatureInfo signatureInfo { get; set; }

        public I9FormCandidateDetails()
        {
            signatureInfo = new SignatureInfo();
        }
    }

    public class CitizenshipAttestationDetails
    {
        public CitizenshipEnum citizenshipType { get; set; }
        public AlienDocTypeEnum alienDocType { get; set; }
        public string passport { get; set; }
        public string admissionNumber { get; set; }
        public string countryOfIssuance { get; set; }
        /// <summary>
        /// Held next to the country name as a separate value; nothing in this type ties the two
        /// together.
        /// </summary>
        public int countryOfIssuanceId { get; set; }
        /// <summary>
        /// Non-nullable like dateOfBirth, so a missing date reads as DateTime.MinValue.
        /// </summary>
        public DateTime authorizedToWorkUntil { get; set; }
        public string alienNumber { get; set; }
        public string lprAlienNumber { get; set; }
        public PermanentResidentDocTypeEnum lprResidentType { get; set; }

        public List<UserConsent> userConsentAttributes { get; set; }


    }

    /// <summary>
    /// Unlike the candidate type, nothing here creates signatureInfo or the consent list, so both
    /// start null.
    /// </summary>
    public class PreparerDetails : PersonalData
    {
        public string address { get; set; }
        public List<UserConsent> preparerConsentAttributes { get; set; }
        public SignatureInfo signatureInfo { get; set; }
    }

    [Serializable]
    public class PersonalData : NameData
    {
        public string city { get; set; }
        public string state { get; set; }
        public string zipCode { get; set; }
    }

    public class AgentDetails : NameData
    {

        public string email { get; set; }
        public string mobileNumber { get; set; }
    }

    [Serializable]
    public class NameData
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
    }
    public class DocumentDetails
    {
        public I9ListType documentListId { get; set; }
        public string documentId { get; set; }
        public string documentTitle { get; set; }
        public string documentNumber { get; set; }
        public string issuingAuthorityName { get; set; }
        public int issuingAuthorityId { get; set; }
        /// <summary>
        /// Kept as a string rather than a DateTime, so no date parsing happens in this type.
        /// </summary>
        public string expirationDate { get; set; }

    }

    [Serializable]
    public class SignatureInfo
    {
        public string question { get; set; }
        public string answer { get; set; }
    }

    public class InterviewQuestionnaire
    {
        public string slNo { get; set; }
        public string questionId { get; set; }
        public string question { get; set; }
        public Utilities.QuestionType questionType { get; set; }
        public List<string> prefferedAnswers { get; set; }
    }
}
