/*
 * Backs a page where a candidate uploads, lists, views and deletes diploma or certificate
 * documents, and it also drives the page's job-offer labels and tag updates. The constructor
 * copies the certificate names from the profile service's state-level document list into the
 * drop-down list. Upload turns the chosen index into a certificate name and then a code, sends the
 * request, and saves each returned document under that code. GetDiplomas fills diplomaList from
 * the profile details, and GetSASDocumentUrls must run after it, because it builds SASDiplomaList
 * from that list with thumbnail and popup URLs. A subclass at the end exposes the same fields and
 * calls under Pascal-case names.
 */
using Core.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    //This class has methods to Upload ,Access and Delete Diploma
    public class UploadDiplomaVM : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Raw entries filled by GetDiplomas; GetSASDocumentUrls builds its requests from them, and
        /// DeleteDiploma removes from them.
        /// </summary>
        public ObservableCollection<DiplomaList> diplomaList;
        /// <summary>
        /// Rebuilt on each GetSASDocumentUrls call, with one entry per capped diplomaList entry
        /// that also carries thumbnailUrl and popupUrl.
        /// </summary>
        public ObservableCollection<DiplomaList> SASDiplomaList;
        public DiplomaList newDiploma;
        /// <summary>
        /// Replaced in LoadCertificateTypes by the service's own list; setSelectedCertificateName
        /// indexes it by selectedIndex, and the other helpers search it by name or code.
        /// </summary>
        public List<ServiceModels.StateLevelDocuments> StateLevelDocumentsList = new List<ServiceModels.StateLevelDocuments>();
        /// <summary>
        /// Filled by setCodeFromStateLevelDocuments and sent as the "DiplomaCode" attribute on
        /// upload and on the local save.
        /// </summary>
        private string code = string.Empty;
        private string diplomaName;
        private bool _updateAvailable;
        private string savetext;
        public bool isDiplomaUploading;
        private ObservableCollection<string> certificatetypeList;
        private string _selectedDipCertificate;
        /// <summary>
        /// Holds the last non-empty selection that SelectedDipCertificate replaced.
        /// </summary>
        public string prevSelectedDipCertificate = string.Empty;
        /// <summary>
        /// Starts at -1, meaning nothing is selected; it must be a valid index into
        /// StateLevelDocumentsList before Upload runs against a non-empty list, since it is used as
        /// an index directly.
        /// </summary>
        public int selectedIndex = -1;
        #endregion Fields

        #region ctor

        public UploadDiplomaVM()
        {
            diplomaList = new ObservableCollection<DiplomaList>();
            SASDiplomaList = new ObservableCollection<DiplomaList>();
            newDiploma = new DiplomaList();
            // The certificate names are built only once here, from whatever list the service holds
            // at construction time.
            LoadCertificateTypes();
            UpdateAvailable = true;
        }

        #endregion ctor

        #region Properties

        public bool UpdateAvailable
        {
            get { return _updateAvailable; }
            set
            {
                _updateAvailable = value;
                OnPropertyChanged("UpdateAvailable");
            }
        }

        public string SaveText
        {
            get
            {
                return savetext;
            }
            set
            {
                savetext = value;
                OnPropertyChanged("SaveText");
            }
        }

        public ObservableCollection<string> CertificatetypeList
        {
            get
            {
                return certificatetypeList;
            }
            set
            {
                // Listeners are notified only when a different collection instance is assigned,
                // not when items inside it change.
                if (certificatetypeList != value)
                {
                    certificatetypeList = value;
                    OnPropertyChanged("CertificatetypeList");
                }
            }
        }

        public string SelectedDipCertificate
        {
            get
            {
                return _selectedDipCertificate;
            }
            set
            {
                if (_selectedDipCertificate != value)
                {
                    // The old value is read through the getter, and only a non-empty old value is
                    // kept, so clearing the selection leaves the earlier previous value in place.
                    if (!string.IsNullOrEmpty(SelectedDipCertificate))
                    {
                        prevSelectedDipCertificate = SelectedDipCertificate;
                    }
                    _selectedDipCertificate = value;
                    OnPropertyChanged("SelectedDipCertificate");
                }
            }
        }

        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
                OnPropertyChanged("Code");
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Uploads diploma or license depending on the request and returns a list of Document.
        /// </summary>
        public async Task<List<ServiceModels.Document>> Upload(Models.DocumentRequest docreq, string localUrl)
        {
            // Stays null when the request or its document is missing, so callers can receive null.
            List<ServiceModels.Document> profileList = null;

            if (docreq != null && docreq.document != null)
            {
                // A new dictionary is assigned on every call, so any attributes the caller had
                // already put on the document are dropped.
                docreq.document.documentAttributesList = new Dictionary<string, string>();
                //Set the selected certificate name for the UploadRequest
                setSelectedCertificateName();
                //Retreieve the document code from StateLevelDocumentsList by
                //selecting the appropriate slected certificate name
                setCodeFromStateLevelDocuments();
                // The two calls above must run first: the index picks the name and the name picks
                // Code; "Others" gives an empty code, and if no name matches, Code keeps its
                // earlier value.
                docreq.document.documentAttributesList.Add("DiplomaCode", Code);
                profileList = await Business.ProfileService.Instance().UploadDiploma(docreq);

                Models.profileDocuments document = new Models.profileDocuments();

                //We will get only one document as a response
                foreach (ServiceModels.Document s3place in profileList)
                {
                    // Each returned document is saved locally under the same code; if the response
                    // is empty nothing is saved, yet IsDiplomaPresent below is still set to true.
                    document.Url = s3place.documentUrl;
                    document.DocumentAttributes = new System.Collections.Generic.Dictionary<string, string>();
                    document.DocumentAttributes.Add("DiplomaCode", Code);
                    Business.ProfileService.Instance().SaveDiploma(document);
                }
                Business.ProfileService.Instance().IsDiplomaPresent = true;
            }
            return profileList;
        }

        /// <summary>
        /// Loads the certificate types to the drop down.
        /// </summary>
        private void LoadCertificateTypes()
        {
            // Reset first so the field is never left pointing at an older list; when the service
            // has no documents, CertificatetypeList is not assigned here at all.
            StateLevelDocumentsList = new List<ServiceModels.StateLevelDocuments>();
            if (IsStateLevelCertificateUploadAvailable())
            {
                StateLevelDocumentsList = Business.ProfileService.Instance().StateLevelDocumentsList;
                CertificatetypeList = new ObservableCollection<string>();

                if (StateLevelDocumentsList != null && StateLevelDocumentsList.Count() > 0)
                {
                    foreach (ServiceModels.StateLevelDocuments document in StateLevelDocumentsList)
                    {
                        CertificatetypeList.Add(document.name);
                    }
                }
            }
        }

        public bool IsStateLevelCertificateUploadAvailable()
        {
            // True only when the service's list exists and has at least one entry.
            if (Business.ProfileService.Instance().StateLevelDocumentsList != null && Business.ProfileService.Instance().StateLevelDocumentsList.Count() > 0)
            {
                return true;
            }
            return false;
        }

        public string GetLeftBarButtonImageName(EventFlow eventFlow)
        {
            // These two flows get a back-chevron image; every other flow gets a single icon-font
            // character instead of a file name.
            if (eventFlow == EventFlow.FromJobOfferToProfile || eventFlow == EventFlow.EditCertificate)
            {
                return "chevron_left_black.svg";
            }
            else
            {
                return "\ue5cd";
            }
        }

        public string GetHeaderName(EventFlow eventFlow, List<Models.ApplicableTagModel> _documentRequiredForJob)
        {
            string headerName;
            // The header flows are FromJobOfferToProfile and EditJobApplyCertificate, which differ
            // from the EditCertificate flow used for the left bar button.
            if (eventFlow == EventFlow.FromJobOfferToProfile || eventFlow == EventFlow.EditJobApplyCertificate)
            {
                string docCode = getDocumentCodeFromList(_documentRequiredForJob);
                if (string.IsNullOrWhiteSpace(docCode))
                {
                    headerName = Localize.GetString("res_can_profile_addCertificates_headingLabel");
                }
                else
                {
                    // For example, a tapped diploma tag with code "X1" gives the localized upload
                    // heading, then a space, then "X1".
                    headerName = Localize.GetString("res_can_profile_upload_headingLabel") + " " + docCode;
                }
            }
            else
            {
                headerName = Localize.GetString("res_can_profile_addCertificates_headingLabel");
            }
            return headerName;
        }

        public string getDocumentCodeFromList(List<Models.ApplicableTagModel> _documentRequiredForJob)
        {
            if (_documentRequiredForJob != null)
            {
                foreach (Models.ApplicableTagModel applicableTagModel in _documentRequiredForJob)
                {
                    // The first tag that is both a German-diploma step and tapped wins; a null
                    // list or no match gives an empty string, and the caller then shows the
                    // generic heading.
                    if (applicableTagModel.TagType == WorkFlowStepType.GERMAN_DIPLOMA && applicableTagModel.Tapped)
                    {
                        return applicableTagModel.Code;
                    }
                }
            }
            return string.Empty;
        }

        public string SetSaveButtonTextAccordingtoPendingDocs(List<Models.ApplicableTagModel> _documentsRequiredToApplyJob)
        {
            string text = string.Empty;
            // The localized label is written to SaveText as a side effect and the method itself
            // always returns an empty string; any other enum value leaves SaveText unchanged.
            switch (Business.JobOfferService.Instance().GetJobApplyText(_documentsRequiredToApplyJob, WorkFlowStepType.GERMAN_DIPLOMA))
            {
                case SaveTextType.NEXT:
                    SaveText = Localize.GetString("res_cand_Profile_Exp_next");
                    break;

                case SaveTextType.SAVE:
                    SaveText = Localize.GetString("res_can_10_jobOffers_uploadID_saveBtn");
                    break;

                case SaveTextType.APPLY:
                    SaveText = Localize.GetString("res_can_10_jobOffers_uploadID_applyBtn");
                    break;
            }

            return text;
        }

        public void UpdateDocumentTagStatus(Models.ApplicableTagModel currentApplicableDoc)
        {
            // The compliance flag is raised before the job offer's tag for this document is marked
            // as awaiting review.
            Business.ProfileService.Instance().IsComplianceUpdated = true;
            Business.JobOfferService.Instance().UpdateJobOfferTagsofDocuments(currentApplicableDoc.TagID, CandidateComplianceStatus.AwaitingReview);
        }

        public void UpdateDocumentCandidateTagStatus()
        {
            //Update the Tag Status
            Business.ProfileService.Instance().IsComplianceUpdated = true;

            // Fire-and-forget: the method returns before the compliances are refreshed, and a
            // failure is only logged, never passed back to the caller.
            Task.Run(async () =>
            {
                try
                {
                    // The runtime type name is passed on, so an instance of the subclass below
                    // reports "UploadDiplomaVm" rather than the base name.
                    await Business.ProfileService.Instance().GetCandidateCompliances(true, this.GetType().Name);
                }
                catch (Exception ex)
                {
                    Core.Logger.Log("Upload DiplomaVM", ex, Utilities.AppLogLevel.Error);
                }
            });
        }

        public bool IsDocumentMandatoryForJobApply()
        {
            return Business.JobOfferService.Instance().GetCandidateJobOfferCardData().IsDocumentMandatoryForJobApply;
        }

        //Delete the diploma/license and removes it from the list.
        public async Task DeleteDiploma(Models.DeleteDocument doc, string url)
        {
            // A failed server delete is swallowed, and the entry is still removed from the local
            // certificate record and from diplomaList below.
            try
            {
                await Business.ProfileService.Instance().DeleteDocument(doc);
            }
            catch (Exception)
            {

            }
            Models.profileDocuments document = new Models.profileDocuments();
            document.Url = doc.documentUrl;
            // Matches on the exact URL and takes the first match.
            var docToRemove = diplomaList.Where(t => t.diplomaUrl == doc.documentUrl).FirstOrDefault();
            await Business.ProfileService.Instance().UpdateLocalCertificate(docToRemove.DiplomaCode, 7, string.Empty);
            diplomaList.Remove(docToRemove);

        }
        //Get Diploma/ Licence from Profile Details.
        public async Task GetDiplomas()
        {
            // Cleared first so that repeated visits to the page do not duplicate entries.
            diplomaList.Clear();
            List<Models.profileDocuments> list = new List<Models.profileDocuments>();
            list = Business.ProfileService.Instance().ProfileDetails.profileDocumentsUrlList;

            //When user comes back again to the diplompage, profile documents will be null'
            if (list == null || list.Count <= 0)
            {
                //This will avoid new API call everytime entering the page.
                await Business.ProfileService.Instance().GetProfileDetails();
                // Profile details are fetched only when the cached list is null or empty, and the
                // list is then read again from the refreshed details.
                list = Business.ProfileService.Instance().ProfileDetails.profileDocumentsUrlList;
            }

            int counter = 1;
            // The null fallback keeps the loop from throwing when the profile still has no
            // document list after the fetch.
            foreach (Models.profileDocuments document in list ?? new List<Models.profileDocuments>())
            {
                // At most 20 entries are added; the counter rises only for documents that have a
                // URL, so entries without a URL do not count toward the cap.
                if (counter <= Convert.ToInt32("20"))
                {
                    string code = string.Empty;
                    Models.MediaType mType = Models.MediaType.Image;
                    if (!string.IsNullOrEmpty(document.Url))
                    {
                        Int32 lastIndex = document.Url.LastIndexOf('.');
                        // The extension is the text after the last dot, so "a/b/cert.PNG" gives
                        // "PNG" and the entry becomes an Image; a URL with no dot has lastIndex
                        // -1, so the whole URL is treated as the extension and the entry becomes a
                        // Pdf.
                        string extension = document.Url.Substring(lastIndex + 1, document.Url.Length - lastIndex - 1);
                        if (IsDocTypeConvertableToThumbnail(extension))
                        {
                            mType = Models.MediaType.Image;
                        }
                        else
                        {
                            mType = Models.MediaType.Pdf;
                        }

                        // DiplomaCode is taken from the document name, and Extension comes from
                        // the local code variable, which is always empty here.
                        diplomaList.Add(new DiplomaList()
                        {
                            diplomaUrl = document.Url,
                            DiplomaCode = document.DocumentName,
                            FromServer = true,
                            InServer = true,
                            DiplomaType = mType,
                            Extension = code
                        });
                        counter += 1;
                    }
                }
            }
        }

        private bool IsDocTypeConvertableToThumbnail(string fileExtension)
        {
            // Only these four extensions, compared without regard to case, count as images that
            // can have thumbnails.
            if (string.Equals(fileExtension, "jpeg", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fileExtension, "jpg", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fileExtension, "png", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fileExtension, "bmp", StringComparison.OrdinalIgnoreCase)
                )
            {
                return true;
            }
            return false;
        }

        public async Task GetSASDocumentUrls()
        {
            SASDiplomaList.Clear();
            Models.DocumentUrlList requestDocumentlist = new Models.DocumentUrlList();
            requestDocumentlist.documentUrl = new List<string>();
            Models.DocumentUrlList requestThumbnaildocumentlist = new Models.DocumentUrlList();
            requestThumbnaildocumentlist.documentUrl = new List<string>();
            Models.SASUrlModel sasthumb = new Models.SASUrlModel();
            // Every plain URL goes into one batch request, with no cap of 20 applied.
            foreach (DiplomaList cert in diplomaList)
            {
                requestDocumentlist.documentUrl.Add(cert.diplomaUrl);
            }

            foreach (DiplomaList cert in diplomaList)
            {
                Int32 lastIndex = cert.diplomaUrl.LastIndexOf('.');
                string extension = cert.diplomaUrl.Substring(lastIndex + 1, cert.diplomaUrl.Length - lastIndex - 1);
                if (IsDocTypeConvertableToThumbnail(extension))
                {
                    // Thumbnails are expected next to the original with a "_thumbnail" suffix, so
                    // "x/cert.jpg" becomes "x/cert_thumbnail.jpg".
                    string nonsasThumbnailUrl = cert.diplomaUrl.Substring(0, lastIndex) + "_thumbnail." + extension;
                    requestThumbnaildocumentlist.documentUrl.Add(nonsasThumbnailUrl);
                }
            }

            if (requestThumbnaildocumentlist.documentUrl.Count > 0)
            {
                // A thumbnail failure is ignored and sasthumb keeps the new model, so if its
                // Document is null every image falls back to the full-size SAS URL below.
                try
                {
                    sasthumb = await Business.ProfileService.Instance().GetSASDocumentUrls(requestThumbnaildocumentlist);
                }
                catch { }
            }

            if (requestDocumentlist.documentUrl.Count > 0)
            {
                // Unlike the thumbnail request, this call is not wrapped, so a failure here
                // reaches the caller.
                Models.SASUrlModel sasurl = await Business.ProfileService.Instance().GetSASDocumentUrls(requestDocumentlist);
                int counter = 1;
                foreach (DiplomaList cert in diplomaList)
                {
                    // The same cap of 20 as GetDiplomas, applied over diplomaList in the same
                    // order.
                    if (counter <= Convert.ToInt32("20"))
                    {
                        string sasUrl = string.Empty;
                        if (sasurl.Document != null)
                        {
                            // The first response entry whose DocumentUrl contains the plain URL is
                            // taken, and the result is null when nothing matches.
                            sasUrl = sasurl.Document.Where(t => t.DocumentUrl.Contains(cert.diplomaUrl)).FirstOrDefault()?.sasUrl;
                        }
                        Int32 lastIndex = cert.diplomaUrl.LastIndexOf('.');
                        string extension = cert.diplomaUrl.Substring(lastIndex + 1, cert.diplomaUrl.Length - lastIndex - 1);
                        string nonsasThumbnailUrl = string.Empty;
                        if (IsDocTypeConvertableToThumbnail(extension))
                        {
                            nonsasThumbnailUrl = cert.diplomaUrl.Substring(0, lastIndex) + "_thumbnail." + extension;

                            string sasUrlThumb = string.Empty;
                            if (sasthumb.Document != null)
                            {
                                sasUrlThumb = sasthumb.Document.Where(t => t.DocumentUrl.Contains(nonsasThumbnailUrl)).FirstOrDefault()?.sasUrl;
                            }
                            // When no thumbnail SAS URL was found, the full-size SAS URL is used
                            // for the thumbnail as well.
                            if (string.IsNullOrWhiteSpace(sasUrlThumb))
                            {
                                sasUrlThumb = sasUrl;
                            }
                            SASDiplomaList.Add(new DiplomaList()
                            {
                                diplomaUrl = cert.diplomaUrl,
                                DiplomaCode = cert.DiplomaCode,
                                FromServer = true,
                                InServer = true,
                                Extension = cert.Extension,
                                DiplomaType = cert.DiplomaType,
                                thumbnailUrl = sasUrlThumb,
                                popupUrl = sasUrl

                            });
                        }
                        else
                        {
                            // Non-image documents get a fixed PDF icon as the thumbnail, while the
                            // popup still uses the SAS URL.
                            SASDiplomaList.Add(new DiplomaList()
                            {
                                diplomaUrl = cert.diplomaUrl,
                                DiplomaCode = cert.DiplomaCode,
                                FromServer = true,
                                InServer = true,
                                Extension = cert.Extension,
                                DiplomaType = cert.DiplomaType,
                                thumbnailUrl = "pdficons.png",
                                popupUrl = sasUrl

                            });
                        }
                        counter += 1;
                    }
                }
            }
        }

        public async Task<Models.AppliedOfferDetails> ApplyJobOffer()
        {
            return await Business.JobOfferService.Instance().ApplyJobOffer();
        }

        public bool IsComplianceRequired()
        {
            Models.JobOffer jobOffer = Business.JobOfferService.Instance().GetCandidateJobOfferCardData();
            // Compliance is required whenever the current job offer has any tags at all.
            if (jobOffer.tags != null && jobOffer.tags.Count() > 0)
            {
                return true;
            }
            return false;
        }

        public bool ShouldNavigateToComplaince()
        {
            return Business.JobOfferService.Instance().GetCandidateJobOfferCardData().HasCompletedCompliance;
        }

        #endregion Methods

        #region StateLevelCertificate

        public void setSelectedCertificateName()
        {
            if (StateLevelDocumentsList != null && StateLevelDocumentsList.Count > 0)
            {
                // Copies the name at selectedIndex into the selection, which also records the
                // previous selection.
                SelectedDipCertificate = StateLevelDocumentsList[selectedIndex].name;
            }
        }

        /// <summary>
        /// Get Document Code According to Selected Certificate.
        /// </summary>

        public void setCodeFromStateLevelDocuments()
        {
            foreach (ServiceModels.StateLevelDocuments stateLevelDocument in StateLevelDocumentsList)
            {
                // Exact name match; the loop does not stop at the first match, so if names repeat,
                // the last match sets Code.
                if (stateLevelDocument.name.Equals(SelectedDipCertificate))
                {
                    Code = string.Equals(SelectedDipCertificate, "Others") ? string.Empty : stateLevelDocument.code;
                }
            }
        }

        public int getIndexFromStateLevelDocumentsCode(string docCode)
        {
            // Returns the position of the first entry whose code matches and stores it in
            // selectedIndex; when nothing matches it returns -1 and leaves selectedIndex
            // unchanged.
            int index = 0;
            foreach (ServiceModels.StateLevelDocuments stateLevelDocument in StateLevelDocumentsList)
            {
                if (stateLevelDocument.code.Equals(docCode))
                {
                    selectedIndex = index;
                    return index;
                }
                index++;
            }
            return -1;
        }

        #endregion StateLevelCertificate
    }
}

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    /// <summary>
    /// UploadDiplomaVM as the diploma pages name its members: the same lists and calls under
    /// their Pascal-case names, and a constructor that takes the page's flow.
    /// </summary>
    public class UploadDiplomaVm : UploadDiplomaVM
    {
        public UploadDiplomaVm()
        {
        }

        /// <summary>
        /// The flow argument is accepted but not used; construction is the same as the
        /// parameterless constructor.
        /// </summary>
        public UploadDiplomaVm(EventFlow flow) : this()
        {
        }

        /// <summary>
        /// These members are only views over the base fields and methods, so both sets of names
        /// read and write the same state.
        /// </summary>
        public ObservableCollection<DiplomaList> DiplomaList => diplomaList;
        public ObservableCollection<DiplomaList> SasDiplomaList => SASDiplomaList;
        public DiplomaList NewDiploma { get => newDiploma; set => newDiploma = value; }
        public bool IsDiplomaUploading { get => isDiplomaUploading; set => isDiplomaUploading = value; }
        public int SelectedIndex { get => selectedIndex; set => selectedIndex = value; }
        public string GetDocumentCodeFromList(List<Models.ApplicableTagModel> documentRequiredForJob) => getDocumentCodeFromList(documentRequiredForJob);
        public int GetIndexFromStateLevelDocumentsCode(string docCode) => getIndexFromStateLevelDocumentsCode(docCode);
        public Task GetSasDocumentUrls() => GetSASDocumentUrls();
    }
}
