/*
 * Availability state from the payload: a mute flag and the time until which the candidate is
 * offline.
 */
using System;
using Newtonsoft.Json;

namespace DraveRel
{
    public class OfflineDetails
    {
        [JsonProperty(PropertyName = "isMuted")]
        public bool isMuted { get; set; }

        [JsonProperty(PropertyName = "offlineTill")]
        public DateTimeOffset offlineTill { get; set; }
    }
}
