/*
 * Campaign events response: CampaignEventsResponses wraps a list of CampaignEventsResponse
 * entries, each with start and end dates, plain and localized names and descriptions, registration
 * and discard flags, and a list of attribute ID and value string pairs.
 */
using System;
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class CampaignEventsResponses : BaseResponse
    {
        public List<CampaignEventsResponse> CampaignEventsDetails { get; set; }
    }
  
    public class CampaignEventsResponse
    {
        public List<AttributeListResponse> AttributeListsResponses { get; set; }
        public DateTime EndDate { get; set; }
        public string EventDescription { get; set; }
        public string EventId { get; set; }
        public string EventName { get; set; }
        public bool HasDiscarded { get; set; }
        public bool HasRegistered { get; set; }
        public string LocaleEventDescription { get; set; }
        public string LocaleEventName { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// UserId, UserType and LanguageId are strings here, unlike the integer IDs used in other
        /// models.
        /// </summary>
        public string UserId { get; set; }
        public string UserType { get; set; }
        public string LanguageId { get; set; }
    }
    public class AttributeListResponse
    {
        public string AttributeId { get; set; }
        public string AttributeValue { get; set; }
    }

}
