/*
 * Defines two request shapes that carry a job contract. SignJobContractRequest identifies the
 * offer, candidate, language, order and request, then carries the document as a URL and as raw
 * bytes, with a type, media type and extension. JobOfferContractRequest holds the same document
 * fields without the offer, candidate and language ids.
 */
namespace DraveRel.Candidate.ServiceModels
{
    public class SignJobContractRequest
    {
        public int OfferId { get; set; }
        public int candidateId { get; set; }
        public int languageId { get; set; }
        public int jobOrderId { get; set; }
        public int requestId { get; set; }
        public string contractUrl { get; set; }

        public byte DocumentType { get; set; }
        public string DocumentURL { get; set; }
        public byte mediaType { get; set; }
        public byte[] Content { get; set; }
        public string Extension { get; set; }
    }

    public class JobOfferContractRequest
    {
        public int jobOrderId { get; set; }

        public int requestId { get; set; }

        public string contractUrl { get; set; }

        public byte documentType { get; set; }

        public string documentURL { get; set; }

        public byte mediaType { get; set; }

        public byte[] content { get; set; }

        public string extension { get; set; }
    }
}
