/*
 * Builds the job-offer service's endpoint URLs from Api.JobDomainUrl. Every field, ApiDomain
 * included, is null until SetDomain runs. SetDomain re-reads the base URL and assigns the Client,
 * Candidate and JobOffer prefixes first. It then builds the other endpoints from those prefixes,
 * leaving brace placeholders such as {OfferId} in place.
 */
namespace DraveRel.Core
{
    public class Job
    {

        public static string ApiDomain;

        public static string Client;
        public static string Candidate;
        public static string JobOffer;
        public static string CandidateJobOffers;
        public static string CandidateJobOffersV2;
        public static string CandidateBookGigJobOffer;
        public static string CandidateReserveOrReleaseJobOffer;
        public static string CandidatePassJobOffer;

        public static string CandidateViewedJobOffers;
        public static string CandidateJobOfferDetails;

        public static string ApplyJobOffer;
        public static string DeclineJob;

        public static string SignJobOffer;
        public static string CandidateContract;
        public static string CandidateApplicationStatus;

        public static string SignMasterContract;

        public static string HaveAnIssue;

        public static string HelpIssue;

        public static string GetTimesheetsforStaffRequest;
        public static string OfferDetails;

        public static string ConfirmJobOffer;
        public static string WithdrawjobOffer;

        public static string StoreWageCompliance;
        public static string CandidatePendingJobCompliances;
        public static string CAWageCompliance;

        public static string Analytics;

        /// <summary>
        /// Captures Api.JobDomainUrl only when the type is initialized; SetDomain assigns it again
        /// from the current value.
        /// </summary>
        public static string servername = Api.JobDomainUrl;



        public static void SetDomain()
        {

            servername = Api.JobDomainUrl;


            // Unlike the const in Assignment and Order, ApiDomain here is a static field set
            // inside SetDomain, so it reads null before the first call.
            ApiDomain = "api/";

            Client = servername + "Client/";
            Candidate = servername + "Candidate/";
            JobOffer = servername + "Offers/";

            CandidateJobOffers = servername + "candidate/Offers";
            CandidateJobOffersV2 = servername + "v2/candidate/Offers";
            // The book, reserve, pass and viewed-offers paths sit directly under servername rather
            // than under the Offers/ prefix; e.g. base "B/" gives "B/{offerId}/book".
            CandidateBookGigJobOffer = servername + "{offerId}/book";
            CandidateReserveOrReleaseJobOffer = servername + "{offerId}/reserve";
            CandidatePassJobOffer = servername + "{offerId}/pass";
            CandidateViewedJobOffers = servername + "{candidateId}/viewedOffers";
            CandidateJobOfferDetails = JobOffer + "Details";
           
            ApplyJobOffer = JobOffer + "{OfferId}/Apply";
            DeclineJob = JobOffer + "{OfferId}/Decline";
            SignJobOffer = JobOffer + "{OfferId}/SignContract";
            CandidateContract = JobOffer + "{OfferId}/Contract";
            CandidateApplicationStatus = JobOffer + "{OfferId}/ApplicationStatus";

            // Uses a positional {0} placeholder, the form string.Format fills, unlike the named
            // placeholders elsewhere.
            SignMasterContract = JobOffer + "{0}/SignMasterContract";

            HaveAnIssue = Candidate + "{candidateId}/RaiseIssue";

            HelpIssue = Candidate + "{candidateId}/issue";
            // Writes "Offers/" out from servername rather than reusing JobOffer; the result has
            // the same prefix.
            GetTimesheetsforStaffRequest = servername + "Offers/StaffRequests/{staffRequestId}/CandidateJobDetails";
            OfferDetails = JobOffer + "{jobofferId}/Details";

            ConfirmJobOffer = Candidate + "{candidateId}/Assignment";
            WithdrawjobOffer = JobOffer + "Withdraw";

            StoreWageCompliance = Candidate + "Assignment/WageCompliance";
            CandidatePendingJobCompliances = Candidate + "{candidateId}/PendingJobCompliances";
            CAWageCompliance = Candidate + "{candidateId}/WageCompliance";

            Analytics = servername + "analytics";
        }
    }
}
