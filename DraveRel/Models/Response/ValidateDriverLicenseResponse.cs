/*
 * The result of validating one driver license: the isValid flag and the criteria text from JSON,
 * on top of the BaseResponse fields.
 */
using Core.Base;
using Newtonsoft.Json;

namespace DraveRel.Models.Response
{
    public class ValidateDriverLicenseResponse : BaseResponse
    {
        [JsonProperty("isValid")]
        public bool IsValid { get; set; }

        [JsonProperty("validationCriteria")]
        public string ValidationCriteria { get; set; }
    }
}
