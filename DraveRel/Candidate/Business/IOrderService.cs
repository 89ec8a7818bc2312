/*
 * Declares two asynchronous order calls: forcing a candidate match with a bool result, and loading
 * offer details by ids.
 */
using System.Threading.Tasks;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using JobOffer = DraveRel.Candidate.Models.JobOffer;

namespace DraveRel.Candidate.Business
{
    public interface IOrderService
    {
        Task<bool> ForceMatchCandidate(ForceMatchRequest details);
        /// <summary>
        /// Needs the offer, role and group ids together to identify one JobOffer.
        /// </summary>
        Task<JobOffer> OrderDetails(int OfferId,int roleId,int groupId);
    }
}
