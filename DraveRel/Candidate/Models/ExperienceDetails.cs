/*
 * Two experience shapes: ExperienceDetails holds a candidate id, short role id, designation,
 * experience value and verification flag; ExpRoles adds an ISO currency code.
 */
namespace DraveRel.Candidate.Models
{
    public class ExperienceDetails
    {
        public int CandidateId { get ; set ; }
        public string Designation { get; set; }
        public int Experience { get; set; }
        public short RoleId { get; set; }
        public bool VerificationStatus { get; set; }
    }

	public class ExpRoles
	{
		public int roleId { get; set; }
		public string designation { get; set; }
		public int experienceLevel { get; set; }
		public string isoCurrencyCode { get; set; }
	}
}
