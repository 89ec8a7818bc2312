/*
 * Response, extending BaseResponse, that lists a candidate's settings as key/value pairs tagged
 * with the candidate id. Keys, values and the id all arrive as strings, so a caller has to parse
 * any value that is not text.
 */
using System.Collections.Generic;
using Core.Base;
using Newtonsoft.Json;
using Utilities;

namespace DraveRel
{
    public class SettingAlertResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "candidateSettingDetails")]
        public List<SettingAlertModel> CandidateSettingDetails { get; set; }
    }
    public class SettingAlertModel
    {
        [JsonProperty(PropertyName = "preferenceKey")]
        public string preferenceKey { get; set; }

        [JsonProperty(PropertyName = "preferenceValue")]
        public string preferenceValue { get; set; }

        [JsonProperty(PropertyName = "candidateId")]
        public string candidateId { get; set; }
    }
}
