using DraveRel.Candidate.Models;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>
    /// Item shown in the CV list. Entries loaded from the profile have both FromServer and InServer
    /// set to true.
    /// </summary>
    public class CV
    {
        public string CVUrl { get; set; }
        public string CVPrevUrl { get; set; }
        public string CVThumbnailUrl { get; set; }
        public string CVCode { get; set; }
        /// <summary>
        /// For existing CV.
        /// </summary>
        /// <value><c>true</c> if from server; otherwise, <c>false</c>.</value>
        public bool FromServer { get; set; }
        /// <summary>
        /// For the CV which in present in the server/ DB
        /// </summary>
        /// <value><c>true</c> if in server; otherwise, <c>false</c>.</value>
        public bool InServer { get; set; }
        public MediaType documentType { get; set; }
        /// <summary>
        /// For new CV this is the local generated id
        /// </summary>
        /// <value>The file path.</value>
        public string FilePath { get; set; }
        public string UploadedId { get; set; }
        public UploadDocumentPageNumber PageNumber { get; set; }
    }
}
