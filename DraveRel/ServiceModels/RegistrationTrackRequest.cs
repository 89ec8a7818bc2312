/*
 * Records one registration step by unique id and page id, with key/value user attributes. The
 * constructor starts the attribute list empty, so callers can add to it directly.
 */
using System.Collections.Generic;

namespace DraveRel.ServiceModels
{
    public class RegistrationTrackRequest
    {
        public RegistrationTrackRequest()
        {
            userAttributes = new List<UserAttribute>();
        }
        public string uniqueId { get; set; }
        public string pageId { get; set; }

        public List<UserAttribute> userAttributes { get; set; }
    }

    public class UserAttribute
    {
        public string attributeKey { get; set; }
        public string attributeValue { get; set; }
    }
}
