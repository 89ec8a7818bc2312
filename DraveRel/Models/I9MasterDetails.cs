/*
 * Holds the lookup data behind an I9 form's choices: citizenship options that nest document
 * groups, which in turn nest document types, plus flat id-and-name lists for countries of issuance
 * and signature entries. Every level derives from CommonValues, so each entry carries an id and a
 * name, and a list of that base type can serve any plain choice.
 */
using System.Collections.Generic;

namespace DraveRel.Models
{
    public class I9MasterDetails
    {
        public List<I9VerificationCitizenshipDetails> citizenshipDetails { get; set; }
        public List<CommonValues> countryOfIssuanceDetails { get; set; }
        public List<CommonValues> signatureInfo { get; set; }
        /// <summary>
        /// Creates all three lists empty, so a fresh instance can be enumerated or filled without
        /// null checks; the nested lists in the other types have no initializer and start null.
        /// </summary>
        public I9MasterDetails()
        {
            citizenshipDetails = new List<I9VerificationCitizenshipDetails>();
            countryOfIssuanceDetails = new List<CommonValues>();
            signatureInfo = new List<CommonValues>();
        }
    }


    public class I9VerificationCitizenshipDetails : CommonValues
    {
        public string info { get; set; }
        public string moreInfoUrl { get; set; }
        public List<DocumentList> documentsList { get; set; }
    }

    public class DocumentList : CommonValues
    {
        public bool hasFileUpload { get; set; }
        public List<DocumentTypes> documents { get; set; }
    }

    public class DocumentTypes : CommonValues
    {
        public string info { get; set; }
        public bool tpsExtensionNeeded { get; set; }
        public bool expirationDateNeeded { get; set; }
        public bool docNumberNeeded { get; set; }
        public List<CommonValues> issuingAuthority { get; set; }
        public List<CommonValues> subDocuments { get; set; }
        public int requiredFileCount { get; set; }
        public string requirementHeader { get; set; }
        public string requirementSubheader { get; set; }
    }
    public class CommonValues
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
