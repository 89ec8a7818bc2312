/*
 * Displays one certificate's upload and verification state as a reusable control. Callers set
 * CertBoxWorkflowStatus, and its change callback passes the new value to UpdateCertStatus. That
 * method, on the main thread, sets the deletion and upload flags, a localized status line, an icon
 * file name and hex strings for the icon and background colors. These derived values live in
 * ordinary properties that raise PropertyChanged by name, while the two commands, DefinitionId and
 * CertName are bindable properties that this class only stores. The constructor applies the
 * NOT_SUBMITTED look so that a new control matches the bindable default.
 */
using System.Text;
using System.Windows.Input;

using DraveRel.Utilities;
using DraveRel.Converter;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace DraveRel.Core.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CertboxView : ContentView
    {
        #region Property Backers

        /// <summary>
        /// Set only by UpdateCertStatus. Each setter here passes its property name as a string
        /// literal, so renaming a property without updating the string means listeners of that name
        /// no longer get notified.
        /// </summary>
        private string certStatusIconColor;
        public string CertStatusIconColor
        {
            get
            {
                return certStatusIconColor;
            }
            set
            {
                certStatusIconColor = value;
                OnPropertyChanged("CertStatusIconColor");
            }
        }

        /// <summary>
        /// Unlike the other bindables, this one is also written from inside UpdateCertStatus, so
        /// every status change replaces whatever value a caller supplied.
        /// </summary>
        public static BindableProperty IsCertUploadingProperty = 
            BindableProperty.Create("IsCertUploading", typeof(bool), typeof(CertboxView), false, BindingMode.OneWay, null, null, null, null, null);

        /// <summary>
        /// Its change callback is the only outside path into UpdateCertStatus. The callback does
        /// not run when the new value equals the current one, so assigning NOT_SUBMITTED to a new
        /// control triggers nothing.
        /// </summary>
        public static BindableProperty CertBoxWorkflowStatusProperty =
            BindableProperty.Create("CertBoxWorkflowStatus", typeof(CertificationBoxWorkflowStatus), typeof(CertboxView),
                                    CertificationBoxWorkflowStatus.NOT_SUBMITTED, BindingMode.OneWay, null, CertBoxWorkflowStatusChanged, null, null, null);

        /// <summary>
        /// Has no change callback, and nothing in this class invokes the command; it is only held
        /// here. The same holds for DeleteCertCommand.
        /// </summary>
        public static BindableProperty UploadCertCommandProperty =
            BindableProperty.Create("UploadCertCommand", typeof(ICommand), typeof(CertboxView), null, BindingMode.OneWay, null, null, null, null, null);

        public static BindableProperty DeleteCertCommandProperty =
            BindableProperty.Create("DeleteCertCommand", typeof(ICommand), typeof(CertboxView), null, BindingMode.OneWay, null, null, null, null, null);

        public static BindableProperty DefinitionIdProperty =
            BindableProperty.Create("DefinitionId", typeof(string), typeof(CertboxView), null, BindingMode.OneWay, null, null, null, null, null);

        public static BindableProperty CertNameProperty =
            BindableProperty.Create("CertName", typeof(string), typeof(CertboxView), null, BindingMode.OneWay, null, null, null, null, null);
        #endregion

        #region Properties     
        public ICommand UploadCertCommand
        {
            get { return (ICommand)GetValue(UploadCertCommandProperty); }
            set { SetValue(UploadCertCommandProperty, value); }
        }
        public ICommand DeleteCertCommand
        {
            get { return (ICommand)GetValue(DeleteCertCommandProperty); }
            set { SetValue(DeleteCertCommandProperty, value); }
        }
        public string DefinitionId
        {
            get { return (string)GetValue(DefinitionIdProperty); }
            set { SetValue(DefinitionIdProperty, value); }
        }
        public string CertName
        {
            get { return (string)GetValue(CertNameProperty); }
            set { SetValue(CertNameProperty, value); }
        }
        public bool IsCertUploading
        {
            get { return (bool)GetValue(IsCertUploadingProperty); }
            set { SetValue(IsCertUploadingProperty, value); }
        }
        public CertificationBoxWorkflowStatus CertBoxWorkflowStatus
        {
            get { return (CertificationBoxWorkflowStatus)GetValue(CertBoxWorkflowStatusProperty); }
            set { SetValue(CertBoxWorkflowStatusProperty, value); }
        }
        #endregion

        string certStatusIcon;
        public string CertStatusIcon
        {
            get { return certStatusIcon; }
            set { certStatusIcon = value; OnPropertyChanged("CertStatusIcon"); }
        }

        string certBackgroundColor;
        public string CertBackgroundColor
        {
            get { return certBackgroundColor; }
            set
            {
                certBackgroundColor = value;
                OnPropertyChanged("CertBackgroundColor");
            }
        }

        /// <summary>
        /// True only in the NOT_SUBMITTED case; every other case clears it.
        /// </summary>
        bool isNotSubmitted;
        public bool IsNotSubmitted
        {
            get { return isNotSubmitted; }
            set
            {
                isNotSubmitted = value;
                OnPropertyChanged("IsNotSubmitted");
            }
        }

        string certStatus;
        public string CertStatus
        {
            get { return certStatus; }
            set
            {
                certStatus = value;
                OnPropertyChanged("CertStatus");
            }
        }

        /// <summary>
        /// True for UPLOADING, UPLOADED, ERROR_UPLOADING and ERROR_VERIFYING; false for
        /// NOT_SUBMITTED, UNDER_REVIEW and VERIFIED.
        /// </summary>
        bool canDeleteCert;
        public bool CanDeleteCert
        {
            get { return canDeleteCert; }
            set
            {
                canDeleteCert = value;
                OnPropertyChanged("CanDeleteCert");
            }
        }

        public CertboxView()
        {
            // Needed because the change callback never fires for the default status. Without this
            // call, the flags, text and colors would stay false or null until the status first
            // changes.
            UpdateCertStatus(CertificationBoxWorkflowStatus.NOT_SUBMITTED);
            InitializeComponent();
        }

        /// <summary>
        /// The cast of newValue holds because the property was created with the enum as its return
        /// type. The type test guards this static callback against any other bindable.
        /// </summary>
        static void CertBoxWorkflowStatusChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CertboxView certModule)
            {
                certModule.UpdateCertStatus((CertificationBoxWorkflowStatus)newValue);
            }
        }

        void UpdateCertStatus(CertificationBoxWorkflowStatus status)
        {
            // Marshals the work to the main thread, so the change notifications raised by these
            // setters reach the UI on that thread whichever thread set the status.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // There is no default branch: a status outside the seven listed cases leaves every
                // property unchanged.
                switch (status)
                {
                    // This case and UPLOADING do not assign CertStatusIcon, so the icon keeps the
                    // value from the last case that set one, or null on a new control.
                    case CertificationBoxWorkflowStatus.NOT_SUBMITTED:
                        CanDeleteCert = false;
                        IsCertUploading = false;
                        IsNotSubmitted = true;
                        CertStatus = Localize.GetString("res_cand_upload_certs_upload_status");
                        CertStatusIconColor = Colors.LightCyan.GetHexString();
                        CertBackgroundColor = Color.White.GetHexString();
                        break;
                    // Deletion is allowed while an upload is in progress, and the icon color and
                    // white background stay as in NOT_SUBMITTED.
                    case CertificationBoxWorkflowStatus.UPLOADING:
                        IsNotSubmitted = false;
                        IsCertUploading = true;
                        CanDeleteCert = true;
                        CertStatus = Localize.GetString("res_cand_upload_certs_uploading_status");
                        CertStatusIconColor = Colors.LightCyan.GetHexString();
                        CertBackgroundColor = Color.White.GetHexString();
                        break;
                    case CertificationBoxWorkflowStatus.UPLOADED:
                        IsNotSubmitted = false;
                        IsCertUploading = false;
                        CanDeleteCert = true;
                        CertStatus = Localize.GetString("res_cand_upload_certs_uploaded_status");
                        CertStatusIcon = "Success.svg";
                        CertStatusIconColor = Colors.GreenSuccess.GetHexString();
                        // MultiplyAlpha scales the color's alpha. An opaque green with alpha 1.0
                        // ends at 0.05, which gives the background a faint tint of the icon color;
                        // the other colored cases use the same factor.
                        CertBackgroundColor = Colors.GreenSuccess.MultiplyAlpha(0.05).GetHexString();
                        break;
                    case CertificationBoxWorkflowStatus.ERROR_UPLOADING:
                        IsCertUploading = false;
                        IsNotSubmitted = false;
                        CanDeleteCert = true;
                        CertStatus = Localize.GetString("res_cand_upload_certs_error_uploading_status");
                        CertStatusIcon = "Warn.svg";
                        CertStatusIconColor = Colors.YellowWarn.GetHexString();
                        CertBackgroundColor = Colors.YellowWarn.MultiplyAlpha(0.05).GetHexString();
                        break;
                    // Review and verified states block deletion, while both error states allow it
                    // again.
                    case CertificationBoxWorkflowStatus.UNDER_REVIEW:
                        IsNotSubmitted = false;
                        IsCertUploading = false;
                        CanDeleteCert = false;
                        CertStatus = Localize.GetString("res_cand_upload_certs_under_review_status");
                        CertStatusIcon = "Review.svg";
                        CertStatusIconColor = Colors.LightBlueColor.GetHexString();
                        CertBackgroundColor = Colors.LightBlueColor.MultiplyAlpha(0.05).GetHexString();
                        break;
                    // Uses the same icon and colors as UPLOADED; only the localized status text
                    // and the deletion flag differ.
                    case CertificationBoxWorkflowStatus.VERIFIED:
                        IsNotSubmitted = false;
                        IsCertUploading = false;
                        CanDeleteCert = false;
                        CertStatus = Localize.GetString("res_cand_upload_certs_verified_status");
                        CertStatusIcon = "Success.svg";
                        CertStatusIconColor = Colors.GreenSuccess.GetHexString();
                        CertBackgroundColor = Colors.GreenSuccess.MultiplyAlpha(0.05).GetHexString();
                        break;
                    case CertificationBoxWorkflowStatus.ERROR_VERIFYING:
                        IsCertUploading = false;
                        IsNotSubmitted = false;
                        CanDeleteCert = true;
                        // Uses the resource under the rejected key and the error label color, not
                        // the warning yellow of ERROR_UPLOADING.
                        CertStatus = Localize.GetString("res_cand_upload_certs_rejected_status");
                        CertStatusIcon = "ExclamationRed.svg";
                        CertStatusIconColor = Colors.LabelColorErrorMessage.GetHexString();
                        CertBackgroundColor = Colors.LabelColorErrorMessage.MultiplyAlpha(0.05).GetHexString();
                        break;

                }
            });
                
           
        }
    }
}
