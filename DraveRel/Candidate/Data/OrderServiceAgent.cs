/*
 * Loads and submits job order data for a candidate. ForceMatchCandidate posts a request to the
 * event service. GetOrderDetails fetches an offer from the order service, checks the response, and
 * flattens it into a JobOffer. The JobOffer gets the order-level fields, plus role, pay and shift
 * data from the staff request that matches the given role and group. Grouped shifts are expanded
 * by a shared helper and mapped one by one into ShiftDetail entries.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.Models;
using DraveRel.Services;
using DraveRel.Utilities;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Core.SharedModel;
using Core.Base;
using JobOffer = DraveRel.Candidate.Models.JobOffer;

namespace DraveRel.Candidate.Data
{
    public class OrderServiceAgent : ServiceAgent, IOrderServiceAgent
    {
        /// <summary>
        /// The method has no path that returns false. It returns true whenever the post and
        /// ValidateResponse both return normally.
        /// </summary>
        public async Task<bool> ForceMatchCandidate(DraveRel.Candidate.ServiceModels.ForceMatchRequest details)
        {
            Uri uri = UriFactory.GetUris(Order.ForceMatchCandidate, null, null);
            BaseResponse response = await RestClientFactory.Client(AppService.Event).PostAsync<DraveRel.Candidate.ServiceModels.ForceMatchRequest, BaseResponse>(uri, details);
            ValidateResponse(response.Responses as IList<Response>);
            return true;
        }

        public async Task<JobOffer> GetOrderDetails(int OfferID, int roleId, int groupId)
        {
            // Only the offer id goes into the URI. roleId and groupId are not sent and are used
            // only to pick a staff request locally.
            Uri uri = UriFactory.GetUri(
               Job.OfferDetails,
                null,
                new List<string> { OfferID.ToString() }, true);

            var response = await RestClientFactory.Client(AppService.Order).GetAsync<ServiceModels.OrderResponse>(uri);
            // The response is checked before conversion, so conversion runs only on a response
            // that passed validation.
            this.ValidateResponse(response.Responses as IList<Response>);

            var joborderdetail = this.ConvertToJobOrderRequest(response,roleId,groupId);

            return joborderdetail;
        }
        /// <summary>
        /// If no staff request matches, the returned offer carries only the order-level fields.
        /// Role, pay and shift members keep their defaults.
        /// </summary>
        public JobOffer ConvertToJobOrderRequest(DraveRel.Candidate.ServiceModels.OrderResponse joborder, int roleId, int groupId)
        {
            JobOffer JobOrder = new JobOffer();

            JobOrder.JobOrderId = joborder.JobOrderId;
            JobOrder.EventName = joborder.eventName;
            JobOrder.CompanyDescription = joborder.companyDescription;
            JobOrder.UnformattedAddress = joborder.unformattedAddress;
            JobOrder.Latitude = joborder.latitude;
            JobOrder.Longitude = joborder.longitude;
            JobOrder.JobOfferDeeplink = joborder.PreviewLinkUrl;
            JobOrder.ClientId = joborder.ClientId;
            JobOrder.ClientName = joborder.ClientName;


            if (joborder.staffRequest != null && joborder.staffRequest.Count > 0)
            {
                foreach (StaffrequestForOrder staffrequestForOrder in joborder.staffRequest)
                {
                    // The first entry matching both ids wins, and break stops the search. For
                    // example, roleId 3 with groupId 7 picks the first staff request whose RoleId
                    // is 3 and GroupId is 7.
                    if ((roleId == staffrequestForOrder.RoleId) && (groupId == staffrequestForOrder.GroupId))
                    {
                        JobOrder.RoleId = staffrequestForOrder.RoleId;
                        JobOrder.RoleName = staffrequestForOrder.RoleMaster.RoleName;
                        JobOrder.RoleImageURL = staffrequestForOrder.RoleMaster.ImageUrl;
                        JobOrder.requestId = staffrequestForOrder.RequestId;
                        JobOrder.GroupId = staffrequestForOrder.GroupId;
                        JobOrder.ExperienceLevel = staffrequestForOrder.ExperienceLevel;
                        JobOrder.Gender = staffrequestForOrder.Gender;
                        JobOrder.HourlyRate = staffrequestForOrder.HourlyRate;
                        JobOrder.TotalSalary = staffrequestForOrder.TotalSalary;
                        JobOrder.PartialShiftEnabled = staffrequestForOrder.PartialShiftEnabled;
                        // When the matched request has no shifts, Shifts is left at its default.
                        if (staffrequestForOrder.Shift != null)
                        {
                            JobOrder.Shifts = this.ExpandShifts(staffrequestForOrder.Shift,false);
                        }
                        break;
                    }
                }
            }

            return JobOrder;
        }
        /// <summary>
        /// Always returns a list, never null. The list is empty when the input or the helper's
        /// result is null.
        /// </summary>
        private List<ShiftDetail> ExpandShifts(List<GroupedShiftModel> offerShifts, bool isOpenOrder)
        {
            List<ShiftDetail> expandedShifts = new List<ShiftDetail>();
            if (null != offerShifts)
            {
                // The shared helper turns the grouped shifts into ExpandedShiftModel items, each
                // carrying a date and a time range.
                var shifts = global::Core.Common.ExpandShifts(offerShifts, true);
                if (null != shifts)
                {
                    foreach (ExpandedShiftModel shift in shifts)
                    {
                        // Fields are renamed on copy: FromTime becomes StartTime, ToTime becomes
                        // EndTime, Date becomes ShiftDate, and AvailableStatus becomes
                        // IsAvailable.
                        expandedShifts.Add(new ShiftDetail
                        {
                            StartTime = shift.FromTime,
                            EndTime = shift.ToTime,
                            BreakDuration = shift.BreakDuration,
                            IsBreakPaid = shift.IsBreakPaid,
                            ShiftDate = shift.Date,
                            IsAvailable = shift.AvailableStatus
                        });
                    }
                }
            }
            return expandedShifts;
        }
    }
}
