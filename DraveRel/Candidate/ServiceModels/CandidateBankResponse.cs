/*
 * Response carrying a candidate's bank account and identity details, with civil status,
 * nationality and permit type held as integer codes.
 */
using System;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class CandidateBankResponse : BaseResponse
    {
        public string Id { get; set; }
        public string accountHolderName { get; set; }
        public string IBAN { get; set; }
        public string ahvNumber { get; set; }
        public int civilStatus { get; set; }
        public int nationality { get; set; }
        public int permitType { get; set; }
        /// <summary>
        /// Not nullable, so when the field is absent it stays DateTime.MinValue.
        /// </summary>
        public DateTime expiryDate { get; set; }
        public string sortCode { get; set; }
        public string nin { get; set; }
        public string roleReferenceNumber { get; set; }
    }
}
