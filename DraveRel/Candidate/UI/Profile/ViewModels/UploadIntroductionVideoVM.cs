/*
 * Sends a recorded video through the profile service and passes the server's document list back to
 * the caller, setting the profile's video flag only on a non-empty result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>Sends the recorded introduction video and marks the profile as having one.</summary>
    public class UploadIntroductionVideoVM : BaseViewModel
    {
        public async Task<List<ServiceModels.Document>> Upload(DocumentRequest documentRequest)
        {
            var documents = await ProfileService.Instance().UploadVideo(documentRequest);
            // A null or empty list leaves the flag unset, and the caller still gets that same
            // result to judge the upload by.
            if (documents != null && documents.Count > 0)
                ProfileService.Instance().UpdateVideoUploadedFlag();
            return documents;
        }
    }
}
