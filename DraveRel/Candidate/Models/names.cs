/*
 * DummyCardDataModel holds per-country lists of TopJobs; each DummyTopJobs pairs a country code
 * with its jobs.
 */
using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
    public class DummyCardDataModel
    {
        public List<DummyTopJobs> topJobs { get; set; }
    }

    public class DummyTopJobs
    {
        public string CountryCode { get; set; }

        public List<DraveRel.Candidate.ServiceModels.TopJobs> topJob { get; set; }
    }
}
