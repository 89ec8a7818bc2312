/*
 * Lists document URLs for a request, with each SasDocument wrapping one URL.
 */
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
    public class SasDocument
    {
        public string DocumentUrl { get; set; }
    }
    public class GenerateSasRequest
    {
        public List<SasDocument> Document { get; set; }
    }
}
