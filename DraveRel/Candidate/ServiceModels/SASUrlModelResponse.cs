/*
 * Returns pairs of a document URL and its SAS URL; Document is a public field rather than a
 * property.
 */
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class SASUrlModelResponse : BaseResponse
    {
        public List<DocumentSisResponse> Document;
    }
    public class DocumentSisResponse
    {
        public string DocumentUrl { get; set; }
        public string sasUrl { get; set; }
    }
}
