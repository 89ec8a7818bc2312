using System.Windows.Input;
using DraveRel.Enums;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;

namespace DraveRel.UI.UploadCerts.Controls
{
    /// <summary>
    /// One certificate of the upload overview: the image of its upload state and its title. A tap
    /// runs Command with CommandParameter while the certificate can still be uploaded (ready,
    /// error, expired, or rejected when CtaVisibleOnRejectedStatus).
    /// </summary>
    public class CertificateStatusControl : ContentView
    {
        public string CertificateTitle { get; set; }
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
        public CertificateUploadStateEnum UploadState { get; set; }
        public string ReadyImageSource { get; set; }
        public string AcceptedImageSource { get; set; }
        public string UnderReviewImageSource { get; set; }
        public string RejectedImageSource { get; set; }
        public string ExpiredImageSource { get; set; }
        public string ErrorImageSource { get; set; }
        public bool CtaVisibleOnRejectedStatus { get; set; }

        /// <summary>
        /// The overview sets every property when it creates the control, so the content is built
        /// once the control is placed.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            var title = new Label { Text = CertificateTitle, HorizontalTextAlignment = TextAlignment.Center };
            var stack = new StackLayout { Children = { new SvgCachedImage { Source = StateImageSource(), HeightRequest = 40 }, title } };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                if (CanUpload() && Command?.CanExecute(CommandParameter) == true)
                    Command.Execute(CommandParameter);
            };
            stack.GestureRecognizers.Add(tap);
            Content = stack;
        }

        string StateImageSource()
        {
            switch (UploadState)
            {
                case CertificateUploadStateEnum.Accepted: return AcceptedImageSource;
                case CertificateUploadStateEnum.UnderReview: return UnderReviewImageSource;
                case CertificateUploadStateEnum.Rejected: return RejectedImageSource;
                case CertificateUploadStateEnum.Expired: return ExpiredImageSource;
                case CertificateUploadStateEnum.Error: return ErrorImageSource;
                default: return ReadyImageSource;
            }
        }

        bool CanUpload()
        {
            return UploadState == CertificateUploadStateEnum.Ready || UploadState == CertificateUploadStateEnum.Error
                || UploadState == CertificateUploadStateEnum.Expired || UploadState == CertificateUploadStateEnum.Unknown
                || (UploadState == CertificateUploadStateEnum.Rejected && CtaVisibleOnRejectedStatus);
        }
    }
}
