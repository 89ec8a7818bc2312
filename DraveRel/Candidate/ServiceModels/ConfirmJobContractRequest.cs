/*
 * Request confirming a job contract by job order ID and request ID.
 */
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class ConfirmJobContractRequest
    {
        public int jobOrderId { get; set; }

        public int requestId { get; set; }

    }
}
