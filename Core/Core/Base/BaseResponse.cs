/*
 * Response models that hold a list of status entries and a list of metadata entries, each with a
 * code, a message and key-value attributes.
 */
using System.Collections.Generic;

namespace Core.Base
{
    public class BaseResponse
    {
        /// <summary>
        /// Both lists start empty rather than null, so they can be enumerated unless a setter
        /// assigns null.
        /// </summary>
        public List<Response> Responses { get; set; } = new List<Response>();

        public List<Metadata> meta { get; set; } = new List<Metadata>();
    }

    public class Response
    {
        public string Severity { get; set; }

        public string StatusCode { get; set; }

        public string StatusMessage { get; set; }
    }

    public class Metadata
    {
        public int code { get; set; }

        public string message { get; set; }

        /// <summary>
        /// This list has no initializer, so it is null until it is set.
        /// </summary>
        public List<KeyValuePair<string, string>> attributes { get; set; }
    }
}
