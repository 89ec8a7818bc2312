/*
 * A Xamarin.Forms ContentView that accepts titles, commands and an upload state through bindable
 * properties and hands each value on to a named child element from its XAML. Each property is
 * registered as two-way with a propertyChanged callback that calls a private Update method. That
 * method copies the current value onto a label's Text, a recognizer's Command, or a property of
 * the nested ImageUploadControl. Values set by a parent binding flow down to the children this
 * way, and the code here never writes back to the properties itself.
 */
using DraveRel.Enums;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CertificateUploadControl : ContentView
    {
        /// <summary>
        /// The callback ignores the old and new values and reads the property again through its
        /// wrapper. Xamarin.Forms raises it only when the value changes, so the null default is
        /// never pushed to the child by itself.
        /// </summary>
        public static readonly BindableProperty ResetButtonCommandProperty = BindableProperty.Create(
          nameof(ResetButtonCommand),
          typeof(ICommand),
          typeof(CertificateUploadControl),
          null,
          BindingMode.TwoWay,
          propertyChanged: (bindable, _, __) => (bindable as CertificateUploadControl).UpdateResetButtonCommand()
         );

        /// <summary>
        /// The header text goes to HeaderTitleLabel. A null value blanks the label.
        /// </summary>
        public static readonly BindableProperty HeaderTitleProperty = BindableProperty.Create(
            nameof(HeaderTitle),
            typeof(string),
            typeof(CertificateUploadControl),
            null,
            BindingMode.TwoWay,
            propertyChanged: (bindable, _, __) => (bindable as CertificateUploadControl).UpdateHeaderTitle()
        );

        /// <summary>
        /// The parameter is forwarded separately from ResetButtonCommand. The inner control
        /// receives whichever of the two was set most recently, so bindings can set them in either
        /// order.
        /// </summary>
        public static readonly BindableProperty ResetButtonCommandParameterProperty = BindableProperty.Create(
            nameof(ResetButtonCommandParameter),
            typeof(Object),
            typeof(CertificateUploadControl),
            null,
            BindingMode.TwoWay,
            propertyChanged: (bindable, _, __) => (bindable as CertificateUploadControl).UpdateResetButtonCommandParameter()
         );

        public static readonly BindableProperty CertificateTitleProperty = BindableProperty.Create(
          nameof(CertificateTitle),
          typeof(string),
          typeof(CertificateUploadControl),
          null,
          BindingMode.TwoWay,
          propertyChanged: (bindable, _, __) => (bindable as CertificateUploadControl).UpdateCertificateTitle()
        );

        /// <summary>
        /// The front image command maps onto the inner control's ButtonCommand rather than a
        /// property with a matching name.
        /// </summary>
        public static readonly BindableProperty FrontImageCommandProperty = BindableProperty.Create(
            nameof(FrontImageCommand),
            typeof(ICommand),
            typeof(CertificateUploadControl),
            null,
            BindingMode.TwoWay,
            propertyChanged: (bindable, _, __) => (bindable as CertificateUploadControl).UpdateFrontImageCommand()
         );

        /// <summary>
        /// The default is Ready, but the callback fires only on change. Until a binding supplies a
        /// different state, ImageUploadControl keeps whatever UploadState its own XAML gives it.
        /// </summary>
        public static readonly BindableProperty FrontImageStateProperty = BindableProperty.Create(
            nameof(FrontImageState),
            typeof(UploadStateEnum),
            typeof(CertificateUploadControl),
            UploadStateEnum.Ready,
            BindingMode.TwoWay,
            propertyChanged: (bindable, _, __) => (bindable as CertificateUploadControl).UpdateFrontImageState()
         );

        /// <summary>
        /// The back and close commands go to recognizers named in XAML, not to the image upload
        /// control.
        /// </summary>
        public static readonly BindableProperty BackButtonCommandProperty = BindableProperty.Create(
         nameof(BackButtonCommand),
         typeof(ICommand),
         typeof(CertificateUploadControl),
         null,
         BindingMode.TwoWay,
         propertyChanged: (bindable, _, ___) => (bindable as CertificateUploadControl).UpdateBackButtonCommand()
        );

        public static readonly BindableProperty CloseButtonCommandProperty = BindableProperty.Create(
            nameof(CloseButtonCommand),
            typeof(ICommand),
            typeof(CertificateUploadControl),
            null,
            BindingMode.TwoWay,
            propertyChanged: (bindable, _, ___) => (bindable as CertificateUploadControl).UpdateCloseButtonCommand()
        );

        public string CertificateTitle
        {
            get => (string)GetValue(CertificateTitleProperty);
            set => SetValue(CertificateTitleProperty, value);
        }

        public ICommand BackButtonCommand
        {
            get => (ICommand)GetValue(BackButtonCommandProperty);
            set => SetValue(BackButtonCommandProperty, value);
        }

        public ICommand CloseButtonCommand
        {
            get => (ICommand)GetValue(CloseButtonCommandProperty);
            set => SetValue(CloseButtonCommandProperty, value);
        }

        public ICommand FrontImageCommand
        {
            get => (ICommand)GetValue(FrontImageCommandProperty);
            set => SetValue(FrontImageCommandProperty, value);
        }

        public UploadStateEnum FrontImageState
        {
            get => (UploadStateEnum)GetValue(FrontImageStateProperty);
            set => SetValue(FrontImageStateProperty, value);
        }

        public ICommand ResetButtonCommand
        {
            get => (ICommand)GetValue(ResetButtonCommandProperty);
            set => SetValue(ResetButtonCommandProperty, value);
        }

        public Object ResetButtonCommandParameter
        {
            get => GetValue(ResetButtonCommandParameterProperty);
            set => SetValue(ResetButtonCommandParameterProperty, value);
        }

        public string HeaderTitle
        {
            get => (string)GetValue(HeaderTitleProperty);
            set => SetValue(HeaderTitleProperty, value);
        }

        /// <summary>
        /// InitializeComponent creates the named children that every Update method dereferences.
        /// Any property change must therefore come after it.
        /// </summary>
        public CertificateUploadControl()
        {
            InitializeComponent();
        }

        void UpdateResetButtonCommand()
        {
            // Binding ResetButtonCommand to a view-model command replaces the inner control's
            // command outright. Binding it to null clears it.
            ImageUploadControl.ResetButtonCommand = ResetButtonCommand;
        }

        void UpdateHeaderTitle()
        {
            HeaderTitleLabel.Text = HeaderTitle;
        }

        void UpdateResetButtonCommandParameter()
        {
            ImageUploadControl.ResetButtonCommandParameter = ResetButtonCommandParameter;
        }

        void UpdateCertificateTitle()
        {
            // CertificateTitle and HeaderTitle feed two separate labels, so the two texts can
            // differ.
            CertificateTitleLabel.Text = CertificateTitle;
        }

        void UpdateFrontImageCommand()
        {
            ImageUploadControl.ButtonCommand = FrontImageCommand;
        }

        void UpdateFrontImageState()
        {
            // For example, setting FrontImageState from Ready to another UploadStateEnum value
            // passes that exact value to ImageUploadControl.UploadState on the same call.
            ImageUploadControl.UploadState = FrontImageState;
        }

        void UpdateBackButtonCommand()
        {
            BackButtonRecognizer.Command = BackButtonCommand;
        }

        void UpdateCloseButtonCommand()
        {
            // The close command is copied as is. A null value leaves the recognizer with no
            // command to run.
            CloseButtonRecognizer.Command = CloseButtonCommand;
        }
    }
}
