/*
 * Backs the CV upload screen. The one-item CVList is rebuilt from the profile held by the
 * ProfileService singleton, which is fetched again when it has no CV URLs, and in GetCvList the
 * stored URLs are swapped for SAS URLs from a single batch request. Upload and delete go through
 * ProfileService and then update its CvPresent and compliance flags. Job-offer questions are
 * answered from the card data that JobOfferService returns.
 */
using System;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Core.Base;
using Xamarin.Forms;
using DraveRel.Utilities;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using ImageCircle.Forms.Plugin.Abstractions;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Utilities;
using DraveRel.Candidate.ServiceModels;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    public class UploadCVVM : BaseViewModel
    {
        /// <summary>
        /// Cleared and refilled by UpdateCVList and GetCvList. Both add only the first profile CV,
        /// so it never holds more than one entry after either call.
        /// </summary>
        public ObservableCollection<CV> CVList;
        string newHeaderTab;
        /// <summary>
        /// This setter and the other plain setters below raise a change notification on every
        /// assignment, even when the value is the same.
        /// </summary>
        public string NewHeaderTab { get { return newHeaderTab; } set { newHeaderTab = value; OnPropertyChanged("NewHeaderTab"); } }
        ImageSource crossbutton;
        public ImageSource Crossbutton { get => crossbutton; set { crossbutton = value; OnPropertyChanged("Crossbutton"); } }
        string cameraIcon;
        public string CameraIcon
        {
            get => cameraIcon;
            set
            {
                cameraIcon = value;
                OnPropertyChanged("CameraIcon");
            }
        }
        bool diplomaPresent;
        public bool isCVUploading;
        /// <summary>
        /// Unlike the other properties, this one notifies only when the value actually changes, so
        /// assigning the same value again does not refresh bindings.
        /// </summary>
        public bool DiplomaPresent
        {
            get => diplomaPresent;
            set
            {
                if (diplomaPresent != value)
                {
                    diplomaPresent = value;
                    OnPropertyChanged("DiplomaPresent");
                }
            }
        }
        bool profileUnverified_AlertMessage_CvUpdate;
        public bool ProfileUnverified_AlertMessage_CvUpdate { get { return profileUnverified_AlertMessage_CvUpdate; } set { profileUnverified_AlertMessage_CvUpdate = value; OnPropertyChanged("ProfileUnverified_AlertMessage_CvUpdate"); } }
        /// <summary>
        /// The DiplomaPresent value is read from ProfileService once, here, and is not refreshed
        /// later by this class.
        /// </summary>
        public UploadCVVM()
        {
            CVList = new ObservableCollection<CV>();
            DiplomaPresent = ProfileService.Instance().IsDiplomaPresent;
            SetUIBasedOnConfig();
        }

        /// <summary>
        /// Uploads CV 
        /// </summary>
        /// <param name="doc">Document.</param>
        /// <param name="localUrl">Local URL</param>
        public async Task UploadCurriculumVitae(DocumentRequest doc, string localUrl)
        {
            // The upload result is a collection, and each entry's documentUrl is saved in turn,
            // one await after another.
            var returnResult = await ProfileService.Instance().UploadCV(doc);
            foreach (var item in returnResult)
            {
                await ProfileService.Instance().SaveCV(item.documentUrl);
            }
            // This is set only after every save has completed. If UploadCV or any SaveCV call
            // throws, the flag stays unchanged.
            ProfileService.Instance().CvPresent = true;
        }

        /// <summary>
        /// Checks whether a document is mandatory to apply for the current job offer
        /// </summary>
        /// <returns><c>true</c>, if a document is mandatory for job apply, <c>false</c> otherwise.</returns>
        public bool IsDocumentMandatoryForJobApply()
        {
            // Defaults to false when there is no current job offer card.
            bool isDocument = false;
            var jobOffer = JobOfferService.Instance().GetCandidateJobOfferCardData();
            if (jobOffer != null)
            {
                isDocument = jobOffer.IsDocumentMandatoryForJobApply;
            }
            return isDocument;

        }
        
        /// <summary>
        /// Calls Profile Service 
        /// </summary>
        public void CallProfileService()
        {
            try
            {
                // The returned task is not awaited, so this method returns before the profile
                // details arrive.
                ProfileService.Instance().GetProfileDetails();
            }
            catch (Exception exception)
            {
                Logger.Log(" UploadCV  - FetchProfile", exception, AppLogLevel.Error);

            }
        }

        public string SetSaveButtonTextAccordingtoPendingDocs(List<ApplicableTagModel> _documentsRequiredToApplyJob)
        {
            // Maps the apply-text type for compliance steps to a localized button label. Any value
            // not listed leaves the label as an empty string.
            var buttonType = JobOfferService.Instance().GetJobApplyText(_documentsRequiredToApplyJob, WorkFlowStepType.ComplianceSteps);
            string saveButtonText = string.Empty;
            switch (buttonType)
            {
                case SaveTextType.saveReturnToComp:
                    saveButtonText = Localize.GetString("res_cand_Profile_Exp_next");
                    break;

                case SaveTextType.saveStayOnPage:
                    saveButtonText = Localize.GetString("res_can_10_jobOffers_uploadID_saveBtn");
                    break;

                case SaveTextType.saveAndSubmitApplication:
                    saveButtonText = Localize.GetString("res_can_10_jobOffers_uploadID_applyBtn");
                    break;
            }
            return saveButtonText;
        }

        /// <summary>
        /// Delete Curriculum Vitae
        /// </summary>
        /// <param name="doc">Document to be deleted</param>
        /// <param name="url">Candidate CV url</param>
        public async Task DeleteCurriculumVitae(DeleteDocument doc, string url)
        {
            try
            {
               // Failures of the server delete are caught and ignored.
               await  ProfileService.Instance().DeleteDocument(doc);
            }
            catch (Exception)
            {
              
            }

            // The local removal runs whether or not the server delete succeeded.
            ProfileService.Instance().RemoveCV(url);  
        }

        /// <summary>
        /// Marks the compliance as updated and sets the status of the given document tag to draft
        /// </summary>
        /// <param name="currentApplicableDoc">Document that was deleted / uploaded</param>

        public void UpdateDocumentTagStatus(ApplicableTagModel currentApplicableDoc)
        {
            // The compliance-updated flag is set before the document's tag is moved to Draft in
            // the job offer data.
            ProfileService.Instance().IsComplianceUpdated = true;
            JobOfferService.Instance().UpdateJobOfferTagsofDocuments(currentApplicableDoc.TagID,CandidateComplianceStatus.Draft);
        }

        /// <summary>
        /// Marks the compliance as updated and refreshes the candidate compliances in the background
        /// </summary>

        public void UpdateDocumentCandidateTagStatus()
        {
            ProfileService.Instance().IsComplianceUpdated = true;
            // Fire-and-forget: the method returns at once, the compliances are reloaded in the
            // background with this class's name passed along, and any error is only logged.
            Task.Run(async () =>
            {
                try
                {
                    await ProfileService.Instance().GetCandidateCompliances(true, this.GetType().Name);
                }
                catch (Exception exception)
                {
                    Logger.Log("Upload CV", exception, AppLogLevel.Error);
                }
            });
           
          
        }

        /// <summary>
        /// Updated the List of CVs
        /// </summary>
        public async Task UpdateCVList()
        {
            // Uses the stored URLs as they are, with no SAS lookup. Profile details are reloaded
            // only when the cached list is null or empty.
            CVList.Clear();
           List<DocumentUrl> profileCVs=null;
                profileCVs= ProfileService.Instance().ProfileDetails.profilCvUrls;
            if(profileCVs==null||profileCVs.Count<1)
            {
                await ProfileService.Instance().GetProfileDetails();
                profileCVs = ProfileService.Instance().ProfileDetails.profilCvUrls;
            }
            if (profileCVs == null)
            {
                return;
            }

            // The counter grows only when a CV is added, so just the first URL is used. For
            // example, three URLs give one CV with CVCode "1".
            var i = 1;
            foreach (var item in profileCVs)
            {
                if (i < 2)
                {
                    CVList.Add(new CV { CVUrl = item.Url, CVCode = i.ToString(), FromServer = true, InServer = true });
                    i++;
                }
            }
        }


        /// <summary>
        /// Gets list of uploaded CV from server.
        /// </summary>
        public async Task GetCvList()
        {     
            CVList.Clear();

            // Collects every non-empty CV URL and thumbnail URL into one request. Two CVs with
            // thumbnails add four entries.
            DocumentUrlList SASurlDoc = new DocumentUrlList();
            SASurlDoc.documentUrl = new List<string>();

            List<DocumentUrl> profileCVs = null;
            // When ProfileDetails is null, profileCVs stays null and the list is left empty
            // without a fetch.
            if (ProfileService.Instance().ProfileDetails != null)
            {
                profileCVs = ProfileService.Instance().ProfileDetails.profilCvUrls;
                if (profileCVs == null || profileCVs.Count < 1)
                {
                    await ProfileService.Instance().GetProfileDetails();
                    profileCVs = ProfileService.Instance().ProfileDetails.profilCvUrls;
                }
            }

            if (profileCVs != null && profileCVs.Count > 0)
            { 
                foreach (var item in profileCVs)
                {
                    if (!string.IsNullOrEmpty(item.Url))
                    {
                        SASurlDoc.documentUrl.Add(item.Url);
                    }

                    if (!string.IsNullOrEmpty(item.ThumbnailUrl))
                    {
                        SASurlDoc.documentUrl.Add(item.ThumbnailUrl);
                    }
                }

                // One batch call returns the SAS URLs for all collected entries. An empty or null
                // response leaves CVList empty.
                var documentResponse = await ProfileService.Instance().GetSASDocumentUrls(SASurlDoc);

                if (documentResponse != null && documentResponse.Document != null && documentResponse.Document.Count > 0)
                {
                    var i = 1;
                    if (profileCVs != null&&profileCVs.Count>0)
                    {
                        foreach (var item in profileCVs)
                        {
                            if (i < 2)
                            {
                                var sasUrl = string.Empty;
                                var sasThumbNailUrl = string.Empty;

                                if (documentResponse.Document != null && !string.IsNullOrEmpty(item.Url))
                                {
                                    // Picks the first response entry whose DocumentUrl contains
                                    // the stored URL, and does the same for the thumbnail when one
                                    // exists.
                                    sasUrl = documentResponse.Document.Where(t => t.DocumentUrl.Contains(item.Url)).FirstOrDefault().sasUrl;
                                    if (item.ThumbnailUrl != null)
                                    {
                                        sasThumbNailUrl = documentResponse.Document.Where(t => t.DocumentUrl.Contains(item.ThumbnailUrl)).FirstOrDefault().sasUrl;
                                    }
                                }

                                // The extension is taken from the last '.' through the end,
                                // including the dot. For example, "cv.DOCX" gives ".DOCX", which
                                // matches the Word case regardless of letter case.
                                var index = item.Url.LastIndexOf('.');
                                var docType = item.Url.Substring(index, item.Url.Length - index);
                                if (string.Equals(docType, ".pdf", StringComparison.OrdinalIgnoreCase))
                                {
                                    // PDF and Word entries get the SAS URL plus the stored URL in
                                    // CVPrevUrl. Only the image branch also carries the SAS
                                    // thumbnail URL.
                                    CVList.Add(new CV { CVUrl = sasUrl, CVPrevUrl=item.Url, CVCode = i.ToString(), FromServer = true, InServer = true, documentType =MediaType.Pdf });
                                }
                                else if (string.Equals(docType, ".doc", StringComparison.OrdinalIgnoreCase) || 
                                    string.Equals(docType, ".docx", StringComparison.OrdinalIgnoreCase))
                                {
                                    CVList.Add(new CV { CVUrl = sasUrl, CVCode = i.ToString(), CVPrevUrl = item.Url, FromServer = true, InServer = true, documentType = MediaType.WordDocument });
                                }
                                else
                                {
                                    // Any extension other than .pdf, .doc or .docx, for example
                                    // ".png", is treated as an image.
                                    CVList.Add(new CV { CVUrl = sasUrl, CVThumbnailUrl= sasThumbNailUrl, CVPrevUrl = item.Url, CVCode = i.ToString(), FromServer = true, InServer = true, documentType = MediaType.Image });
                                }
                                i++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the job offer.
        /// </summary>
        /// <returns><c>AppliedOfferDetails</c> of the job application.</returns>
        public async Task<AppliedOfferDetails> ApplyJobOffer()
        {
            return await JobOfferService.Instance().ApplyJobOffer();
        }

        /// <summary>
        /// Checks whether compliance is required or not
        /// </summary>
        /// <returns><c>true</c>, if compliance is required, <c>false</c> otherwise.</returns>
        public bool IsComplianceRequired()
        {
            var jobOfferCard = JobOfferService.Instance().GetCandidateJobOfferCardData();
            // Any tag on the current job offer card means compliance is required. Null or empty
            // tags mean it is not.
            if (jobOfferCard.tags != null && jobOfferCard.tags.Count() > 0)
            {
                return true;
            }
            return false;
        }    

        public bool ShouldNavigateToComplaince()
        {
           // Returns the card's HasCompletedCompliance value as it is.
           return JobOfferService.Instance().GetCandidateJobOfferCardData().HasCompletedCompliance;
        }

        /// <summary>
        /// Gets the profile is verified.
        /// </summary>
        /// <returns><c>true</c>, if profile is verified, <c>false</c> otherwise.</returns>
        public bool GetProfileIsVerified()
        {
            // Passes through the verification status held by ProfileService.
            return ProfileService.Instance().GetCandidateVerificationStatus();
        }
    }
}
