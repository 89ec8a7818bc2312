/*
 * Adds a boolean property named candidateId to the BaseResponse fields.
 */
using Core.Base;

namespace DraveRel.ServiceModels
{
    public class UpdateDirectDepositDataResponse : BaseResponse
    {
        public bool candidateId { get; set; }
    }
}
