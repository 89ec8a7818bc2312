/*
 * Requests that chat messages be marked read, using message ids, the recipient user id and type, a
 * read time with offset, and a dialog id. The class is internal by default, and its JsonProperty
 * attributes set the camelCase JSON names, keeping the spelling recepient.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DraveRel.ServiceModels
{
    class MarkAsReadRequest
    {

        [JsonProperty("messageIds")]
        public ICollection<int> MessageIds { get; set; }

        [JsonProperty("recepientUserId")]
        public int RecepientUserId { get; set; }

        [JsonProperty("recepientType")]
        public int RecepientType { get; set; }

        [JsonProperty("readDate")]
        public DateTimeOffset ReadDate { get; set; }

        [JsonProperty("dialogId")]
        public int DialogId { get; set; }

    }
}
