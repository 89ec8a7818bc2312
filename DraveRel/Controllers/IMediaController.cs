/*
 * Declares image retrieval that returns an upload state paired with a MediaFile.
 */
using DraveRel.Enums;
using Plugin.Media.Abstractions;
using System.Threading.Tasks;


namespace DraveRel.Controllers
{
    public interface IMediaController
    {
        Task<(UploadStateEnum UploadState, MediaFile UploadedIamgeDetails)> RetrieveImageAsync();
    }
}
