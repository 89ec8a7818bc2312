/*
 * Response carrying a status flag plus whether wage compliance applies.
 */
using Core.Base;
namespace DraveRel.ServiceModels
{
    public class ConfirmJobContractResponse : BaseResponse
    {
        public bool hasWageCompliance { get; set; }
        public bool status { get; set; }
    }
}
