/*
 * Uploads a profile photo, shrinking it between failed attempts, and refreshes the profile image.
 * UploadPhotoToServer drives a loop around RetryPhotoUpload, which reports failure only by
 * catching an exception. Between attempts the first page's bytes are replaced in place with a
 * compressed copy, so each retry sends a smaller image. SuccessCropped takes a cropped image
 * stream and hands it to SubmitImage on the main thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.DashBoard.ViewModels;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Core.DependencyServices;
using DraveRel.Utilities;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.DashBoard.Views
{
    public partial class CandidateProfilePage : BaseView
    {
        private async Task UploadPhotoToServer(DocumentRequest documentRequest)
        {
            //Which we're settingPhoto as we take it from galary or Camera or using old image. To compress granularly and reupload until success after failure.
            int maximumNumberOfRetryAttempts = 3;
            // Counts compressions rather than uploads, and only grows when a first page exists.
            int photoUploadRetryAttempts = 0;

            // The upload runs before the counter check, so up to four uploads happen: the first
            // fails, then compressions 1, 2 and 3 each precede another call.
            while (!(await RetryPhotoUpload(documentRequest)) && photoUploadRetryAttempts < maximumNumberOfRetryAttempts)
            {
                if (documentRequest.document.documentPages != null && documentRequest.document.documentPages.Count > 0)
                {
                    documentRequest.document.documentPages.FirstOrDefault().content = DependencyService.Get<ICompressImage>().CompressUploadedImage(documentRequest.document.documentPages.FirstOrDefault().content, "DP");
                    photoUploadRetryAttempts += 1;
                }
            }
            // This depends only on the counter reaching three, not on the result of the last
            // upload.
            if(photoUploadRetryAttempts >= maximumNumberOfRetryAttempts)
            {
                _vm.DeleteImageFromDisk();
            }
        }

        private async Task<bool> RetryPhotoUpload(DocumentRequest documentRequest)
        {
            bool isPhotoUploadSuccess;
            try
            {
                // If content is empty, no upload is made but the method still returns true.
                if (documentRequest != null &&
                    documentRequest.document != null &&
                    documentRequest.document.documentPages != null &&
                    documentRequest.document.documentPages.FirstOrDefault().content != null &&
                    documentRequest.document.documentPages.FirstOrDefault().content.Length > 0
                   )
                {
                    await _vm.Upload(documentRequest);
                }

                // Any exception here also counts as a failed attempt.
                _profileCircleImage.circleimage.Source = _vm.ProfileImageFromCache;

                isPhotoUploadSuccess = true;
            }
            catch (Exception e)
            {
                isPhotoUploadSuccess = false;
                //Trace fileSize logs.
                if (documentRequest != null && documentRequest.document.documentPages.FirstOrDefault().content != null &&
                    documentRequest.document.documentPages.FirstOrDefault().content.Length > 0)
                {
                    // Logs the byte length that failed, to show how far compression had shrunk it.
                    Logger.Log("Profile photoupload failedFileSize :" + documentRequest.document.documentPages[0].content.Length.ToString() + "bytes", e, AppLogLevel.Error, ErrorInducedIn.Client);
                }
            }
            return isPhotoUploadSuccess;
        }

        void SuccessCropped(Stream imageFile)
        {
            // Exceptions from this async lambda cannot reach the caller, so they are logged here.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await SubmitImage(imageFile);
                }
                catch(Exception ex)
                {
                    Logger.Log(("Profile Choose PhotoCrop"), ex, AppLogLevel.Fatal, ErrorInducedIn.Client);
                }
            });
        }
    }
}
