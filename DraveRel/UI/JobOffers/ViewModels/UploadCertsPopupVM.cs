/*
 * Drives a popup that lists the certificates a job offer asks for and lets the candidate upload or
 * delete a document for each. The constructor pairs every requested tag with the candidate's
 * stored profile document of the same name to build the rows, then picks header and footer texts.
 * Upload and delete commands are keyed by definition id; each looks up the row and its tag,
 * changes both statuses, and writes the result through ProfileService.UpdateLocalCertificate. The
 * cancellation source created for each upload is shared with the delete path, which cancels a
 * running upload. CloseEnabled is cleared at the start of either operation and set again at its
 * end.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Core.DependencyServices;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.Helpers;
using static DraveRel.ServiceModels.CandidateJobOffersResponse;
using DraveRel.Utilities;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.ViewModels
{
    public class UploadCertsPopupVM : BaseViewModel
    {
        private string headerTitle;
        private string footerTitle;
        /// <summary>
        /// Replaced by each call to UploadCertificateImage, so a delete cancels only the most
        /// recent upload.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private CancellationToken token;

        public ObservableCollection<CertViewCellModel> Certifications { get; set; }
        public Command<string> UploadCertCommand { get; }
        public Command<String> DeleteCertCommand { get; }
        public IEnumerable<Tags> Certs { get; }

        public string HeaderTitle
        {
            get => headerTitle;
            set
            {
                headerTitle = value;
                OnPropertyChanged(nameof(HeaderTitle));
            }
        }

        public string FooterTitle
        {
            get => footerTitle;
            set
            {
                footerTitle = value;
                OnPropertyChanged(nameof(FooterTitle));
            }
        }

        /// <summary>
        /// Computed once in the constructor with no change notification, so later uploads or
        /// deletes alter neither it nor the header and footer chosen from it.
        /// </summary>
        public bool HasNotSubmittedCerts { get; set; }

        private bool closeEnabled = true;
        public bool CloseEnabled
        {
            get => closeEnabled;
            set
            {
                closeEnabled = value;
                OnPropertyChanged(nameof(CloseEnabled));
            }
        }

        /// <summary>
        /// Profile documents read once at construction and matched by DocumentName against tag
        /// names.
        /// </summary>
        List<profileDocuments> _canddateCerts = null;
        public UploadCertsPopupVM(IEnumerable<Tags> certs)
        {
            Certs = certs;
            // Must be assigned before InitializeCertificationStatus runs, since that method
            // filters this list for every tag.
            _canddateCerts = ProfileService.Instance().ProfileDetails.profileDocumentsUrlList;
            InitializeCertificationStatus(certs);

            // True if at least one row has no document; e.g. two tags with statuses Uploaded and
            // DataNotFound give true and the not-submitted texts.
            HasNotSubmittedCerts = Certifications.Any(x => x.CertStatus == CertificationBoxWorkflowStatus.DataNotFound);

            HeaderTitle = Localize.GetString(
                HasNotSubmittedCerts
                    ? "res_cand_upload_certs_header_not_submitted"
                    : "res_cand_upload_certs_header_certificate_status", string.Empty);
            FooterTitle = Localize.GetString(
                HasNotSubmittedCerts
                    ? "res_cand_upload_certs_footer_not_submitted"
                    : "res_cand_upload_certs_footer_certification_status", string.Empty);

            // The command parameter is a definition id, not a certificate name; it must match an
            // entry in both Certifications and Certs or First throws.
            UploadCertCommand = new Command<string>(async (string cert) =>
            {
                await UpdateCertImageAsync(cert);
            });

            DeleteCertCommand = new Command<String>(async (String cert) =>
            {
                await DeleteCertificateAsync(cert);
            });
        }

        /// <summary>
        /// Adds one row per tag, in tag order, after any rows already present.
        /// </summary>
        private void InitializeCertificationStatus(IEnumerable<Tags> certs)
        {
            if (Certifications == null)
                Certifications = new ObservableCollection<CertViewCellModel>();
            foreach (Tags cert in certs)
            {
                // Only the first profile document whose name equals the tag name is used; later
                // duplicates are ignored.
                var CertFilterd = _canddateCerts.Where(x => x.DocumentName == cert.TagName).FirstOrDefault();
                // A stored document with a non-negative Status overrides the tag's own status;
                // e.g. a document with Status -1, or no document at all, falls back to
                // cert.Status. The URL is empty when no document matched.
                var cvcm = new CertViewCellModel
                {
                    CertName = cert.TagName,
                    DefinitionId = cert.DefinitionId,
                    CertStatus = CertFilterd != null && CertFilterd.Status >= 0
                        ? (CertificationBoxWorkflowStatus)CertFilterd.Status
                        : (CertificationBoxWorkflowStatus)cert.Status,
                    DocumentUrl = CertFilterd?.Url ?? string.Empty
                };

                Certifications.Add(cvcm);
            }
        }

        private async Task UpdateCertImageAsync(string definitionId)
        {
            // Cleared so the popup cannot close mid-operation; set again at the end, also when the
            // sheet is dismissed or cancelled.
            CloseEnabled = false;
            var certBox = Certifications.First(x => x.DefinitionId == definitionId);
            var tag = Certs.First(x => x.DefinitionId == definitionId);

            string takePhoto = Localize.GetString("res_cand_profilephoto_takeBtn");
            string chooseFromGallery = Localize.GetString("res_cand_profilephoto_chooseBtn");
            string uploadFromCloud = Localize.GetString("res_can_profile_uploadDiplomasWithName_uploadpdf", string.Empty);
            string cancel = Localize.GetString("res_cand_profilephoto_cancelBtn", string.Empty);

            // The chosen button comes back as its label text, so the branches below compare
            // labels.
            string action = await Application.Current.MainPage.DisplayActionSheet(null,
                cancel,
                null,
                takePhoto, chooseFromGallery, uploadFromCloud);

            // A null action means the sheet was dismissed and the cancel button returns its own
            // label; in both cases nothing changes.
            if (action != null && action != cancel)
            {
                (CertificationBoxWorkflowStatus status, string url) result = (CertificationBoxWorkflowStatus.DataNotFound, string.Empty);
                // Snapshot taken before the status turns Uploading, so a picker left without a
                // file can restore it.
                var previous = (certBox.CertStatus, certBox.DocumentUrl);
                
                // Set before any await so that DeleteCertificateAsync, run meanwhile, sees
                // IsCertUploading and cancels the upload instead of deleting a server document.
                certBox.CertStatus = CertificationBoxWorkflowStatus.Uploading;
                certBox.IsCertUploading = true;
                if (action.Equals(uploadFromCloud))
                {
                    result = await FromCloud(certBox.CertName);
                }
                else if (action.Equals(takePhoto))
                {
                    result = await TakePhoto(certBox.CertName);
                }
                else if (action.Equals(chooseFromGallery))
                {
                    result = await ChoosePhoto(certBox.CertName);
                }

                certBox.IsCertUploading = false;
                // A picker left without a file puts back the status and URL the certificate had,
                // unless a delete has cancelled the upload meanwhile.
                if (result.status == CertificationBoxWorkflowStatus.DataNotFound && certBox.CertStatus == CertificationBoxWorkflowStatus.Uploading)
                    result = previous;
                certBox.DocumentUrl = result.url;
                certBox.CertStatus = result.status;
                // The tag keeps a status of its own: Uploaded on the row is stored as
                // ToBeValidated on the tag and in the local record. E.g. a restored previous
                // status of Uploaded also becomes ToBeValidated here.
                tag.Status = (int)certBox.CertStatus;
                if (certBox.CertStatus == CertificationBoxWorkflowStatus.Uploaded)
                {
                    tag.Status = (int)CertificationBoxWorkflowStatus.ToBeValidated;
                }

                await ProfileService.Instance().UpdateLocalCertificate(certBox.CertName, tag.Status, certBox.DocumentUrl);
            }

            CloseEnabled = true;
        }

        private async Task DeleteCertificateAsync(String definitionId)
        {
            CloseEnabled = false;
            var certBox = Certifications.First(x => x.DefinitionId == definitionId);
            var tag = Certs.First(x => x.DefinitionId == definitionId);

            // CanBeCanceled is true for every token taken from a CancellationTokenSource, so this
            // branch hinges on IsCertUploading.
            if (certBox.IsCertUploading && cancellationTokenSource.Token.CanBeCanceled)
            {
                cancellationTokenSource.Cancel();
                // The cancelled upload leaves no document, so the status is set as for a
                // certificate without one.
                certBox.CertStatus = CertificationBoxWorkflowStatus.DataNotFound;
                tag.Status = (int)CertificationBoxWorkflowStatus.DataNotFound;
            }
            else if (!string.IsNullOrEmpty(certBox.DocumentUrl))
            {
                // A stored document is removed on the server first; the candidate id comes from
                // the app settings.
                DeleteDocument req = new DeleteDocument
                {
                    documentUrl = certBox.DocumentUrl,
                    CandidateId = Settings.getSettings("candidateId")
                };

                try
                {
                    await ProfileService.Instance().DeleteDocument(req);
                    // Statuses change to DataNotFound only after the server call returns without
                    // throwing.
                    certBox.CertStatus = CertificationBoxWorkflowStatus.DataNotFound;
                    tag.Status = (int)CertificationBoxWorkflowStatus.DataNotFound;
                }
                catch (Exception e)
                {                    
                    Core.Logger.Log("Delete certification from popup", e, AppLogLevel.Error, ErrorInducedIn.CLIENT);
                    // A failed server delete marks the certificate Error rather than leaving its
                    // old status.
                    certBox.CertStatus = CertificationBoxWorkflowStatus.Error;
                    tag.Status = (int)CertificationBoxWorkflowStatus.Error;
                }
            }
            else
            {
                certBox.CertStatus = CertificationBoxWorkflowStatus.DataNotFound;
                tag.Status = (int)CertificationBoxWorkflowStatus.DataNotFound;                
            }
            // Every branch saves the local record with an empty URL and the new tag status, the
            // Error branch included.
            await ProfileService.Instance().UpdateLocalCertificate(certBox.CertName, tag.Status, string.Empty);
            CloseEnabled = true;
        }

        /// <summary>
        /// Wraps the bytes as a single-page Certificate document with the file extension as a page
        /// attribute and the certificate name, passed as code, as DiplomaCode. Returns the first
        /// returned document's URL, or an empty string when the response is null or empty, which
        /// callers still report as Uploaded.
        /// </summary>
        private async Task<string> UploadCertificateImage(byte[] content, string code, MediaType mediaType, string extension)
        {
            DraveRel.Candidate.Models.Document document = new DraveRel.Candidate.Models.Document();
            DocumentPage page = new DocumentPage();

            document.documentType = DocumentType.Certificate.ToString();
            page.documentPageAttributesList = new Dictionary<string, string>();
            page.documentPageAttributesList.Add("extension", extension);
            page.content = content;
            document.mediaType = mediaType.ToString();
            document.documentPages = new List<DocumentPage>();
            document.documentPages.Add(page);

            DocumentRequest request = new DocumentRequest()
            {
                document = document
            };
            request.document.documentAttributesList = new Dictionary<string, string>();
            request.document.documentAttributesList.Add("DiplomaCode", code);
            // A fresh source per upload; its token is the one DeleteCertificateAsync cancels.
            cancellationTokenSource = new CancellationTokenSource();
            token = cancellationTokenSource.Token;
            var response = await ProfileService.Instance().UploadDiploma(request, token);

            return response?.Any() == true ? response[0].documentUrl : string.Empty;
        }

        private async Task<(CertificationBoxWorkflowStatus status, string url)> TakePhoto(string code)
        {
            try
            {
                // A null file means the camera was left without a photo; the method then falls
                // through to the final DataNotFound return.
                MediaFile file = await CameraHelper.TakePhoto("ChatImage.jpeg", "Sample");

                if (file != null)
                {
                    // Photos are compressed before upload and sent with a .jpeg extension.
                    byte[] ContentBytes = DependencyService.Get<ICompressImage>().CompressUploadedImageWithExif(file.GetStream(), "CV", "0");
                    var url = await UploadCertificateImage(ContentBytes, code, MediaType.Image, ".jpeg");
                    return (CertificationBoxWorkflowStatus.Uploaded, url);
                }
            }
            catch (System.Threading.Tasks.TaskCanceledException)
            {
                // A cancelled upload reports DataNotFound; the caller keeps that status when a
                // delete already set the row to DataNotFound, and otherwise restores the previous
                // one.
                return (CertificationBoxWorkflowStatus.DataNotFound, string.Empty);
            }
            catch (Exception e)
            {
                // Other failures are logged and reported as Error, which the caller stores
                // unchanged.
                Core.Logger.Log("Upload certs take photo", e, AppLogLevel.Error, ErrorInducedIn.CLIENT);
                return (CertificationBoxWorkflowStatus.Error, string.Empty);
            }

            return (CertificationBoxWorkflowStatus.DataNotFound, string.Empty);
        }

        private async Task<(CertificationBoxWorkflowStatus status, string url)> ChoosePhoto(string code)
        {
            try
            {
                // Same flow as TakePhoto, with the gallery as the source of the image.
                MediaFile file = await CameraHelper.ChoosePhoto();

                if (file != null)
                {
                    byte[] ContentBytes = DependencyService.Get<ICompressImage>().CompressUploadedImageWithExif(file.GetStream(), "CV", "0");
                    var url = await UploadCertificateImage(ContentBytes, code, MediaType.Image, ".jpeg");
                    return (CertificationBoxWorkflowStatus.Uploaded, url);
                }
            }
            catch (System.Threading.Tasks.TaskCanceledException)
            {
                return (CertificationBoxWorkflowStatus.DataNotFound, string.Empty);
            }
            catch (Exception e)
            {
                Core.Logger.Log("Upload certs Pick Photo", e, AppLogLevel.Error, ErrorInducedIn.CLIENT);
                return (CertificationBoxWorkflowStatus.Error, string.Empty);
            }

            return (CertificationBoxWorkflowStatus.DataNotFound, string.Empty);
        }

        private async Task<(CertificationBoxWorkflowStatus status, string url)> FromCloud(string code)
        {
            try
            {
                var service = DependencyService.Get<DraveRel.DependencyServiceInterfaces.IMedia>();
                // The picked document arrives as raw bytes; null means nothing was picked.
                var data = await service.OpenDocument();
                if (data == null)
                    return (CertificationBoxWorkflowStatus.DataNotFound, string.Empty);

                // Sent as PDF without the compression applied to photos.
                var url = await UploadCertificateImage(data, code, MediaType.Pdf, ".pdf");
                return (CertificationBoxWorkflowStatus.Uploaded, url);
            }
            catch (System.Threading.Tasks.TaskCanceledException)
            {
                return (CertificationBoxWorkflowStatus.DataNotFound, string.Empty);
            }
            catch (Exception e)
            {
                Core.Logger.Log("Upload certs From cloud", e, AppLogLevel.Error, ErrorInducedIn.CLIENT);
                return (CertificationBoxWorkflowStatus.Error, string.Empty);
            }
        }
    }
}
