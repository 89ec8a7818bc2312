/*
 * Shows certificate upload items in a two-column grid, along with a header title, a FAQ link and a
 * close button that are wired to bound commands. Each bindable property pushes its value into a
 * named XAML element when it changes. A change to Certificates or CertificateTappedCommand
 * rebuilds the whole grid, because each item takes the command when it is created. That rebuild
 * swaps the grid on the main thread, sets whether the pending-verification texts are visible, and
 * picks the bottom header text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.UI.Controls;
using DraveRel.UI.JobOffers.ViewModels;
using System.Windows.Input;
using DraveRel.Resources;
using DraveRel.UI.UploadCerts.Controls;
using System.Collections;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadCertsOverviewControl : ContentView
    {
        public static readonly BindableProperty HeaderTitleProperty =
            BindableProperty.Create(
                nameof(HeaderTitle),
                typeof(string),
                typeof(UploadCertsOverviewControl),
                default(string),
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((UploadCertsOverviewControl)bindable).UpdateHeaderTitle());
            
        /// <summary>
        /// The change callback rebuilds the grid instead of updating items, because each
        /// CertificateStatusControl copies the command when it is created and would otherwise keep
        /// the old one.
        /// </summary>
        public static readonly BindableProperty CertificateTappedCommandProperty =
            BindableProperty.Create(
                nameof(CertificateTappedCommand),
                typeof(ICommand),
                typeof(UploadCertsOverviewControl),
                default(ICommand),
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((UploadCertsOverviewControl)bindable).CreateCertificatesContainer());
        
        public static readonly BindableProperty NavigateToFaqCommandProperty =
            BindableProperty.Create(
                nameof(NavigateToFaqCommand),
                typeof(ICommand),
                typeof(UploadCertsOverviewControl),
                default(ICommand),
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((UploadCertsOverviewControl)bindable).UpdateNavigateToFaqCommand());

        /// <summary>
        /// The default list is created once in the static initializer, so every instance that never
        /// sets Certificates shares that same empty list.
        /// </summary>
        public static readonly BindableProperty CertificatesProperty =
            BindableProperty.Create(
                nameof(Certificates),
                typeof(List<CertificateUploadViewModel>),
                typeof(UploadCertsOverviewControl),
                new List<CertificateUploadViewModel>(),
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                    ((UploadCertsOverviewControl)bindable).CreateCertificatesContainer());

        public static readonly BindableProperty CloseButtonCommandProperty =
            BindableProperty.Create(
                nameof(CloseButtonCommand),
                typeof(ICommand),
                typeof(UploadCertsOverviewControl),
                default(ICommand),
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((UploadCertsOverviewControl)bindable).UpdateCloseButtonCommand());

        /// <summary>
        /// Supplies the localized strings for the bottom header, which are chosen at the end of
        /// each rebuild.
        /// </summary>
        private readonly ICustomResourceManager _resourceManager = CustomResourceManager.Instance;
        /// <summary>
        /// Holds the grid currently placed in OuterContainer so that the next rebuild can remove it
        /// before adding its replacement.
        /// </summary>
        private Grid _certificatesContainer;

        public IList<CertificateUploadViewModel> Certificates
        {
            get => (List<CertificateUploadViewModel>) GetValue(CertificatesProperty);
            set => SetValue(CertificatesProperty, value);
        }

        public ICommand NavigateToFaqCommand
        {
            get => (ICommand) GetValue(NavigateToFaqCommandProperty);
            set => SetValue(NavigateToFaqCommandProperty, value);
        }

        public ICommand CertificateTappedCommand
        {
            get => (ICommand) GetValue(CertificateTappedCommandProperty);
            set => SetValue(CertificateTappedCommandProperty, value);
        }

        public ICommand CloseButtonCommand
        {
            get => (ICommand) GetValue(CloseButtonCommandProperty);
            set => SetValue(CloseButtonCommandProperty, value);
        }

        public string HeaderTitle
        {
            get => (string) GetValue(HeaderTitleProperty);
            set => SetValue(HeaderTitleProperty, value);
        }

        public UploadCertsOverviewControl()
        {
            InitializeComponent();
        }

        private void UpdateHeaderTitle()
        {
            HeaderTitleLabel.Text = HeaderTitle;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // When the BindingContext changes, the grid is rebuilt only if certificates are
            // already present. The default value is an empty list; a null list counts as empty.
            if (propertyName == "BindingContext")
            {
                if (Certificates?.Any() == true)
                    CreateCertificatesContainer();
            }

            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Passes the command to the tap gesture declared in XAML. A null command leaves the
        /// gesture with no command.
        /// </summary>
        private void UpdateNavigateToFaqCommand()
        {
            FaqTapGesture.Command = NavigateToFaqCommand;
        }

        private void CreateCertificatesContainer()
        {
            // A new grid is built on every rebuild. It has two equal star-width columns and one
            // Auto row, and the loop adds further rows as items need them.
            var container = new Grid
                            {
                                VerticalOptions = LayoutOptions.Center,
                                ColumnSpacing = 12,
                                RowSpacing = 12,
                                ColumnDefinitions =
                                    new ColumnDefinitionCollection
                                    {
                                        new ColumnDefinition {Width = GridLength.Star},
                                        new ColumnDefinition {Width = GridLength.Star},
                                    },
                                RowDefinitions = new RowDefinitionCollection
                                                 {
                                                     new RowDefinition {Height = GridLength.Auto},
                                                 },
                                Margin = new Thickness(0, 0, 0, 30)
                            };

            Grid.SetRow(container, 2);

            var column = 0;
            var row = 0;

            // A null Certificates value becomes an empty list, so the loop adds nothing and the
            // grid keeps its single empty row.
            var _certs = Certificates ?? new List<CertificateUploadViewModel>();

            foreach (var certificate in _certs)
            {
                // A row is appended only when the current row index is past the last defined row.
                // With three certificates the items go to (column 0, row 0), (1, 0) and (0, 1),
                // and the second row is added when the third item arrives.
                if (row > container.RowDefinitions.Count - 1)
                    container.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});

                // The certificate itself is the command parameter, so the tapped command gets the
                // view model, not its title. The call to action on a rejected status is hidden
                // only when the tag is exactly "Driving Record", which is a case-sensitive match.
                var certItem = new CertificateStatusControl
                               {
                                   CertificateTitle = certificate.TagName,
                                   Command = CertificateTappedCommand,
                                   CommandParameter = certificate,
                                   UploadState = certificate.UploadState,
                                   ReadyImageSource = "ready_circle_arrow.svg",
                                   AcceptedImageSource = "success_check.svg",
                                   UnderReviewImageSource = "under_review.svg",
                                   RejectedImageSource = "rejected.svg",
                                   ExpiredImageSource = "expired.svg",
                                   ErrorImageSource = "error.svg",
                                   CtaVisibleOnRejectedStatus = certificate.TagName != "Driving Record"
                               };

                Grid.SetColumn(certItem, column);
                Grid.SetRow(certItem, row);

                container.Children.Add(certItem);

                // With two columns, placing an item in column 1 gives column + 1 = 2 > 1, so the
                // column resets to 0 and the row advances. Otherwise only the column moves right.
                if (column + 1 > container.ColumnDefinitions.Count - 1)
                {
                    column = 0;
                    row++;
                    continue;
                }

                column++;
            }

            // Both pending-verification elements share one flag, which is true when at least one
            // certificate has the UnderReview status. This reads Certificates directly, so a null
            // list gives false.
            PendingVerificationTitle.IsVisible = PendingVerificationLabel.IsVisible =
                Certificates?.FirstOrDefault(x => x.Status == CertificateStates.UnderReview) != null;

            // The grid is added on the main thread because property changes can arrive from
            // elsewhere. Grid.SetRow above puts it in row 2, the slot left empty in XAML between
            // the subheader and the pending-verification title. It replaces the grid of the
            // previous change, so the list is shown once.
            Device.BeginInvokeOnMainThread(() =>
            {
                // On the first rebuild there is no earlier grid to remove.
                if (_certificatesContainer != null)
                    OuterContainer.Children.Remove(_certificatesContainer);
                OuterContainer.Children.Add(_certificatesContainer = container);
            });

            // The match is case-insensitive. If at least one tag contains neither "covid" nor
            // "driving record", the label shows DontHaveOne. Otherwise, including for an empty
            // list, it shows NeedMoreInfo. For example, the tags "COVID Vaccine" and "Driving
            // Record" give NeedMoreInfo.
            if (_certs.Where(x => !x.TagName.ToLowerInvariant().Contains("covid")
                && !x.TagName.ToLowerInvariant().Contains("driving record")).ToList().Count > 0)
            {
                BottomHeaderLabel.Text = _resourceManager.GetString("DontHaveOne");
                // Returning here stops the NeedMoreInfo text below from overwriting DontHaveOne.
                return;
            }

            BottomHeaderLabel.Text = _resourceManager.GetString("NeedMoreInfo");
        }

        private void UpdateCloseButtonCommand()
        {
            // Passes the command to the close button's gesture recognizer declared in XAML.
            CloseButtonRecognizer.Command = CloseButtonCommand;
        }
    }
}
