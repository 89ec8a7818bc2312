/*
 * Plain data holder for one analytics event: page and action ids, the next action, a duration,
 * start time and attribute ids.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Core.SharedModel
{
    public class AnalyticsModel
    {
        public string pageId { get; set; }
        public string actionId { get; set; }
        public string nextActionId {get ;set; }
        public double duration { get; set; }
        public DateTimeOffset eventStartTime { get; set; }
        public List<int> attributeId { get; set; }
    }
}
