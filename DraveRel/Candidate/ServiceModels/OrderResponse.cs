/*
 * Describes a job order with its client, event and location, and the staff requests under it, each
 * with a role, pay and shifts.
 */
using Core.Base;
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
    public class OrderResponse : BaseResponse
    {
        public int JobOrderId { get; set; }
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public string title { get; set; }
        public string companyDescription { get; set; }
        public int orderType { get; set; }
        public string eventName { get; set; }
        public string eventDetails { get; set; }
        public int countryId { get; set; }
        public int cityId { get; set; }

        public List<StaffrequestForOrder> staffRequest { get; set; }

        /// <summary>
        /// latitude, longitude and unformattedAddress are public fields, not properties, so
        /// reflection code that reads only properties will skip them.
        /// </summary>
        public string latitude;
        public string longitude;
        public string unformattedAddress;

        public string PreviewLinkUrl { get; set; }
    }

    public class StaffrequestForOrder
    {
        public int RequestId { get; set; }
        public int GroupId { get; set; }
        public int RoleId { get; set; }
        public RoleMasterModel RoleMaster { get; set; }
        public int ExperienceLevel { get; set; }
        public byte Gender { get; set; }
        /// <summary>
        /// HourlyRate and TotalSalary are nullable, so a missing figure stays null rather than
        /// zero.
        /// </summary>
        public float? HourlyRate { get; set; }
        public float? TotalSalary { get; set; }
        /// <summary>
        /// The global:: prefix resolves Core.SharedModel from the root namespace, because this file
        /// has no using directive for it.
        /// </summary>
        public List<global::Core.SharedModel.GroupedShiftModel> Shift { get; set; }

        public bool PartialShiftEnabled { get; set; }
    }

    public class RoleMasterModel
    {
        public int RoleId { get; set; }
        public string RoleName { get; set; }
        public string ImageUrl { get; set; }
        public string HighLightImageUrl { get; set; }
    }
}
