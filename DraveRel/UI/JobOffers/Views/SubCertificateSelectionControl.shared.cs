/*
 * Builds a selection view that shows a header, a title, a description and one button per
 * compliance item, and passes taps on those buttons and on the back and close gestures to commands
 * the caller supplies. Each bindable property has a change callback that copies the new value onto
 * a named element from the XAML, so the view keeps no state beyond those properties. Setting
 * SubCertificates rebuilds the whole button list. Each button captures whatever
 * SubCertificateTappedCommand holds at that moment, so the command should be set before the list.
 */
using System.Collections.Generic;
using System.Windows.Input;
using DraveRel.Candidate.Models;
using DraveRel.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubCertificateSelectionControl : ContentView
    {
        /// <summary>
        /// The string properties and the back and close commands all follow one pattern: the
        /// callback ignores the old and new values, reads the current property, and pushes it
        /// straight to its label or gesture recognizer.
        /// </summary>
        public static readonly BindableProperty HeaderTitleProperty = BindableProperty.Create(
            nameof(HeaderTitle),
            typeof(string),
            typeof(SubCertificateSelectionControl),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, _, __) => ((SubCertificateSelectionControl)bindable).UpdateHeaderTitle());

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            nameof(Title),
            typeof(string),
            typeof(SubCertificateSelectionControl),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, _, __) => ((SubCertificateSelectionControl)bindable).UpdateTitle());

        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(
            nameof(Description),
            typeof(string),
            typeof(SubCertificateSelectionControl),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, _, __) => ((SubCertificateSelectionControl)bindable).UpdateDescription());

        public static readonly BindableProperty BackButtonCommandProperty = BindableProperty.Create(
            nameof(BackButtonCommand),
            typeof(ICommand),
            typeof(SubCertificateSelectionControl),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, _, __) => ((SubCertificateSelectionControl)bindable).UpdateBackButtonCommand());

        /// <summary>
        /// The default empty list never goes through the change callback, so the container stays as
        /// the XAML defines it until a list is bound. Only replacing the list runs the callback
        /// again; adding items to or removing items from the same list instance leaves the buttons
        /// unchanged.
        /// </summary>
        public static readonly BindableProperty SubCertificatesProperty = BindableProperty.Create(
            nameof(SubCertificates),
            typeof(IList<ComplianceModel>),
            typeof(SubCertificateSelectionControl),
            new List<ComplianceModel>(),
            BindingMode.OneWay,
            propertyChanged: (bindable, _, __) => ((SubCertificateSelectionControl)bindable).UpdateSubCertificates());

        /// <summary>
        /// This property has no change callback because the command is read only when
        /// UpdateSubCertificates builds the buttons. If it changes later, existing buttons keep the
        /// old command until the list is set again.
        /// </summary>
        public static readonly BindableProperty SubCertificateTappedCommandProperty = BindableProperty.Create(
             nameof(SubCertificateTappedCommand),
             typeof(ICommand),
             typeof(SubCertificateSelectionControl),
             null,
             BindingMode.OneWay);

        public static readonly BindableProperty CloseButtonCommandProperty = BindableProperty.Create(
            nameof(CloseButtonCommand),
            typeof(ICommand),
            typeof(SubCertificateSelectionControl),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, _, __) => ((SubCertificateSelectionControl)bindable).UpdateCloseButtonCommand());

        public ICommand BackButtonCommand
        {
            get => (ICommand)GetValue(BackButtonCommandProperty);
            set => SetValue(BackButtonCommandProperty, value);
        }

        public IList<ComplianceModel> SubCertificates
        {
            get => (IList<ComplianceModel>)GetValue(SubCertificatesProperty);
            set => SetValue(SubCertificatesProperty, value);
        }

        public ICommand SubCertificateTappedCommand
        {
            get => (ICommand)GetValue(SubCertificateTappedCommandProperty);
            set => SetValue(SubCertificateTappedCommandProperty, value);
        }

        public ICommand CloseButtonCommand
        {
            get => (ICommand)GetValue(CloseButtonCommandProperty);
            set => SetValue(CloseButtonCommandProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public string HeaderTitle
        {
            get => (string)GetValue(HeaderTitleProperty);
            set => SetValue(HeaderTitleProperty, value);
        }

        /// <summary>
        /// InitializeComponent creates the XAML elements that the Update methods write to; bindings
        /// applied after construction then fill them.
        /// </summary>
        public SubCertificateSelectionControl()
        {
            InitializeComponent();
        }

        private void UpdateHeaderTitle()
        {
            HeaderTitleLabel.Text = HeaderTitle;
        }

        private void UpdateTitle()
        {
            TitleLabel.Text = Title;
        }

        private void UpdateDescription()
        {
            DescriptionLabel.Text = Description;
        }

        private void UpdateBackButtonCommand()
        {
            BackButtonRecognizer.Command = BackButtonCommand;
        }

        private void UpdateSubCertificates()
        {
            // Clearing first makes each rebuild replace the buttons rather than add to them, so a
            // null list leaves the container empty.
            ButtonContainer.Children.Clear();

            if (SubCertificates == null)
                return;

            foreach (var subCert in SubCertificates)
            {
                // Each button passes its own ComplianceModel as CommandParameter, so the shared
                // command learns which item was tapped. For a list of three items, three buttons
                // 54 units high are added in list order. The font family string is different on
                // Android, where the file name is followed by '#' and a name.
                var subCertButton = new ButtonControl
                {
                    Text = subCert.ComplianceName,
                    FontSize = 17,
                    FontFamily = Device.RuntimePlatform == "Android" ? "Roboto-Medium.ttf#Roboto-Medium.ttf" : "Roboto-Medium.ttf",
                    CornerRadius = 10f,
                    Command = SubCertificateTappedCommand,
                    HeightRequest = 54,
                    CommandParameter = subCert,
                };

                // The colours are set as dynamic resources, so they follow the current values of
                // these resource keys and change if those resources are replaced while the app
                // runs. The tapped text colour uses the same key as the background.
                subCertButton.SetDynamicResource(ButtonControl.BorderColorProperty, "SecondaryColor");
                subCertButton.SetDynamicResource(ButtonControl.TextColorProperty, "SecondaryColor");
                subCertButton.SetDynamicResource(ButtonControl.BackgroundColorProperty, "PopupBackgroundColor");
                subCertButton.SetDynamicResource(ButtonControl.TappedTextColorProperty, "PopupBackgroundColor");

                ButtonContainer.Children.Add(subCertButton);
            }
        }

        /// <summary>
        /// Like the back command, this is assigned straight to the recognizer, so a null command
        /// leaves the close gesture doing nothing.
        /// </summary>
        private void UpdateCloseButtonCommand()
        {
            CloseButtonRecognizer.Command = CloseButtonCommand;
        }
    }
}
