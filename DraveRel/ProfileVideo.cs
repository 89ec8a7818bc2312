/*
 * Wire shape for a profile video: its URL and an integer status.
 */
using Newtonsoft.Json;

namespace DraveRel
{
    public class ProfileVideo
    {
        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "status")]
        public int Status { get; set; }
    }
}
