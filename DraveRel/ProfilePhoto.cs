/*
 * Wire shape of a profile photo: full URL, a thumbnail URL read from "thumbnail", and an integer
 * status.
 */
using Newtonsoft.Json;

namespace DraveRel
{
    public class ProfilePhoto
    {
        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "thumbnail")]
        public string ProfilePhotoThumbnail { get; set; }

        [JsonProperty(PropertyName = "status")]
        public int Status { get; set; }
    }
}
