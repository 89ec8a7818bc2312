/*
 * Response supplying reference lists for an I-9 form: citizenship details, plus
 * country-of-issuance and signature entries as CommonValues.
 */
using Core.Base;
using DraveRel.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
namespace DraveRel.ServiceModels
{
    public class I9MasterDetailsResponse : BaseResponse
    {
        public List<I9VerificationCitizenshipDetails> citizenshipDetails { get; set; }

        public List<CommonValues> countryOfIssuanceDetails { get; set; }

        public List<CommonValues> signatureInfo { get; set; }
    }
}
