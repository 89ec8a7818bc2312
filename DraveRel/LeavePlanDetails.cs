/*
 * Holds leave periods and client holidays. Each leave period is a from/to DateTimeOffset range
 * with a status string. Each client holiday is a single date with a description.
 */
using System;
using System.Collections.Generic;

namespace DraveRel
{
    public class LeavePlanDetails
    {
        public List<LeaveDateDetails> leavePlanDetails { get; set; }
        public List<ClientHolidayDetails> clientHolidays { get; set; }

    }
    public class LeaveDateDetails
    {
        public DateTimeOffset fromDateTime { get; set; }
        public DateTimeOffset toDateTime { get; set; }
        public string status { get; set; }
    }
    public class ClientHolidayDetails
    {
        public DateTimeOffset date { get; set; }
        public string description { get; set; }
    }
}
