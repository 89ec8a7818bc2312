/*
 * Response holding a candidate's direct-deposit bank account, with the account type as a
 * DirectDepositAccountTypes value.
 */
using DraveRel.Utilities;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class CandidateDirectDepositDetailsResponse : BaseResponse
    {          
        public BankAccount bankAccount { get; set; }
    }


    public  class BankAccount
    {
        public string institutionId { get; set; }

        /// <summary>
        /// A string, so leading zeros are kept.
        /// </summary>
        public string accountNumber { get; set; }

        public DirectDepositAccountTypes  accountType { get; set; }

        public string bankName { get; set; }
    }
}
