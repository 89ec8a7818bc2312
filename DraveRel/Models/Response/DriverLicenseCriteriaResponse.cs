/*
 * A response listing driver license validation criteria, read from the JSON key Criteria, on top
 * of the shared BaseResponse fields.
 */
using Core.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DraveRel.Models.Response
{
    public class DriverLicenseCriteriaResponse : BaseResponse
    {
        [JsonProperty("Criteria")]
        public List<ValidDriverLicenseCriteria> Criteria { get; set; }
    }
}
