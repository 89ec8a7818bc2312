/*
 * Sends help requests from the support page through IJobOfferService, either asking for a call
 * back or carrying a typed message. Both requests use the same FAQ section and screen name, and
 * they differ only in HelpRequestType and the optional message detail.
 */
using System;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Controller.Interfaces;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.Controllers
{
    public class SupportController : ISupportController
    {
        private readonly IJobOfferService _jobOfferService;
        
        /// <summary>
        /// error: true makes any source reference to this constructor a compile error; the
        /// constructor resolves the job offer service from DependencyService and passes it to the
        /// other constructor.
        /// </summary>
        [Obsolete("Please use the dependency injection constructor", error: true)]
        public SupportController() : this(DependencyService.Resolve<IJobOfferService>())
        {
        }

        public SupportController(IJobOfferService jobOfferService) =>
            _jobOfferService = jobOfferService ?? throw new ArgumentNullException(nameof(jobOfferService));

        public async Task<bool> RequestSupportCallBackAsync()
        {
            var helpRequest = new HelpRequestModel
            {
                FaqSection = "I-9 Submission Flow",
                HelpRequestType = HelpRequestType.TALKTOAPERSION,
                HelpScreenName = "Support Page",
            };
            // Exceptions from the service propagate to the caller here, unlike in
            // SendSupportMessageAsync, which catches them.
            return await _jobOfferService.SubmitIssueForHelp(helpRequest);
        }

        public async Task<bool> SendSupportMessageAsync(string message)
        {
            try
            {
                var helpRequest = new HelpRequestModel
                {
                    FaqSection = "I-9 Submission Flow",
                    HelpRequestType = HelpRequestType.TYPEUSMESSAGE,
                    HelpScreenName = "Support Page",
                    RequestDetail = new HelpRequestDetailsModel
                    {
                        HelpIssueTextMessage = message
                    }
                };
                return await _jobOfferService.SubmitIssueForHelp(helpRequest);
            }
            catch (Exception e)
            {
                // Any exception is logged at error level and reported as false, so callers can't
                // tell a failure from a false result returned by the service.
                Logger.Log("Send Support Message Error", e, AppLogLevel.Error);
                return false;
            }
        }
    }
}
