/*
 * Builds the order service's endpoint URLs from Api.OrderDomainUrl. The fields are null until
 * SetDomain runs, and SetDomain must run after the base URL is set. It assigns Orders and Offers
 * before the endpoints that prefix them. Brace placeholders stay in the strings, and the same
 * parameter is spelled with different casing in different endpoints, e.g. {ordersId}, {OrderId}
 * and {orderId}.
 */
namespace DraveRel.Core
{
    public class Order
    {
        public const string ApiDomain = "api/";

        public static string Orders;
        public static string HireCandidate;
        public static string CompleteHiring;
        public static string RejectCandidate;
        public static string PlaceJobOrder;
        public static string JobOrderDetails;
        public static string WageMultiplierDetails;
        public static string WageDefinitionDetails;
        public static string RaiseIssueWithEmployee;
        public static string ClientContract;
        public static string CompleteOrders;
        public static string TempClientContract;
        public static string ValidateVoucher;
        public static string PastExperience;
        public static string ActualAndEstimatedCost;
        public static string AppliedCandidates;
        public static string HealthAndSafety;
        public static string SaveHealthAndSafetyData;
        public static string ClientPendingActions;
        public static string AutoHiredJobOrder;
        public static string EditJobOrder;
        public static string VerifiedRoleDetails;
        public static string PlannedDraftOrder;
        public static string ReleaseCandidate;
        public static string SubmitForApproval;
        public static string ShiftMonitorDetails;
        public static string StaffRequests;
        public static string HaveAnIssue;
        public static string ForceMatchCandidate;
        public static string Offers;
        public static string UpdateStatus;
        /// <summary>
        /// Read once when the type is initialized; SetDomain replaces it with the current
        /// Api.OrderDomainUrl.
        /// </summary>
        public static string servername = Api.OrderDomainUrl;

        public static void SetDomain()
        {
            servername = Api.OrderDomainUrl;
            
            // Orders must be assigned before the many lines that prefix it; e.g. base "B/" makes
            // HireCandidate "B/Orders/{ordersId}/StaffRequests/{staffRequestId}/Hire".
            Orders = servername + "Orders/";
            HireCandidate = Orders + "{ordersId}/StaffRequests/{staffRequestId}/Hire";
            CompleteHiring = Orders + "{ordersId}/Complete";
            RejectCandidate = Orders + "{ordersId}/StaffRequests/{staffRequestId}/Reject";
            // Uses the singular "order" directly under servername, not the Orders/ prefix.
            PlaceJobOrder = servername + "order";

            JobOrderDetails = Orders + "{ordersId}/ClientOrdersDetails";

            WageMultiplierDetails = Orders + "Config";

            // WageDefinitionDetails, and later ClientPendingActions and SubmitForApproval, sit
            // directly under servername, outside the Orders/ prefix.
            WageDefinitionDetails = servername + "Client/{plannerId}/Wagedefinition";

            RaiseIssueWithEmployee = Orders + "{ordersId}/StaffRequests/{staffRequestId}/RaiseIssuewithEmployee";
            
            ClientContract = Orders + "{ordersId}/ClientContract";

            CompleteOrders = servername + "ClientMyOrders";

            TempClientContract = Orders + "{OrderId}/StaffRequests/{StaffrequestId}/HiringContract";


            ValidateVoucher = Orders + "ValidateVoucher";
            PastExperience = Orders + "CandidatePastExperience";

            ActualAndEstimatedCost = Orders + "{OrderId}/OrderDetailsView";

            AppliedCandidates = Orders + "AppliedCandidates";

            // Health and Safety
            HealthAndSafety = Orders + "Venue/Questionaire";
            SaveHealthAndSafetyData = Orders + "Venue/PlannerQuestionaire";

            ClientPendingActions = servername + "Admin/DashboardSummary";

            AutoHiredJobOrder = Orders + "{orderId}/Status";

            //Planner
            EditJobOrder = Orders + "EditJobOrder";
            VerifiedRoleDetails = Orders + "VerifiedRoleDetails";
            ReleaseCandidate = Orders + "ReleaseCandidate";

            SubmitForApproval = servername + "SubmitForApproval";

            //New Endpoints for Shift Monitor Order
            ShiftMonitorDetails = "ShiftMonitorDetails";
            // Like ShiftMonitorDetails just above, this holds a bare path segment with no
            // servername or Orders/ prefix.
            StaffRequests = "StaffRequests";

            HaveAnIssue = Orders + "{ordersId}/StaffRequests/{staffRequestId}/RaiseIssuewithClient";

            ForceMatchCandidate = Orders + "forcematchcandidate";

            // Offers has no trailing slash, so UpdateStatus adds its own "/status"; Offers must
            // therefore be assigned first.
            Offers = servername + "offers";
            UpdateStatus = Offers + "/status";
            // Although it is assigned last, this depends only on Orders, which is set at the top.
            PlannedDraftOrder = Orders + "{clientId}/draft";

        }




    }
}
