/*
 * Response wrapping a HomeAddress whose isOutsideRegion flag tells whether the address lies
 * outside the market region.
 */
using Core.Base;

namespace DraveRel.ServiceModels
{
    public class HomeAddressOutsideMarketRegionResponse : BaseResponse
    {
        public HomeAddress HomeAddress { get; set; }
    }

    public class HomeAddress
    {
        public bool isOutsideRegion { get; set; }
    }
}
