/*
 * Backs a PDF viewer screen with a header, a loading flag and a navigation flag for binding, and
 * applies configuration-based UI settings when it is built.
 */
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Models;
using DraveRel.Utilities;

namespace DraveRel.UI.CandidateSettings.ViewModels
{
    public class PDFViewerVM : BaseViewModel
    {
        private string header;
        private bool loading;
        private bool isNavigationEnabled;

        public PDFViewerVM()
        {
            // Set UI Based On Configuration
            SetUIBasedOnConfig();
        }
        /// <summary>
        /// The setter raises no change notification, so a bound view shows the value set before
        /// binding, and later changes do not appear.
        /// </summary>
        public string Header
        {
            get
            {
                return header;
            }
            set
            {
                header = value;
            }
        }

        public bool Loading
        {
            get { return loading; }
            set
            {
                loading = value;
                OnPropertyChanged("Loading");
            }
        }

        public bool IsNavigationEnabled
        {
            get => isNavigationEnabled;
            set
            {
                isNavigationEnabled = value;
                OnPropertyChanged("IsNavigationEnabled");
            }
        }
    }
}
