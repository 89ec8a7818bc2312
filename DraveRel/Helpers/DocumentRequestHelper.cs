using System.Collections.Generic;
using System.IO;
using DraveRel.Candidate.Models;
using Plugin.Media.Abstractions;

namespace DraveRel.Helpers
{
    /// <summary>
    /// Wraps a photographed document in an upload request of one page.
    /// </summary>
    public static class DocumentRequestHelper
    {
        /// <summary>
        /// Null when there is no photo to send.
        /// </summary>
        public static DocumentRequest CreateImageRequest(MediaFile image, string documentType)
        {
            if (image == null)
                return null;

            using (var stream = new MemoryStream())
            {
                image.GetStream().CopyTo(stream);
                return new DocumentRequest
                {
                    document = new Document
                    {
                        documentType = documentType,
                        mediaType = "image/jpeg",
                        documentPages = new List<DocumentPage> { new DocumentPage { content = stream.ToArray() } }
                    }
                };
            }
        }
    }
}
