/*
 * Data-layer calls for a candidate's shifts and timesheets. Each method builds a Uri through
 * UriFactory, putting ids in the path (the stored candidate id or a record id) and optional query
 * pairs, and sends it with RestClientFactory's client. SubmitEmailContent uses the Notification
 * service; every other method uses the Candidate service. Every response envelope goes through the
 * inherited ValidateResponse, so a failing status surfaces as a typed exception rather than a
 * return value. GetTimeSheetData also clears the cached assignment file and the TimeSheetService
 * shift object when the service returns no shifts.
 */
using Core;
using Core.Base;
using DraveRel.Core;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Models;
using ImageCircle.Forms.Plugin.Abstractions;
using DraveRel.ServiceModels;
using DraveRel.Models.Request;
using DraveRel.Utilities;
using DraveRel.Helpers;

namespace DraveRel.Candidate.Data
{
    public class TimeSheetServiceAgent : ServiceAgent, ITimeSheetServiceAgent
    {
        /// <summary>
        /// Each agent instance owns its own CacheServiceAgent. Here it is used only to clear
        /// "AssignmentData.json".
        /// </summary>
        private CacheServiceAgent cacheAgent = new CacheServiceAgent();

        public async Task<MyShiftsResponse> GetTimeSheetData(DateTimeOffset fromdate, DateTimeOffset todate, bool needDateFilter = false)
        {
            List<string> urlParams = new List<string>();
            urlParams.Add(Settings.getSettings("candidateId")); //CandidateId
            List<Tuple<string, string>> queryParams = new List<Tuple<string, string>>();

            // Dates are formatted with the invariant culture, so the text sent does not depend on
            // the device locale.
            queryParams.Add(new Tuple<string, string>("fromDate",needDateFilter?fromdate.ToString(CultureInfo.InvariantCulture):null));
            // With needDateFilter false, both date values are null and the dates passed in are
            // ignored.
            queryParams.Add(new Tuple<string, string>("todate", needDateFilter ? todate.ToString(CultureInfo.InvariantCulture) : null));

            Uri uri = UriFactory.GetUri(Assignment.Candidateshifts, queryParams, urlParams);

            MyShiftsResponse responses = await RestClientFactory.Client(AppService.Candidate).GetAsync<MyShiftsResponse>(uri);
            // Runs before the shift check, so a failing envelope throws and leaves the cache and
            // shift object untouched.
            ValidateResponse(responses.Responses);
            ValidateIfShiftNotAvailable(responses.myShifts);

            return responses;
        }

        /// <summary>
        /// Public, and also called after each fetch. A null or empty list wipes both the cached
        /// assignment file and the in-memory shifts, while a non-empty list changes nothing.
        /// </summary>
        public void ValidateIfShiftNotAvailable(List<MyShift> responses)
        {
            if (responses == null || responses.Count == 0)
            {
                cacheAgent.ClearCache("AssignmentData.json");
                TimeSheetService.Instance().ClearShiftsObject();
            }
        }

        public async Task<SubmitFeedbackResponse> SubmitForApproval(ShiftSubmitForApproval obj)
        {
            Logger.Log(nameof(TimeSheetServiceAgent), $"Inside Data layer SubmitForApproval ", AppLogLevel.Info);
            List<string> urlParams = new List<string>();
            urlParams.Add(obj.AssignmentId.ToString());
            Uri uri = UriFactory.GetUri(Assignment.SubmitForApproval, null, urlParams);

            // The assignment id goes in the path, and the whole obj, id included, is also posted
            // as the body.
            SubmitFeedbackResponse responses = await RestClientFactory.Client(AppService.Candidate).PostAsync<ShiftSubmitForApproval, SubmitFeedbackResponse>(uri, obj);
            ValidateResponse(responses.Responses);
            return responses;
        }

