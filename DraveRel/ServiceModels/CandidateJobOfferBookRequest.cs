/*
 * Request body carrying a list of preferred shift time ranges, each a fromTime and toTime pair of
 * DateTime values.
 */
using System;
using System.Collections.Generic;
namespace DraveRel.ServiceModels
{
    public class CandidateJobOfferBookRequest
    {
        public List<ShiftPreferences> shiftPreference { get; set; }

        public class ShiftPreferences
        {
            public DateTime fromTime { get; set; }
            public DateTime toTime { get; set; }
        }
    }

}
