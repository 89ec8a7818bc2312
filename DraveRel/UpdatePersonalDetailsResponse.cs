/*
 * Response to a personal-details update; it adds a boolean CandidateId to the BaseResponse fields.
 */
using Core.Base;

namespace DraveRel
{
    public class UpdatePersonalDetailsResponse : BaseResponse
    {
        public bool CandidateId { get; set; }
    }
}
