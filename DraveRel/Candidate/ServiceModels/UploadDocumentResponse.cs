/*
 * Returns a string documentId and Document entries whose own documentId is an int, so the two ids
 * differ in type; FormI9DocumentResponse returns only the string id.
 */
using Core.Base;
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
    public class UploadDocumentResponse : BaseResponse
    {
        public string documentId { get; set; }
        public List<Document> documents { get; set; }
    }

    public class FormI9DocumentResponse : BaseResponse
    {
        public string documentId { get; set; }
    }
    public class Document
    {
        public string documentUrl { get; set; }
        public int documentId { get; set; }
    }

}
