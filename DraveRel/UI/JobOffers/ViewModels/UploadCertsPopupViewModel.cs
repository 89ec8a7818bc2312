/*
 * Drives a job card's certificate upload popup across three panes: overview, selection and upload.
 * ShowUpload and ShowOverview each leave just one of them visible. The constructor keeps only the
 * card's certificate-type tags, hands them to an UploadCertsPopupVM that does the upload, and
 * listens to that uploader's certificate entries. Tapping a certificate sets _selectedCertificate
 * and opens the upload pane. The upload command then passes the certificate's definition id to the
 * uploader. Status changes of that entry are turned into DocumentFrontImageStatus, while the
 * overview list is rebuilt from the card's tags.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Core.Base;
using DraveRel.Candidate.Models;
using DraveRel.Enums;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.ViewModels
{
    /// <summary>
    /// The certificates a job card asks for, in the upload popup: the overview of the card's
    /// certificates with their states, then the upload step of the tapped one. The upload itself
    /// (camera, gallery or document, then the profile's certificate list) is UploadCertsPopupVM's.
    /// </summary>
    public class UploadCertsPopupViewModel : BaseViewModel
    {
        readonly INavigation _navigation;
        readonly List<ComplianceModel> _allComplianceDefinitions;
        readonly JobCardModel _selectedJobModel;
        readonly UploadCertsPopupVM _uploader;
        /// <summary>
        /// The certificate the upload pane is for. It stays set after going back to the overview,
        /// so status changes of its upload keep updating DocumentFrontImageStatus.
        /// </summary>
        CertificateUploadViewModel _selectedCertificate;
        bool _isOverviewVisible = true;
        bool _isCertSelectionVisible;
        bool _isCertUploadVisible;
        string _certificateTitle;
        UploadStateEnum _documentFrontImageStatus;
        List<CertificateUploadViewModel> _certificates;

        public string HeaderTitle { get; }
        public string SubCertificatesTitle { get; private set; }
        public string SubCertificatesDescription { get; private set; }
        public IList<ComplianceModel> ListSubCertificates { get; private set; } = new List<ComplianceModel>();

        public List<CertificateUploadViewModel> Certificates
        {
            get { return _certificates; }
            set { SetProperty(ref _certificates, value); }
        }

        public bool IsOverviewVisible
        {
            get { return _isOverviewVisible; }
            set { SetProperty(ref _isOverviewVisible, value); }
        }

        public bool IsCertSelectionVisible
        {
            get { return _isCertSelectionVisible; }
            set { SetProperty(ref _isCertSelectionVisible, value); }
        }

        public bool IsCertUploadVisible
        {
            get { return _isCertUploadVisible; }
            set { SetProperty(ref _isCertUploadVisible, value); }
        }

        public string CertificateTitle
        {
            get { return _certificateTitle; }
            set { SetProperty(ref _certificateTitle, value); }
        }

        public UploadStateEnum DocumentFrontImageStatus
        {
            get { return _documentFrontImageStatus; }
            set { SetProperty(ref _documentFrontImageStatus, value); }
        }

        /// <summary>
        /// Each read of these command properties builds a new Command, so the view uses whichever
        /// instance it bound.
        /// </summary>
        public ICommand NavigateToNextStepCommand => new Command<CertificateUploadViewModel>(ShowUpload);

        /// <summary>
        /// Maps a compliance to the certificate whose DefinitionId equals its TagId. A null
        /// compliance or no match gives null, which ShowUpload ignores.
        /// </summary>
        public ICommand SubCertificateSelectedCommand => new Command<ComplianceModel>(compliance =>
            ShowUpload(Certificates.FirstOrDefault(c => c.DefinitionId == compliance?.TagId)));

        public ICommand NavigateBackCommand => new Command(ShowOverview);

        /// <summary>
        /// Only the pane's state goes back to Ready; the uploader is not told.
        /// </summary>
        public ICommand CancelUploadCommand => new Command(() => DocumentFrontImageStatus = UploadStateEnum.Ready);

        public ICommand ClosePopupCommand => new Command(async () => await _navigation.PopPopupAsync());

        public ICommand NavigateToFaqCommand => new Command(async () =>
            await Xamarin.Essentials.Browser.OpenAsync(AppConstants.REACT_URL + AppConstants.CANDIDATE_DRAVEREL_HELP));

        public ICommand UploadFrontImageCommand => new Command(() =>
        {
            // Nothing is uploaded before a certificate has been opened.
            if (_selectedCertificate != null)
                _uploader.UploadCertCommand.Execute(_selectedCertificate.DefinitionId);
        });

        public UploadCertsPopupViewModel(INavigation navigation, List<ComplianceModel> allComplianceDefinitions, JobCardModel selectedJobModel, ObservableCollection<JobCardListModel> waitListCardsList)
        {
            _navigation = navigation;
            // A null list becomes empty, so title lookups fall back to the tag name.
            _allComplianceDefinitions = allComplianceDefinitions ?? new List<ComplianceModel>();
            _selectedJobModel = selectedJobModel;
            var certificateTags = selectedJobModel.Tags.Where(t => t.Type == (int)CertificateType.Certificate).ToList();
            _uploader = new UploadCertsPopupVM(certificateTags);
            HeaderTitle = _uploader.HeaderTitle;
            Certificates = certificateTags.Select(t => new CertificateUploadViewModel().Init(t)).ToList();
            // Every entry of the uploader is watched. OnUploadStateChanged filters by property and
            // by the selected certificate.
            foreach (var certificate in _uploader.Certifications)
                certificate.PropertyChanged += (sender, e) => OnUploadStateChanged((CertViewCellModel)sender, e.PropertyName);
        }

        /// <summary>
        /// The upload step follows the state of the selected certificate's upload, and the overview
        /// the tags the upload updated.
        /// </summary>
        void OnUploadStateChanged(CertViewCellModel certificate, string propertyName)
        {
            // Only CertStatus changes of the selected certificate matter. Changes to other
            // properties, or to entries with a different definition id, are ignored.
            if (propertyName != nameof(CertViewCellModel.CertStatus) || certificate.DefinitionId != _selectedCertificate?.DefinitionId)
                return;
            // Uploading maps to Uploading, Uploaded to Success and ErrorUploading to Error; every
            // other status goes back to Ready.
            DocumentFrontImageStatus = certificate.CertStatus == CertificationBoxWorkflowStatus.Uploading ? UploadStateEnum.Uploading
                : certificate.CertStatus == CertificationBoxWorkflowStatus.Uploaded ? UploadStateEnum.Success
                : certificate.CertStatus == CertificationBoxWorkflowStatus.ErrorUploading ? UploadStateEnum.Error : UploadStateEnum.Ready;
            // Filters with the same certificate type as the constructor, so the overview keeps the
            // same set of certificates.
            Certificates = _selectedJobModel.Tags.Where(t => t.Type == (int)CertificateType.Certificate)
                .Select(t => new CertificateUploadViewModel().Init(t)).ToList();
        }

        void ShowUpload(CertificateUploadViewModel certificate)
        {
            if (certificate == null)
                return;
            _selectedCertificate = certificate;
            // The compliance definition's name is preferred. A certificate with no matching
            // definition is titled with its tag name.
            CertificateTitle = _allComplianceDefinitions.FirstOrDefault(c => c.TagId == certificate.DefinitionId)?.ComplianceName ?? certificate.TagName;
            // Resets the state so that a status left by another certificate is not shown.
            DocumentFrontImageStatus = UploadStateEnum.Ready;
            IsOverviewVisible = false;
            IsCertSelectionVisible = false;
            IsCertUploadVisible = true;
        }

        void ShowOverview()
        {
            IsCertUploadVisible = false;
            IsCertSelectionVisible = false;
            IsOverviewVisible = true;
        }
    }
}
