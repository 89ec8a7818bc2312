using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    /// <summary>
    /// Result of a document delete; the field is returned as a string, not a flag.
    /// </summary>
    public class DeleteDocumentResponse : BaseResponse
    {
        public string deletedocument { get; set; }
    }

    /// <summary>
    /// Base model to delete form I9 documents
    /// </summary>
    public class FormI9DocumentDeleteRequest
    {

        /// <summary>
        /// Document id to delete document
        /// </summary>
        public string documentId { get; set; }

    }
}