        public async Task<bool> CheckInCheckOutTimeSheet(MyShiftsCheckInCheckOut checkInCheckOutData, string checkInorOut)
        {
            string url = string.Empty;
            // Exact, case-sensitive match. Any other value, null included, selects the check-out
            // endpoint.
            if(checkInorOut == "Check-in")
            {
                url = Assignment.CandidateCheckInData;
            }            
            else
            {
                url = Assignment.CandidateCheckOutData;
            }

            List<string> urlParams = new List<string>();
            urlParams.Add(checkInCheckOutData.AssignmentId.ToString());
            Uri uri = UriFactory.GetUri(url, null, urlParams);

            BaseResponse responses = await RestClientFactory.Client(AppService.Candidate).PostAsync<MyShiftsCheckInCheckOut, BaseResponse>(uri, checkInCheckOutData);
            ValidateResponse(responses.Responses);
            // The only return value is true. Every failure reaches the caller as an exception from
            // ValidateResponse.
            return true;
        }

        public async Task UpdateTimesheetLocationDetails(SaveLocationForCheckInCheckOut saveLocationdata)
        {
            string url = string.Empty;
            BaseResponse responses;
            List<string> urlParams = new List<string>();                      
            // The endpoint takes no path or query parameters; the location data travels only in
            // the body.
            Uri uri = UriFactory.GetUri(Assignment.Geolocation, null, urlParams);
            responses = await RestClientFactory.Client(AppService.Candidate).PostAsync<SaveLocationForCheckInCheckOut, BaseResponse>(uri, saveLocationdata);
            ValidateResponse(responses.Responses);
        }

        public async Task<bool> SubmitEmailContent(EmailDetails emaildetails)
        {
            var status = false;
            var _url = Job.HaveAnIssue;
            List<string> urlParams = new List<string>();
            urlParams.Add(Settings.getSettings("candidateId"));
            var uri = UriFactory.GetUris(_url, null, urlParams);

            // The only call in this class that goes to the Notification service instead of the
            // Candidate service.
            var responses = await RestClientFactory.Client(AppService.Notification).PostAsync<EmailDetails, BaseResponse>(uri, emaildetails);
            ValidateResponse(responses.Responses);

            // Returns true only if the first entry's code is literally "200". A first entry with a
            // code other than StatusCodes.SuccessCode has already thrown inside ValidateResponse.
            if (responses.Responses[0].StatusCode.Equals("200"))
            {
                status = true;
            }

            return status;
        }

        public async Task<bool> SubmitFeedback(ClientRatingDetailsRequest clientRatingDetailsRequest)
        {
            Logger.Log(nameof(TimeSheetServiceAgent), $"Inside Data layer SubmitFeedback ", AppLogLevel.Info);
            bool status = false;
            var url = Assignment.SubmitClientFeedback;
            List<string> urlParams = new List<string>();
            // The timesheet id from the request goes in the path, and the request itself is the
            // body.
            urlParams.Add(clientRatingDetailsRequest.timesheetId.ToString());
            var uri = UriFactory.GetUri(url, null, urlParams);

            var responses = await RestClientFactory.Client(AppService.Candidate).PostAsync<ClientRatingDetailsRequest, BaseResponse>(uri, clientRatingDetailsRequest);
            ValidateResponse(responses.Responses);

            if (responses.Responses[0].StatusCode.Equals("200"))
            {
                status = true;
            }

            return status;
        }


        public async Task<bool> ConfirmShift(int assignmentId)
        {
            Logger.Log(nameof(TimeSheetServiceAgent), $"Inside Data layer ConfirmShift ", AppLogLevel.Info);
            bool status = false;
            // The body holds only the assignment id, and the Uri carries no parameters.
            ConfirmShiftRequest shiftConfirm = new ConfirmShiftRequest();
            shiftConfirm.assignmentId = assignmentId;
            var uri = UriFactory.GetUris(Assignment.ConfirmShift, null, null);

            var responses = await RestClientFactory.Client(AppService.Candidate).PostAsync<ConfirmShiftRequest, BaseResponse>(uri, shiftConfirm);
            ValidateResponse(responses.Responses);

            if (responses.Responses[0].StatusCode.Equals("200"))
            {
                status = true;
            }

            return status;

        }

        public async Task<bool> ShiftConfirm(ShiftConfirmRequest shiftConfirm)
        {
            bool status = false;
            string _url = Assignment.ShiftConfirm;
            List<string> parms = new List<string>();
            string candidateId = Settings.getSettings("candidateId");
            parms.Add(candidateId);

            var uri = UriFactory.GetUris(_url, null, parms);

            var responses = await RestClientFactory.Client(AppService.Candidate).PostAsync<ShiftConfirmRequest, BaseResponse>(uri, shiftConfirm);
            ValidateResponse(responses.Responses);

            // (int)HttpStatusCode.OK is 200, so this compares against the string "200", the same
            // as the literal checks above.
            if (responses.Responses[0].StatusCode.Equals(((int)HttpStatusCode.OK).ToString()))
            {
                status = true;
            }

            return status;

        }

