/*
 * Models for a job offer and the data that goes with applying to or refusing one. JobOffer gathers
 * client, role, venue, pay, timing, reliability and consent data, plus a list of ShiftDetail and
 * compliance Tag entries. JobOfferApplyandRefuseDetails holds the integer ids, date, consent
 * action and chosen shifts for an apply or refuse action.
 */
namespace DraveRel.Candidate.Models
{
    using DraveRel.Candidate.ServiceModels;
    using DraveRel.Utilities;
    using System;
    using System.Collections.Generic;

    public class JobOffer
    {
        /// <summary>
        /// Holds a nested Candidate object, while CandidateName is also kept as a separate field.
        /// </summary>
        public Candidate Candidate { get; set; }

        public string CandidateName { get; set; }

        public int ClientId { get; set; }

        public string ClientName { get; set; }

        public string PlannerName { get; set; }

        public DateTime EndDate { get; set; }

        public string EventName { get; set; }

        public int ExperienceLevel { get; set; }

        public string FulfillmentStatus { get; set; }

        public byte Gender { get; set; }

        public string GeneralInstruction { get; set; }

        public int GroupId { get; set; }

        public int HiredStaffRequestId { get; set; }

        /// <summary>
        /// Pay and hour figures are nullable floats, so null stands apart from zero.
        /// </summary>
        public float? HourlyRate { get; set; }

        public int requestId { get; set; }

        public int JobOrderId { get; set; }

        /// <summary>
        /// Latitude and Longitude are strings here, unlike the double coordinates on Shifts.
        /// </summary>
        public string Latitude { get; set; }

        public float? LocationDistance { get; set; }
        public ServiceModels.VenueAttributes venueAttributesList { get; set; }
        public string Longitude { get; set; }

        public int RoleId { get; set; }

        public string RoleImageURL { get; set; }

        public string RoleName { get; set; }

        public List<ShiftDetail> Shifts { get; set; }

        /// <summary>
        /// Maps integer keys to string values.
        /// </summary>
        public Dictionary<int, string> StaffRequestIds { get; set; }

        public DateTime StartDate { get; set; }

        public string Status { get; set; }

        public float? TotalHours { get; set; }

        public float? TotalSalary { get; set; }

        public string UnformattedAddress { get; set; }

        public string UniformInstruction { get; set; }

        public string photoUrl { get; set; }

        public int UserId { get; set; }

		public string CityCenterLatitude { get; set; }

		public string CityCenterLongitude { get; set; }

		public string AdditionalInfo { get; set; }

        public string CompanyDescription { get; set; }

		public bool IsRematched { get; set; }

        public int ApprovedTimeSheets { get; set; }

        public int CompletedShifts { get; set; }

        public bool HasCompletedCompliance { get; set; }

        public bool IsDocumentMandatoryForJobApply { get; set; }
        /// <summary>
        /// Each Tag links a compliance id and status to the steps listed for it.
        /// </summary>
        public List<Tag> tags { get; set; }
        public int reliabilityScore { get; set; }
        public DateTime matchedDate { get; set; }

        public bool isAutoHireThresholdMet { get; set; }
        /// <summary>
        /// A TimeSpan, used alongside isTimerRequired.
        /// </summary>
        public TimeSpan reliabilityCardTimerWindow { get; set; }
        public bool isTimerRequired { get; set; }
        public string ClientPhoneNumber { get; set; }
        public bool IsShiftEnabled { get; set; }
        public OfferExtensionStatus OfferExtensionStatus { get; set; }
        /// <summary>
        /// Typed as OfferConsentAction; the property name is spelled OfferConstentAction.
        /// </summary>
        public OfferConsentAction OfferConstentAction { get; set; }
        public string Type { get; set; }
        public bool IsOpenOrder { get; set; }
        public bool PartialShiftEnabled { get; set; }
        public bool isAvailabilityAligned { get; set; }
        public string JobOfferDeeplink { get; set; }
        public string PlannerEmail { get; set; }
        public DateTime RequestClosureDate { get; set; }
        public bool IsClonedRequest { get; set; }
    }

    public class Tag
    {
        public string TagId { get; set; }
        public string complianceId { get; set; }
        public CandidateComplianceStatus status { get; set; }
        /// <summary>
        ///  to show various steps required for the compliance
        /// </summary>
        public List<Steps> steps { get; set; }
    }

    /// <summary>
    /// Describes one shift in an offer, with start, end, date and break length.
    /// </summary>
    public class ShiftDetail
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime ShiftDate { get; set; }
        public TimeSpan BreakDuration { get; set; }

        /// <summary>
        /// ShiftDateSelected and IsAvailable start as true, so a new ShiftDetail counts as selected
        /// and available until set false.
        /// </summary>
        public bool ShiftDateSelected { get; set; } = true;
        public bool IsBreakPaid { get; set; }
        public bool IsAvailable { get; set; } = true;
    }
    /// <summary>
    /// Identifies the candidate, job order, group and staff request by integer id for an apply or
    /// refuse action.
    /// </summary>
    public class JobOfferApplyandRefuseDetails
    {
        public int candidateId { get; set; }

        public int jobOrderId { get; set; }

        public int groupId { get; set; }

        public int staffRequestId { get; set; }

        public DateTime appliedDate { get; set; }
        public OfferConsentAction offerConstentAction { get; set; }
        /// <summary>
        /// Carried with shiftPreference, which holds the list of shifts as ShiftModelForBO entries.
        /// </summary>
        public bool IsPartiallyApplied { get; set; }

        public List<global::Core.SharedModel.ShiftModelForBO> shiftPreference { get; set; }
    }
}
