/*
 * Maps a LinkedIn email response in which each element has a handle string and, under the JSON key
 * handle~, a Handle object holding the email address.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DraveRel.ServiceModels
{
    public class LinkedInEmailResponse
    {
       
        public List<Element> elements { get; set; }
    }

    public class Handle
    {
        public string emailAddress { get; set; }
    }

    public class Element
    {
        public string handle { get; set; }
        [JsonProperty("handle~")]
        public Handle handleData { get; set; }
    }

}