        public async Task SaveBreakDetails(SaveBreakRequestModel breakRequestModel, int timeSheetID)
        {
            BaseResponse responses;
            List<string> urlParams = new List<string>();
            urlParams.Add(timeSheetID.ToString());

            // The timesheet id travels in the path, separate from the break model in the body.
            var uri = UriFactory.GetUri(Assignment.SaveBreak, null, urlParams);
            responses = await RestClientFactory.Client(AppService.Candidate).PostAsync<SaveBreakRequestModel, BaseResponse>(uri, breakRequestModel);

            ValidateResponse(responses.Responses);
        }

        public async Task PlanShifts(PlanShiftOpenOrderRequest planShiftRequest, int StaffRequestId)
        {
            Logger.Log(nameof(TimeSheetServiceAgent), $"Inside Data layer plan shift for Open Order ", AppLogLevel.Info);
            List<string> urlParams = new List<string>();
            urlParams.Add(StaffRequestId.ToString());

            // The staff request id goes in the path, while the plan details are the body.
            var uri = UriFactory.GetUri(Assignment.PlanShifts, null, urlParams);
            BaseResponse responses = await RestClientFactory.Client(AppService.Candidate).PostAsync<PlanShiftOpenOrderRequest, BaseResponse>(uri, planShiftRequest);
            ValidateResponse(responses.Responses);
        }

        public async Task<bool> DeleteShift(ReleaseShiftRequest shiftData)
        {
            bool status = false;
            Uri uri = UriFactory.GetUri(Assignment.DismissTimeSheet, null, null, true);

            var responses = await RestClientFactory.Client(AppService.Candidate).PostAsync<ReleaseShiftRequest, BaseResponse>(uri, shiftData);
            ValidateResponse(responses.Responses);

            if (responses.Responses[0].StatusCode.Equals(((int)HttpStatusCode.OK).ToString()))
            {
                status = true;
            }
            return status;
        }

        public async Task<AssigmentDetails> GetAssigmentDetails(int jobOrderId)
        {
            // Callers get this empty object when the response has no assignmentServiceModel.
            // Otherwise it is replaced, and only the deep link and additional notes are copied
            // across.
            AssigmentDetails assigmentDetails = new AssigmentDetails();
            string _url = Assignment.AssignmentDetails;
            List<string> parms = new List<string>();
            string candidateId = Settings.getSettings("candidateId");
            parms.Add(candidateId);
            List<Tuple<string, string>> queryparms = new List<Tuple<string, string>>();

            // The candidate id goes in the path and the job order id in the query, so the Uri is
            // shaped like /{candidateId}?jobOrderId=42.
            queryparms.Add(new Tuple<string, string>("jobOrderId", jobOrderId.ToString()));
            var uri = UriFactory.GetUri(_url, queryparms, parms);

            var responses = await RestClientFactory.Client(AppService.Candidate).GetAsync<AssigmentDetailResponse>(uri);
            ValidateResponse(responses.Responses);
            if (responses?.assignmentServiceModel != null)
            {
                assigmentDetails = new AssigmentDetails
                {
                    DeepLinkURL = responses.assignmentServiceModel.deepLinkURL,
                    AdditionalNotes = responses.assignmentServiceModel.additionalNotes
                };
            }
            return assigmentDetails;
        }

        public async Task SubmitTimesheetGeostampSurveyAsync(TimesheetGeostampSurveyRequest request)
        {

            var url = Assignment.TimesheetGeostampSurvey;
            var urlParams = new List<string>
            {
            };
            var queryParams = new List<Tuple<string, string>>
            {

            };
            // Both lists are empty, so the Uri has no path or query values. The survey data
            // travels in the body alone.
            Uri uri = UriFactory.GetUri(url, queryParams, urlParams, true);
            var response = await RestClientFactory.Client(AppService.Candidate).PostAsync<TimesheetGeostampSurveyRequest,BaseResponse>(uri, request);

            ValidateResponse(response.Responses);
        }
    }
}
