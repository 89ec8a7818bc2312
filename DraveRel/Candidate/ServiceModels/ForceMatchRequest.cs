/*
 * Request to force a match between a candidate and a job order, with a group ID.
 */
namespace DraveRel.Candidate.ServiceModels
{
	public class ForceMatchRequest
	{
		public int CandidateId { get; set; }
		public int JobOrderId { get; set; }
		public int GroupId { get; set; }
	}
}
