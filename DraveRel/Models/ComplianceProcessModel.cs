namespace DraveRel.Models
{
    /// <summary>
    /// The consent a candidate signs for a background check: the tags it covers, the identity data
    /// it needs and whether the candidate asked for a copy.
    /// </summary>
    public class ComplianceProcessModel
    {
        public string[] TagDefinitionId { get; set; }
        public string MiddleName { get; set; }
        public string Ssn { get; set; }
        /// <summary>
        /// yyyy-MM-dd, as the consent form sets it.
        /// </summary>
        public string DateOfBirth { get; set; }
        public string Signature { get; set; }
        public bool CopyRequested { get; set; }
    }
}
