/*
 * Sends the candidate's media uploads and removals to the profile back end, each under the
 * candidate id read from settings at call time. Most calls go through PostValidated. The
 * cancellable upload calls the client directly so it can pass the token, then checks the answer's
 * Responses itself. Each upload returns the part of the answer its caller needs: the document list
 * or a single document id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Utilities;
using Document = DraveRel.Candidate.ServiceModels.Document;

namespace DraveRel.Candidate.Data
{
    /// <summary>
    /// Uploads and removes the candidate's documents, video and screenshots through the profile
    /// client; every path is under the signed-in candidate.
    /// </summary>
    public class MediaServiceAgent : ServiceAgent, IMediaServiceAgent
    {
        private static RestClient Client => RestClientFactory.Client(AppService.Profile);

        /// <summary>
        /// Every template gets exactly one path parameter, the signed-in candidate id, and no query
        /// list.
        /// </summary>
        private static Uri Url(string template) => UriFactory.GetUri(template, null, new List<string> { Settings.getSettings("candidateId") });

        /// <summary>
        /// Builds the URL from the template at call time, so a sign-in between calls changes the id
        /// used.
        /// </summary>
        private Task<T> Post<T>(string template, object body) where T : BaseResponse => PostValidated<T>(Client, Url(template), body);

        public async Task<List<Document>> UploadVideo(DocumentRequest doc)
        {
            return (await Post<UploadDocumentResponse>(Profile.UploadVideo, doc)).documents;
        }

        public async Task<List<Document>> UploadDocument(DocumentRequest doc)
        {
            return (await Post<UploadDocumentResponse>(Profile.UploadDocument, doc)).documents;
        }

        public async Task<List<Document>> UploadDocument(DocumentRequest doc, CancellationToken token)
        {
            // Same endpoint as the other overload. The token is handed to the client's PostAsync,
            // and the answer is then checked here because this path bypasses PostValidated.
            var response = await Client.PostAsync<DocumentRequest, UploadDocumentResponse>(Url(Profile.UploadDocument), doc, token);
            ValidateResponse(response.Responses);
            return response.documents;
        }

        public async Task<string> UploadI9VerificationFormDocument(DocumentRequest doc)
        {
            // Only the stored form document's id is returned.
            return (await Post<FormI9DocumentResponse>(Profile.UploadI9VerificationFormDocument, doc)).documentId;
        }

        public async Task DeleteDiploma(DeleteDocument doc)
        {
            // The answer is read as DeleteDocumentResponse, but only its validation matters;
            // nothing else is kept.
            await Post<DeleteDocumentResponse>(Profile.RemoveDocument, doc);
        }

        public async Task DeleteI9VerificationFormDocument(FormI9DocumentDeleteRequest formI9DocumentDeleteRequest)
        {
            await Post<BaseResponse>(Profile.RemoveI9VerificationFormDocument, formI9DocumentDeleteRequest);
        }

        public async Task<bool> UploadScreenshot(DraveRel.ServiceModels.SubmitScreenShotRequest candidateScreenshot)
        {
            // Returns true once the post has completed.
            await Post<BaseResponse>(Profile.UploadScreenshot, candidateScreenshot);
            return true;
        }
    }
}
