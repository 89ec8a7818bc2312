/*
 * Returns top jobs. Each job is an order with dates, a total salary and one staff request, client
 * and venue object. StaffRequest carries the role, pay and shift details, and Venue holds the
 * address, coordinates and distance from the city center, all as strings.
 */
using Core.Base;
using Core.SharedModel;
using System;
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
    public class TopJobsResponse : BaseResponse
    {
        public List<TopJobs> TopJobs { get; set; }

    }

    public class TopJobs
    {
        public int JobOrderId { get; set; }
        public string EventName { get; set; }
        public DateTimeOffset StartDate { get; set; }
        public DateTimeOffset EndDate { get; set; }
        public float? TotalSalary { get; set; }
        /// <summary>
        /// StaffRequests holds one StaffRequest object despite the plural name.
        /// </summary>
        public StaffRequest StaffRequests { get; set; }
        public Client ClientDetails { get; set; }
        public Venue VenueDetails { get; set; }
    }

    public class Client
    {
        public int ClientId { get; set; }
        public int UserId { get; set; }
        public string ClientName { get; set; }
        public string CompanyDescription { get; set; }
        public bool HasTrustedBadge { get; set; }
    }

    public class StaffRequest
    {
        public int RequestId { get; set; }
        public int GroupId { get; set; }
        public int RoleId { get; set; }
        public string RoleName { get; set; }
        public string RoleImageUrl { get; set; }
        public int ExperienceLevel { get; set; }
        public byte Gender { get; set; }
        /// <summary>
        /// HourlyRate is nullable, so an unknown rate stays null.
        /// </summary>
        public float? HourlyRate { get; set; }
        public List<GroupedShiftModel> ShiftDetails { get; set; }

    }

    public class Venue
    {
        public string VenueAddress { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        /// <summary>
        /// DistanceFromCityCenter is a string here, whereas JobOffer keeps the same-named value as
        /// a nullable float.
        /// </summary>
        public string DistanceFromCityCenter { get; set; }
    }
}
