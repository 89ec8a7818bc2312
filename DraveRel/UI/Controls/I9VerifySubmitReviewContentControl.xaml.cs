/*
 * Shows employer, authorized representative and first-day-of-employment details in read-only
 * labels, for review before an I-9 verification is submitted. Each detail is a bindable property
 * with a propertyChanged callback, so a binding or assignment flows through the property system
 * into one matching update method. That method copies the new value onto a single label created by
 * InitializeComponent. No state is kept besides the property values and the labels, and no update
 * depends on any other, so the properties can be set in any order. The callbacks touch the labels,
 * so they must run only after the constructor has finished.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9VerifySubmitReviewContentControl : ContentView
    {
        /// <summary>
        /// Each property is registered against this control type, with a null default and OneWay
        /// binding so values only flow from the source into the control. The callback ignores the
        /// old and new values passed to it and rereads the property through its wrapper.
        /// Xamarin.Forms raises propertyChanged only when the stored value actually changes, so
        /// assigning null while the value is still the default null leaves the label's XAML text
        /// untouched.
        /// </summary>
        public static readonly BindableProperty FirstDayDateProperty =
            BindableProperty.Create(
                nameof(FirstDayDate),
                typeof(DateTime?),
                typeof(I9VerifySubmitReviewContentControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((I9VerifySubmitReviewContentControl)bindable).updateFirstDayDate());

        /// <summary>
        /// Follows the same pattern as FirstDayDateProperty, feeding the title label; the other
        /// string properties below differ only in their target label.
        /// </summary>
        public static readonly BindableProperty AuthorizedRepTitleProperty =
            BindableProperty.Create(
                nameof(AuthorizedRepTitle),
                typeof(string),
                typeof(I9VerifySubmitReviewContentControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((I9VerifySubmitReviewContentControl)bindable).updateAuthorizedRepTitle());

        public static readonly BindableProperty AuthorizedRepLastNameProperty =
            BindableProperty.Create(
                nameof(AuthorizedRepLastName),
                typeof(string),
                typeof(I9VerifySubmitReviewContentControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((I9VerifySubmitReviewContentControl)bindable).updateAuthorizedRepLastName());

        public static readonly BindableProperty AuthorizedRepFirstNameProperty =
            BindableProperty.Create(
                nameof(AuthorizedRepFirstName),
                typeof(string),
                typeof(I9VerifySubmitReviewContentControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((I9VerifySubmitReviewContentControl)bindable).updateAuthorizedRepFirstName());

        public static readonly BindableProperty EmployerNameProperty =
            BindableProperty.Create(
                nameof(EmployerName),
                typeof(string),
                typeof(I9VerifySubmitReviewContentControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((I9VerifySubmitReviewContentControl)bindable).updateEmployerName());

        public static readonly BindableProperty EmployerAddressProperty =
            BindableProperty.Create(
                nameof(EmployerAddress),
                typeof(string),
                typeof(I9VerifySubmitReviewContentControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((I9VerifySubmitReviewContentControl)bindable).updateEmployerAddress());

        public static readonly BindableProperty EmployerCityProperty =
            BindableProperty.Create(
                nameof(EmployerCity),
                typeof(string),
                typeof(I9VerifySubmitReviewContentControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((I9VerifySubmitReviewContentControl)bindable).updateEmployerCity());

        public static readonly BindableProperty EmployerStateProperty =
            BindableProperty.Create(
                nameof(EmployerState),
                typeof(string),
                typeof(I9VerifySubmitReviewContentControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((I9VerifySubmitReviewContentControl)bindable).updateEmployerState());

        public static readonly BindableProperty EmployerZipProperty =
            BindableProperty.Create(
                nameof(EmployerZip),
                typeof(string),
                typeof(I9VerifySubmitReviewContentControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => ((I9VerifySubmitReviewContentControl)bindable).updateEmployerZip());

        /// <summary>
        /// The CLR wrappers only call GetValue and SetValue, so code that sets these properties
        /// directly goes through the same change callbacks as bindings do.
        /// </summary>
        public DateTime? FirstDayDate
        {
            get => (DateTime?)GetValue(FirstDayDateProperty);
            set => SetValue(FirstDayDateProperty, value);
        }

        public string AuthorizedRepTitle
        {
            get => (string)GetValue(AuthorizedRepTitleProperty);
            set => SetValue(AuthorizedRepTitleProperty, value);
        }

        public string AuthorizedRepLastName
        {
            get => (string)GetValue(AuthorizedRepLastNameProperty);
            set => SetValue(AuthorizedRepLastNameProperty, value);
        }

        public string AuthorizedRepFirstName
        {
            get => (string)GetValue(AuthorizedRepFirstNameProperty);
            set => SetValue(AuthorizedRepFirstNameProperty, value);
        }

        public string EmployerName
        {
            get => (string)GetValue(EmployerNameProperty);
            set => SetValue(EmployerNameProperty, value);
        }

        public string EmployerAddress
        {
            get => (string)GetValue(EmployerAddressProperty);
            set => SetValue(EmployerAddressProperty, value);
        }

        public string EmployerCity
        {
            get => (string)GetValue(EmployerCityProperty);
            set => SetValue(EmployerCityProperty, value);
        }

        public string EmployerState
        {
            get => (string)GetValue(EmployerStateProperty);
            set => SetValue(EmployerStateProperty, value);
        }

        public string EmployerZip
        {
            get => (string)GetValue(EmployerZipProperty);
            set => SetValue(EmployerZipProperty, value);
        }

        /// <summary>
        /// InitializeComponent creates the labels that the update methods write to, so a callback
        /// that ran before this point would find them unset.
        /// </summary>
        public I9VerifySubmitReviewContentControl() => InitializeComponent();

        /// <summary>
        /// A null date yields null Text, which clears the label. Otherwise the time part is dropped
        /// and the date is formatted with the current culture, where "/" stands for that culture's
        /// date separator. For example, day 5 of month 3 becomes 03/05/ followed by the four-digit
        /// year, but 03.05. and so on where the separator is a dot.
        /// </summary>
        void updateFirstDayDate() =>
            FirstDayOfEmploymentLabel.Text = FirstDayDate?.Date.ToString("MM/dd/yyyy");

        /// <summary>
        /// The string updates pass values through unchanged, so null or empty input simply blanks
        /// the label and no trimming or validation happens here.
        /// </summary>
        void updateAuthorizedRepTitle() =>
            TitleLabel.Text = AuthorizedRepTitle;

        void updateAuthorizedRepLastName() =>
            LastNameLabel.Text = AuthorizedRepLastName;

        void updateAuthorizedRepFirstName() =>
            FirstNameLabel.Text = AuthorizedRepFirstName;

        void updateEmployerName() =>
            OrganizationNameLabel.Text = EmployerName;

        void updateEmployerAddress() =>
            OrganizationAddressLabel.Text = EmployerAddress;

        void updateEmployerCity() =>
            CityLabel.Text = EmployerCity;

        void updateEmployerState() =>
            StateLabel.Text = EmployerState;

        /// <summary>
        /// The zip code is shown exactly as given, with no padding or format check, so leading
        /// zeros survive only if the source string already has them.
        /// </summary>
        void updateEmployerZip() =>
            ZipCodeLabel.Text = EmployerZip;
    }
}
