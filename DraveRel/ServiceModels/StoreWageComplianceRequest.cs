/*
 * Sends a candidate id, several staff request ids and one UserAttributes object holding consent
 * attributes.
 */
using System.Collections.Generic;
using DraveRel.Models;

namespace DraveRel.ServiceModels
{
    public class StoreWageComplianceRequest
    {
        public int candidateId { get; set; }
        public List<int> staffRequestIds { get; set; }
        public UserAttributes userConsentAttributes { get; set; }
    }
}
