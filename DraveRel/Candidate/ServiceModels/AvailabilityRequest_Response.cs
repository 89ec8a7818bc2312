/*
 * Request and response shapes for a candidate's weekly shift availability, where each entry pairs
 * a day number with a list of shift numbers. The JsonProperty attributes set the wire names, so
 * candidateID travels as "candidateId", listOfShifts as "candidateShiftDetails" and shifts as
 * "weekDayShifts". SaveAvailabilityRequest sends the same shift list without a candidate ID.
 */
using System.Collections.Generic;
using Core.Base;
using Newtonsoft.Json;

namespace DraveRel.Candidate.ServiceModels
{
	public class AvailabilityRequest
	{
		[JsonProperty(PropertyName = "candidateId")]
		public int candidateID { get; set; }
		[JsonProperty(PropertyName = "candidateShiftDetails")]
		public List<CandidateShiftDetailRequest> listOfShifts { get; set; }

	}

	public class CandidateShiftDetailRequest
    {
		[JsonProperty(PropertyName = "day")]
        public int day { get; set; }

		[JsonProperty(PropertyName = "weekDayShifts")]
        public List<int> shifts { get; set; }

    }

    public class AvailabilityResponse : BaseResponse
    {
        /// <summary>
        /// This wire name starts with a capital C, unlike the other names in these types.
        /// </summary>
        [JsonProperty("CandidateAvailabilityDetails")]
        public  CandidateAvailabilityDetails availabilityDetails { get; set; }
	}

    public class CandidateAvailabilityDetails {
        [JsonProperty("candidateId")]
        public int candidateID { get; set; }
        [JsonProperty("candidateShiftDetails")]
        public List<AvailabilityDetails> listOfShifts { get; set; }
    }

    public class AvailabilityDetails
    {
        [JsonProperty("day")]
        public int day { get; set; }

        [JsonProperty("weekDayShifts")]
        public List<int> shifts { get; set; }

    }

    public class SaveAvailabilityRequest {
        [JsonProperty(PropertyName = "candidateShiftDetails")]
        public List<CandidateShiftDetailRequest> listOfShifts { get; set; }
    }
}
