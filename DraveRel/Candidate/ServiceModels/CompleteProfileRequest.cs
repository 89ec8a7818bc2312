/*
 * Declares plain data shapes for candidate leave planning, login, and a master set of reference
 * data. A LeavePlanRequest carries a candidate's list of date ranges. LeavePlanResponse returns
 * the candidate's ranges along with client holidays. MasterResponse nests several lookup trees:
 * reason codes grouped by type, supported ID cards with their page layout, notification durations,
 * state-level documents, feedback codes per role and rating, and reward tiers and points. The
 * classes hold no logic, so any rule about the values lives in whatever code fills or reads them.
 */
using Core.Base;
using DraveRel.Candidate.Models;
using System;
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
    public class LeavePlanRequest
    {
        public List<LeavePlanDate> calendarDates { get; set; }
        public string candidateId { get; set; }
    }

    public class LeavePlanDate
    {

        /// <summary>
        /// Both ends are DateTimeOffset, so each range keeps the offset it was built with, and
        /// equality compares instants: 09:00+01:00 equals 08:00+00:00.
        /// </summary>
        public DateTimeOffset fromDateTime { get; set; }

        public DateTimeOffset toDateTime { get; set; }
        public string status { get; set; }
        public string remarks { get; set; }
        /// <summary>
        /// Held as an int rather than a bool, so any integer value fits; nothing here limits it to
        /// 0 or 1.
        /// </summary>
        public int isMuted { get; set; }
    }

    /// <summary>
    /// Returns the candidate's own leave ranges and, separately, client holidays, where each
    /// holiday is a single date with a description rather than a range.
    /// </summary>
    public class LeavePlanResponse : BaseResponse
    {
        public List<LeaveDateFormat> LeaveDates { get; set; }
        public List<ClientLeaveFormat> clientHolidays { get; set; }
    }

    public class LeaveDateFormat
    {
        public DateTimeOffset fromDateTime { get; set; }
        public DateTimeOffset toDateTime { get; set; }
        public string status { get; set; }
    }

    public class ClientLeaveFormat
    {
        public DateTimeOffset date { get; set; }
        public string description { get; set; }
    }


    public class LoginResponse : BaseResponse
    {
        public int Id { get; set; }
        public string accessToken { get; set; }
        /// <summary>
        /// refreshToken and privileges are typed as object, so any value can be stored, and readers
        /// must inspect or cast it before use.
        /// </summary>
        public object refreshToken { get; set; }
        public object privileges { get; set; }
        public string isocountryCode { get; set; }
        public string isocurrencyCode { get; set; }
    }

    public class MasterResponse : BaseResponse
    {
        public ReasonCodeDefinitions reasonCodeDefinitions { get; set; }
        public SupportedIdCardDefinitions supportedIdCardDefinitions { get; set; }
        public List<NotificationDuration> notificationDurations { get; set; }
        public List<StateLevelDocuments> stateLevelDocuments { get; set; }
        public List<FeedbackCodeList> feedbackCodeList { get; set; }
        public RewardsMasterDetails rewards { get; set; }
        public DraveRel.Models.SupportModel supportFaq { get; set; }
    }



    public class ReasonCodeList
    {
        public string type { get; set; }
        public List<WithdrawReason> codes { get; set; }
    }

    public class ReasonCodeDefinitions
    {
        public List<ReasonCodeList> reasonCodeList { get; set; }
    }

    public class CardDetails
    {
        public int pageCount { get; set; }
        /// <summary>
        /// hasExpiryDate is a string, not a bool, so callers compare text rather than test a flag.
        /// </summary>
        public string hasExpiryDate { get; set; }
        public string orientation { get; set; }
        /// <summary>
        /// Lists the page and side pairs to capture; pageCount is stored separately, and nothing
        /// here ties it to the length of this list.
        /// </summary>
        public List<PageSide> pageSide { get; set; }
    }

    public class PageSide
    {
        public string page { get; set; }
        public string side { get; set; }
    }

    public class IdProof
    {
        public string subType { get; set; }
        public string description { get; set; }
        public CardDetails cardDetails { get; set; }
    }

    public class SupportedIdCardDefinitions
    {
        public List<IdProof> idProof { get; set; }
    }

    public class NotificationDuration
    {
        public TimeSpan notificationTime { get; set; }
    }

    public class StateLevelDocuments
    {
        public string definitionId { get; set; }
        public CategoryType category { get; set; }
        public string name { get; set; }
        public string code { get; set; }
    }

    public class FeedbackCodeList
    {
        public int roleId { get; set; }
        public string rolename { get; set; }
        public List<CandidateFeedbackCodes> codes { get; set; }
    }

    public class CandidateFeedbackCodes
    {
        public int rating { get; set; }
        public string question { get; set; }
        public List<FeedBackCodes> feedbackCodes { get; set; }
    }

    public class FeedBackCodes
    {
        public string feedbackCode { get; set; }
        public string codeName { get; set; }
    }

    public class TierDetails
    {
        public int id { get; set; }
        public string name { get; set; }
        public string displayName { get; set; }
    }

    public class RewardDetails
    {
        public int id { get; set; }
        public string description { get; set; }
        /// <summary>
        /// Three fixed booleans flag the reward per tier, so a reward's tier coverage is limited to
        /// these three members.
        /// </summary>
        public bool tier1 { get; set; }
        public bool tier2 { get; set; }
        public bool tier3 { get; set; }
    }

    public class RewardsMasterDetails
    {
        /// <summary>
        /// referralPoints and PointDetails.value are strings, so numeric use needs parsing by the
        /// reader.
        /// </summary>
        public string referralPoints { get; set; }

        public List<TierDetails> tierDetails { get; set; }

        public List<RewardDetails> rewardDetails { get; set; }

        public List<PointDetails> pointDetails { get; set; }
    }

    public class PointDetails
    {
        public int id { get; set; }
        public string description { get; set; }
        public string value { get; set; }
    }
}
