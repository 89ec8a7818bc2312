/*
 * Response model, extending BaseResponse, that lists wage-compliance requests, each a request id
 * paired with a state code.
 */
using System.Collections.Generic;

namespace DraveRel.ServiceModels
{
    public class CAWageComplianceResponse : global::Core.Base.BaseResponse
    {
        public List<WageComplianceModel> requestDetails { get; set; }
    }

    public class WageComplianceModel
    {
        public int requestId { get; set; }
        public string stateCode { get; set; }
    }

}
