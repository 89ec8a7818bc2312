/*
 * Fetches campaign event details for the signed-in candidate and registers that candidate for an
 * event, both through GET calls to the service bus. Each method builds query pairs with userType
 * fixed at "1" and receiverId read from the stored "candidateId" setting. It turns them into a URI
 * with UriFactory and the matching Profile entry, then sends it with the ServiceBus REST client.
 * The response's Responses part goes to ValidateResponse before anything is returned.
 */
namespace DraveRel.Candidate.Data
{
    using DraveRel.Candidate.ServiceModels;
    using DraveRel.Core;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class ActiveCandidateDashboardServiceAgent : ServiceAgent, IActiveCandidateDashboardServiceAgent
    {
        public ActiveCandidateDashboardServiceAgent()
        {
        }

        /// <summary>
        /// Returns the whole deserialized response, but only after ValidateResponse has been run on
        /// its Responses part.
        /// </summary>
        public async Task<CampaignEventsResponses> GetCampaignDetails()
        {
            var queryStrings = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("userType", "1"),
                new Tuple<string, string> ("receiverId", DraveRel.Helpers.Settings.getSettings("candidateId")),
            };

            var uri = UriFactory.GetUri(Profile.CampaignDetails, queryStrings, null);
            var response = await RestClientFactory.Client(Utilities.AppService.ServiceBus)
                                .GetAsync<CampaignEventsResponses>(uri);
            ValidateResponse(response.Responses);
            return response ;
        }

        /// <summary>
        /// Registration is sent as a GET request, with eventId as a third query value. Only the
        /// base response is read back and validated, so callers get no result.
        /// </summary>
        public async Task RegisterForEvent(string eventId)
        {
            var queryStrings = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("userType", "1"),
                new Tuple<string, string>("receiverId", DraveRel.Helpers.Settings.getSettings("candidateId")),
                new Tuple<string, string>("eventId", eventId),
            };

            var uri = UriFactory.GetUri(Profile.EventRegistration, queryStrings, null);
            var response = await RestClientFactory.Client(Utilities.AppService.ServiceBus)
                                .GetAsync<global::Core.Base.BaseResponse>(uri);

            ValidateResponse(response.Responses);
        }
    }
}
