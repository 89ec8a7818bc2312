/*
 * Asks the profile service to remove the candidate's account; exceptions from the awaited call
 * reach the caller.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;

namespace DraveRel.UI.CandidateSettings.ViewModels
{
    public class RemoveAccountConfirmationVM : BaseViewModel
    {
        public RemoveAccountConfirmationVM()
        {
        }

        public async Task RemoveCandidateAccount()
        {
            await ProfileService.Instance().RemoveCandidateAccount();
        }
    }
}
