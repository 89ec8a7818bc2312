/*
 * Response listing currencies, each with an ID, ISO code, symbol and the country code it belongs
 * to.
 */
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public  class CurrencyDetails
    {
        public int CurrencyId { get; set; }
        public string IsoCurrencyCode { get; set; }
        public string CurrencySymbol { get; set; }
        public string CountryCode { get; set; }


    }

    public class CurrencyResponse : BaseResponse
    {
        public  List<CurrencyDetails> currencyDetails { get; set; }
    }
}
