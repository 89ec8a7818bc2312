/*
 * Candidate id, old and new passwords, an event type and a Channel; here Channel is of type
 * Channels, unlike the Channel type used by ChangePasswordModel.
 */
namespace DraveRel.Candidate.Models
{
	public class ChangePasswordGenerateOTPModel
	{
        public int CandidateId { get; set; }

        public string OldPassword { get; set; }

        public string NewPassword { get; set; }

        public int EventType { get; set; }
        public Channels Channel { get; set; }
    }
}
