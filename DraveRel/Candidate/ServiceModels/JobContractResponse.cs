/*
 * Response giving a job contract's URL together with its job order, candidate and role IDs.
 */
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class JobContractResponse : BaseResponse
    {
        public int jobOrderId { get; set; }

        public int candidateId { get; set; }

        public int roleId { get; set; }

        public string contractUrl { get; set; }
    }
}
