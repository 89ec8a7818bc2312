/*
 * Sends an email and a country code for registration; the response adds no fields to BaseResponse.
 */
using Core.Base;
using Core.SharedModel;

namespace DraveRel.Candidate.ServiceModels
{
    public class RegisterMultiCountryUserRequest
    {
        public string emailID { get; set; }
        public string countryCode { get; set; }
    }

    public class RegisterMultiCountryUserResponse : BaseResponse
    {

    }
}
