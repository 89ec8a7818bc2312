/*
 * Service response, extending BaseResponse, that lists role experience entries with role id,
 * designation, candidate id, experience value and a verification flag.
 */
using System.Collections.Generic;
using Core.Base;
using Newtonsoft.Json;
using Utilities;

namespace DraveRel
{
    public class ExperienceResponse : BaseResponse
    {
        public List<ExperienceDetailResponseClass> roleCollections { get; set; }
    }
    public class ExperienceDetailResponseClass
    {
        public short roleId { get; set; }
        public string designation { get; set; }
        public int candidateId { get; set; }
        public int experience { get; set; }
        public bool verificationStatus { get; set; }
    }
}
