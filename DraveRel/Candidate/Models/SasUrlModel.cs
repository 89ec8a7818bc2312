/*
 * Lists documents, each pairing a document URL with a sasUrl.
 */
using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
    public class SASUrlModel
    {
        /// <summary>
        /// Document is a public field, not a property.
        /// </summary>
        public List<DocumentSis> Document;
    }

    public class DocumentSis
    {
        public string DocumentUrl { get; set; }
        public string sasUrl { get; set; }
    }
}
