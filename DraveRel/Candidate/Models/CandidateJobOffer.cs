/*
 * Describes one job offer for a candidate: the order, offer, company and role ids and names, pay
 * rate, venue address and coordinates, a list of shifts, tags and flags such as hot job, pay
 * raise, close to home and start today. Most members are plain settable values. IsGuaranteed,
 * IsWaiting and IsLiked are recomputed on each read from OfferType and ClientAssessmentStatus, so
 * changing those integers changes the flags at once. Latitude and Longitude are kept as strings.
 */
namespace DraveRel.Candidate.Models
{
    using System.Collections.Generic;
    using DraveRel.ServiceModels;

    public class CandidateJobOffer
    {
        /// <summary>
        /// The ClientAssessmentStatus value that IsLiked compares against.
        /// </summary>
        private const int LikeClientAssessment = 1;

        public int OrderId
        {
            get;
            set;
        }

        public int OfferId
        {
            get;
            set;
        }
        public string CompanyName
        {
            get;
            set;
        }

        public int RoleId
        {
            get;
            set;
        }

        public string RoleName
        {
            get;
            set;
        }

        public int OfferType
        {
            get;
            set;
        }

        /// <summary>
        /// OfferType 1 makes IsGuaranteed true and 2 makes IsWaiting true. Any other value,
        /// including the default 0, leaves both false.
        /// </summary>
        public bool IsGuaranteed => OfferType == 1;

        public bool IsWaiting => OfferType == 2;

        public string EventName
        {
            get;
            set;
        }

        public double HourlyRate
        {
            get;
            set;
        }
        public string JobDescription
        {
            get;
            set;
        }

        public string DressCode
        {
            get;
            set;
        }

        public string GeneralInstruction
        {
            get;
            set;
        }
        public string VenueAddress
        {
            get;
            set;
        }
        public string Latitude
        {
            get;
            set;
        }
        public string Longitude
        {
            get;
            set;
        }
        public List<Shift> Shifts
        {
            get;
            set;
        }

        public bool IsComplainceMet
        {
            get;
            set;
        }

        public List<CandidateJobOffersResponse.Tags> Tags
        {
            get;
            set;
        }

        public string JobOfferDeeplink
        {
            get;
            set;
        }

        /// <summary>
        /// Only the value 1 makes IsLiked true. The default 0 and every other value read as not
        /// liked.
        /// </summary>
        public int ClientAssessmentStatus { get; set; }

        public bool PartialShiftEnabled { get; set; }

        public System.DateTimeOffset ViewedDate { get; set; }
        public decimal DistanceToVenue { get; set; }
        private static readonly decimal MileVenueDistanceConsideredNear = 10;

        public bool IsLiked => ClientAssessmentStatus == LikeClientAssessment;
        public bool IsReserved { get; set; }

        public int GroupId { get; set; }

        public bool IsPayRaise { get; set; }

        public bool IsHotJob { get; set; }
        public bool IsCloseHome { get; set; }
        public bool IsStartToday { get; set; }
    }
}
