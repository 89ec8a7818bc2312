/*
 * Returns a list of WelcomeScreenData messages on top of BaseResponse.
 */
using System.Collections.Generic;
using Core.Base;
using DraveRel.Candidate.Models;

namespace DraveRel.Candidate.ServiceModels
{
    public class WelcomeTextResponse : BaseResponse
    {
        public List<WelcomeScreenData> Messages { get; set; }
    }
}
