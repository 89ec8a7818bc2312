/*
 * Describes a job offer and the requests a candidate sends about it. JobOffer gathers the
 * candidate, client, role, pay, venue, shift lists, compliance tags and timing fields in one flat
 * object, with the venue also available in structured form through JobOfferVenueAddress. Applying
 * or refusing uses JobOfferApplyandRefuseDetailRequest, which identifies the offer by candidate,
 * group and staff request ids and can carry shift choices. JobOfferRefuseDetailRequest carries the
 * same ids with a reason code instead. None of the classes contain logic.
 */
using Core.SharedModel;
using System;
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
    public class JobOffer
    {
         public bool PartialShiftEnabled { get; set; }
        /// <summary>
        /// Candidate resolves to the Candidate class in this namespace; CandidateName is a separate
        /// property on the offer, so the two names can differ.
        /// </summary>
        public Candidate Candidate { get; set; }
        public string CandidateName { get; set; }
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public string plannerName { get; set; }
        public DateTimeOffset EndDate { get; set; }
        public string EventName { get; set; }
        public int ExperienceLevel { get; set; }
        public string FulfillmentStatus { get; set; }
        public byte Gender { get; set; }
        public string JobDescription { get; set; }
        public int GroupId { get; set; }
        public int HiredStaffRequestId { get; set; }
        /// <summary>
        /// HourlyRate, TotalHours, TotalSalary and DistanceFromCityCenter are nullable, so a
        /// missing figure stays null instead of reading as zero.
        /// </summary>
        public float? HourlyRate { get; set; }
        public int requestId { get; set; }
        public int JobOrderId { get; set; }
        /// <summary>
        /// Coordinates are strings here and in CityCenterLatitude and CityCenterLongitude, so any
        /// distance calculation must parse them first.
        /// </summary>
        public string Latitude { get; set; }
        public float? DistanceFromCityCenter { get; set; }
        public string Longitude { get; set; }
        public int RoleId { get; set; }
        public string RoleImageURL { get; set; }
        public string RoleName { get; set; }
        public List<GroupedShiftModel> Shifts { get; set; }

        /// <summary>
        /// selectedShifts is a second list of the same shift type as Shifts; the class keeps no
        /// link between the two lists.
        /// </summary>
        public List<GroupedShiftModel> selectedShifts { get; set; }
        /// <summary>
        /// Keyed by int, so each key appears at most once: assigning through the indexer replaces
        /// the earlier value, while Add throws on a duplicate key.
        /// </summary>
        public Dictionary<int, string> StaffRequestIds { get; set; }
        public DateTimeOffset StartDate { get; set; }
        public string Status { get; set; }
        public float? TotalHours { get; set; }
        public float? TotalSalary { get; set; }
        public string VenueAddress { get; set; }
        public string UniformInstruction { get; set; }
        public string photoUrl { get; set; }
        public int UserId { get; set; }
        public string CityCenterLatitude { get; set; }
        public string CityCenterLongitude { get; set; }

        public string additionalInfo { get; set; }

        public string CompanyDescription { get; set; }

        public bool isRematched { get; set; }

        public int ApprovedTimeSheets { get; set; }
        public int CompletedShifts { get; set; }

        public bool isComplainceMet { get; set; }

        public bool IsDocumentMandatoryForJobApply { get; set; }
        public bool isAvailabilityAligned { get; set; }
        public List<JobOfferResponse.ComplianceTag> tags { get; set; }

        public double reliabilityScore { get; set; }

        public DateTimeOffset matchedDate { get; set; }
        public bool isAutoHireThresholdMet { get; set; }

        /// <summary>
        /// A TimeSpan length, for example 01:30:00 for ninety minutes; it is stored separately from
        /// the matchedDate instant.
        /// </summary>
        public TimeSpan timerDuration { get; set; }
        public double modifiedReliabilityScore { get; set; }
        public string clientPhoneNumber { get; set; }
        public bool isShiftEnabled { get; set; }

        public OfferExtensionStatus OfferExtensionStatus { get; set; }
        public string type { get; set; }
        public JobOfferVenueAddress jobOfferVenueAddress { get; set; }

        public string JobOfferDeeplink { get; set; }
        public string plannerEmail { get; set; }
        public DateTimeOffset requestClosureDate { get; set; }
        public bool isClonedRequest { get; set; }
    }

    public class JobOfferVenueAddress
    {
        public string city { get; set; }
        public string line2 { get; set; }
        public string line1 { get; set; }
        public string country { get; set; }

        public string postCode { get; set; }
        public string stateCode { get; set; }

        public string state { get; set; }
        /// <summary>
        /// Despite its name, this member holds a single VenueAttributes object, not a list.
        /// </summary>
        public VenueAttributes venueAttributesList { get; set; }
    }

    public class VenueAttributes
    {
        public string url { get; set; }
        public string description { get; set; }
        public int mediaType { get; set; }
    }

    public class JobOfferApplyandRefuseDetailRequest
    {
        public int candidateId { get; set; }
        public int groupId { get; set; }
        public int staffRequestId { get; set; }
        /// <summary>
        /// appliedDate is a DateTime, unlike the DateTimeOffset values on JobOffer, so it carries
        /// no offset of its own.
        /// </summary>
        public DateTime appliedDate { get; set; }

        public OfferConsentAction offerConstentAction { get; set; }

        /// <summary>
        /// isPartiallyApplied and shiftPreference travel together in one request, and the class
        /// does not check that they agree.
        /// </summary>
        public bool isPartiallyApplied { get; set; }

        public List<GroupedShiftModel> shiftPreference { get; set; }
    }

    /// <summary>
    /// Holds a from-to pair of DateTime values; the shiftPreference member above is typed as
    /// GroupedShiftModel, not as this class.
    /// </summary>
    public class ShiftPreference
    {
        public DateTime fromTime { get; set; }
        public DateTime toTime { get; set; }
    }

    public class JobOfferRefuseDetailRequest
    {
        public int candidateId { get; set; }
        public int groupId { get; set; }
        public int staffRequestId { get; set; }
        public DateTime appliedDate { get; set; }

        /// <summary>
        /// The refusal reason is a free string code, whereas JobOfferApplyandRefuseDetailRequest
        /// expresses its choice through OfferConsentAction.
        /// </summary>
        public string reasonCode { get; set; }
    }
}
