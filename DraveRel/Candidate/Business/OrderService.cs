/*
 * Business-layer facade that forwards force-match requests and order-detail lookups to one data
 * agent and returns the agent's results unchanged; callers can share one instance through
 * Instance() or construct their own.
 */
using System.Threading.Tasks;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.Data;
using System;
using DraveRel.Candidate.ServiceModels;
using JobOffer = DraveRel.Candidate.Models.JobOffer;

namespace DraveRel.Candidate.Business
{
   public class OrderService : IOrderService
    {
        private static IOrderService orderService;
        DraveRel.Candidate.Data.OrderServiceAgent orderServiceAgent;

        /// <summary>
        /// Lazily creates the shared instance on the first call and returns that same object on
        /// later calls.
        /// </summary>
        public static IOrderService Instance()
        {
            if (orderService == null)
            {
                orderService = new OrderService();
            }

            return orderService;
        }

        /// <summary>
        /// Each instance creates its own agent, so objects built directly don't share one with
        /// Instance().
        /// </summary>
        public OrderService()
        {
            orderServiceAgent = new DraveRel.Candidate.Data.OrderServiceAgent();
        }

        public async Task<bool> ForceMatchCandidate(ForceMatchRequest details)
        {
            return await orderServiceAgent.ForceMatchCandidate(details);
        }

        public async Task<JobOffer> OrderDetails(int OfferId, int roleId, int groupId)
        {
            return await orderServiceAgent.GetOrderDetails(OfferId, roleId, groupId);
        }
    }
}
