/*
 * Model pairing a status string with a list of Response entries; it does not extend BaseResponse.
 */
using Core.Base;
using System.Collections.Generic;
namespace DraveRel.ServiceModels
{
    public class I9CandidateMappedStatusBO
    {
        public string Status { get; set; }

        public List<Response> Responses { get; set; }
    }
}
