/*
 * Changing a password through a link sends the email, new password, OTP transaction reference,
 * channel, event type and user consents, and gets back an access token and a candidate ID.
 */
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class ChangePwdWithLinkRequest
    {
        public string EmailId { get; set; }
        public string NewPassword { get; set; }

        public string OtpTransactionReferenceId { get; set; }

        public Models.Channel Channel { get; set; }
        public int EventType { get; set; }

        public List<Models.UserConsents> UserConsents { get; set; }
    }

    public class ChangePwdWithLinkResponse : BaseResponse
    {
        public string AccessToken { get; set; }

        public int CandidateId { get; set; }
    }
}
