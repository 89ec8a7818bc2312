/*
 * Two flags for an applied offer: verification required and first-job applicability.
 */
namespace DraveRel.Candidate.Models
{
	public class AppliedOfferDetails
	{
		public bool verificationRequired { get; set; }
		public bool IsFirstJobApplicable { get; set; }
	}
}
