/*
 * Response model for a candidate's job offers: a list of JobOffer entries plus separate guaranteed
 * and wait-listed counts. Each offer carries its role, pay, venue and instructions, its shifts as
 * GroupedShiftModel entries, and compliance Tags whose Steps track status, planned date and
 * expiry. Nested classes keep these shapes scoped to this response.
 */
using System;
using System.Collections.Generic;
using Core.SharedModel;
using Core.Base;
namespace DraveRel.ServiceModels
{
    public class CandidateJobOffersResponse : BaseResponse
    {
        public List<JobOffer> JobOffers { get; set; }
        /// <summary>
        /// These counts arrive alongside the list, and nothing here ties them to JobOffers.Count or
        /// to OfferType values.
        /// </summary>
        public int guaranteedOfferCount { get; set; }
        public int waitListedOfferCount { get; set; }
        public class JobOffer
        {
            public int OrderId { get; set; }
            public int OfferId { get; set; }
            public string CompanyName { get; set; }
            public int RoleId { get; set; }
            public string RoleName { get; set; }
            public int OfferType { get; set; }
            public string EventName { get; set; }
            public double HourlyRate { get; set; }
            public string JobDescription { get; set; }
            public string GeneralInstruction { get; set; }
            public string DressCode { get; set; }
            public string VenueAddress { get; set; }
            /// <summary>
            /// Coordinates arrive as strings, so they have to be parsed before any distance or map
            /// use.
            /// </summary>
            public string Latitude { get; set; }
            public string Longitude { get; set; }
            public List<GroupedShiftModel> Shifts { get; set; }
            public bool IsComplainceMet { get; set; }
            public List<Tags> Tags { get; set; }
            public string JobOfferDeeplink { get; set; }
            public int ClientAssessmentStatus { get; set; }
            public bool PartialShiftEnabled { get; set; }
            /// <summary>
            /// Non-nullable: an offer whose viewedDate is absent keeps default(DateTimeOffset).
            /// </summary>
            public DateTimeOffset ViewedDate { get; set; }
            public decimal DistanceToVenue { get; set; }
            public int GroupId { get; set; }
            public bool IsReserved { get; set; }
            public bool IsPayRaise { get; set; }
            public bool IsHotJob { get; set; }
            public bool IsCloseHome { get; set; }
            public bool IsStartToday { get; set; }
        }
        /// <summary>
        /// Step dates use DateTime rather than DateTimeOffset as ViewedDate does, so no offset is
        /// kept with the value.
        /// </summary>
        public class Step
        {
            public string StepId { get; set; }
            public int Status { get; set; }
            public DateTime ExpiryDate { get; set; }
            public bool IsExpired { get; set; }
            public DateTime PlannedDate { get; set; }
        }
        public class Tags
        {
            public string DefinitionId { get; set; }
            public int Status { get; set; }
            public int Type { get; set; }
            public string TagName { get; set; }
            public List<Step> Steps { get; set; }
            /// <summary>
            /// Typed as object, so Newtonsoft fills it with a JToken or a primitive whose shape is
            /// known only at runtime.
            /// </summary>
            public object Details { get; set; }
        }
    }
}
