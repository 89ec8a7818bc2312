/*
 * Gathers what a section 1 submission is given: an access token, a string-to-string I9 config map,
 * the candidate's name, the verification and detail objects, and a base address.
 */
using Core.SharedModel;
using DraveRel.Models.Response;
using DraveRel.ServiceModels;
using System.Collections.Generic;

namespace DraveRel.Models
{
    public class SubmitSection1DetailsBO
    {
        public AccessTokenBO AccessToken { get; set; }
        public Dictionary<string, string> I9Config { get; set; }
        public string CandidateName { get; set; }

        public I9VerificationBO I9VerificationData { get; set; }

        public I9DetailsBO I9Details { get; set; }

        public string BaseAddress { get; set; }
    }
}
