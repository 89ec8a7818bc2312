/*
 * Request body that submits a middle name, SSN, signature and date of birth, all as strings,
 * against one or more tag definition ids.
 */
namespace DraveRel.ServiceModels
{
    public class ComplianceProcessRequest
    {
        public string[] TagDefinitionId { get; set; }
        public string MiddleName { get; set; }
        public string Ssn { get; set; }
        public string Signature { get; set; }
        public string DateofBirth { get; set; }
        public bool CopyRequested { get; set; }
    }
}
