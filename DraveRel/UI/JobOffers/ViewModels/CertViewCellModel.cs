/*
 * Holds the display state of one certificate row: its name, definition id, workflow status,
 * document URL and whether an upload is running. CertStatus, IsCertUploading and CertName call
 * OnPropertyChanged on every set, even when the value is unchanged.
 */
using Core.Base;
using DraveRel.Utilities;

namespace DraveRel.UI.JobOffers.ViewModels
{
    public class CertViewCellModel : BaseViewModel
    {
        private bool isCertUploading;
        private string certName;
        public string DefinitionId { get; set; }
        private CertificationBoxWorkflowStatus certStatus;

        public CertificationBoxWorkflowStatus CertStatus
        {
            get => certStatus;
            set
            {
                certStatus = value;
                OnPropertyChanged(nameof(CertStatus));
            }
        }

        /// <summary>
        /// Unlike the properties around it, DocumentUrl and DefinitionId raise no change
        /// notification when set.
        /// </summary>
        public string DocumentUrl { get; set; }
        public bool IsCertUploading
        {
            get => isCertUploading;
            set
            {
                isCertUploading = value;
                OnPropertyChanged(nameof(IsCertUploading));
            }
        }

        public string CertName
        {
            get => certName;
            set
            {
                certName = value;
                OnPropertyChanged(nameof(CertName));
            }
        }
    }
}
