/*
 * Shows a read-only review of an employee's name, address, date of birth, social security number,
 * contact details, security question and answer, each held in a Xamarin.Forms bindable property. A
 * parent page sets or binds the fifteen properties. When one changes, its static propertyChanged
 * callback casts the bindable object back to this control and calls the matching private update
 * method. That method writes the value into a label that InitializeComponent builds from the XAML.
 * Most values are copied as they are, but the date of birth is formatted, the social security
 * number is partly masked with X, and the security question enum goes through a converter.
 */
using System;
using DraveRel.Enums;
using DraveRel.Converter.I9;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9EmployeeInfoReviewContentControl : ContentView
    {
        /// <summary>
        /// Every bindable property here follows this pattern. Binding is OneWay by default, so
        /// values flow from the source into the control, and nothing here writes them back. There
        /// is no validation or coercion, so any value is accepted, including null or empty. The
        /// propertyChanged lambda ignores the old and new values, and the update method reads the
        /// current value through the CLR property. Xamarin.Forms runs the lambda only when the
        /// stored value changes, so assigning the default to a fresh control leaves its label with
        /// whatever the XAML gave it.
        /// </summary>
        public static readonly BindableProperty FirstNameProperty = BindableProperty.Create(nameof(FirstName),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateFirstName(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// A change is copied to MiddleInitialLabel without checking its length, so a full middle
        /// name is shown in full rather than cut to one letter.
        /// </summary>
        public static readonly BindableProperty MiddleInitialProperty = BindableProperty.Create(nameof(MiddleInitial),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateMiddleInitial(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// Feeds LastNameLabel through updateLastName, unchanged.
        /// </summary>
        public static readonly BindableProperty LastNameProperty = BindableProperty.Create(nameof(LastName),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateLastName(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// This one feeds OtherNameLabel, whose name does not follow the property name, through
        /// updateOtherLastName. If either is renamed, the XAML name and the method must be kept in
        /// step.
        /// </summary>
        public static readonly BindableProperty OtherLastNameProperty = BindableProperty.Create(nameof(OtherLastName),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateOtherLastName(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// Street address goes to AddressLabel on its own; the apartment, city, state and ZIP code
        /// have separate properties and labels.
        /// </summary>
        public static readonly BindableProperty AddressProperty = BindableProperty.Create(nameof(Address),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateAddress(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// Kept as a string, so values such as "4B" or "012" reach AptNumberLabel exactly as given.
        /// </summary>
        public static readonly BindableProperty ApartmentNumberProperty = BindableProperty.Create(nameof(ApartmentNumber),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateApartmentNumber(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// Copied to CityLabel unchanged, with no casing or trimming.
        /// </summary>
        public static readonly BindableProperty CityProperty = BindableProperty.Create(nameof(City),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateCity(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// A free string rather than an enum, so an abbreviation or a full state name is shown
        /// exactly as supplied.
        /// </summary>
        public static readonly BindableProperty StateProperty = BindableProperty.Create(nameof(State),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateState(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// A string type keeps leading zeros, for example "02134", which a numeric type would drop
        /// before display.
        /// </summary>
        public static readonly BindableProperty ZipCodeProperty = BindableProperty.Create(nameof(ZipCode),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateZipCode(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// A nullable DateTime whose default is null. Changing a date back to null does fire the
        /// callback, and the label is then cleared to an empty string.
        /// </summary>
        public static readonly BindableProperty DateOfBirthProperty = BindableProperty.Create(nameof(DateOfBirth),
                                                                                        typeof(DateTime?),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(DateTime?),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateDateOfBirth(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// The property holds the full, unmasked number; only the label text is masked, so GetValue
        /// and bindings still see every digit.
        /// </summary>
        public static readonly BindableProperty SocialSecurityNumberProperty = BindableProperty.Create(nameof(SocialSecurityNumber),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateSocialSecurityNumber(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// No format check is made; any string, valid address or not, is copied to EmailLabel.
        /// </summary>
        public static readonly BindableProperty EmployeeEmailProperty = BindableProperty.Create(nameof(EmployeeEmail),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateEmployeeEmail(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// The phone number is shown as given; no digits are grouped or stripped.
        /// </summary>
        public static readonly BindableProperty EmployeePhoneNumberProperty = BindableProperty.Create(nameof(EmployeePhoneNumber),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateEmployeePhoneNumber(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// Typed as the enum with default Unknown, not a nullable value. Because the callback fires
        /// only on a change, a control whose question stays Unknown never runs the converter and
        /// keeps the XAML text in SecurityQuestionLabel.
        /// </summary>
        public static readonly BindableProperty SecurityQuestionProperty = BindableProperty.Create(nameof(SecurityQuestion),
                                                                                        typeof(I9SecurityQuestionEnum),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        defaultValue: I9SecurityQuestionEnum.Unknown,
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateSecurityQuestion(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// The answer is shown in plain text; unlike the social security number, no masking is
        /// applied to it.
        /// </summary>
        public static readonly BindableProperty SecurityQuestionAnswerProperty = BindableProperty.Create(nameof(SecurityQuestionAnswer),
                                                                                        typeof(string),
                                                                                        typeof(I9EmployeeInfoReviewContentControl),
                                                                                        default(string),
                                                                                        propertyChanged: (bindable, _, __) => ((I9EmployeeInfoReviewContentControl)bindable).updateSecurityQuestionAnswer(),
                                                                                        validateValue: null,
                                                                                        propertyChanging: null,
                                                                                        coerceValue: null,
                                                                                        defaultValueCreator: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// The CLR wrappers only forward to GetValue and SetValue. XAML bindings and styles set the
        /// BindableProperty directly and skip these accessors, so extra logic belongs in the update
        /// methods and not here.
        /// </summary>
        public string FirstName
        {
            get
            {
                return (string)GetValue(FirstNameProperty);
            }
            set
            {
                SetValue(FirstNameProperty, value);
            }
        }
        public string MiddleInitial
        {
            get
            {
                return (string)GetValue(MiddleInitialProperty);
            }
            set
            {
                SetValue(MiddleInitialProperty, value);
            }
        }
        public string LastName
        {
            get
            {
                return (string)GetValue(LastNameProperty);
            }
            set
            {
                SetValue(LastNameProperty, value);
            }
        }
        public string OtherLastName
        {
            get
            {
                return (string)GetValue(OtherLastNameProperty);
            }
            set
            {
                SetValue(OtherLastNameProperty, value);
            }
        }
        public string Address
        {
            get
            {
                return (string)GetValue(AddressProperty);
            }
            set
            {
                SetValue(AddressProperty, value);
            }
        }
        public string ApartmentNumber
        {
            get
            {
                return (string)GetValue(ApartmentNumberProperty);
            }
            set
            {
                SetValue(ApartmentNumberProperty, value);
            }
        }
        public string City
        {
            get
            {
                return (string)GetValue(CityProperty);
            }
            set
            {
                SetValue(CityProperty, value);
            }
        }
        public string State
        {
            get
            {
                return (string)GetValue(StateProperty);
            }
            set
            {
                SetValue(StateProperty, value);
            }
        }
        public string ZipCode
        {
            get
            {
                return (string)GetValue(ZipCodeProperty);
            }
            set
            {
                SetValue(ZipCodeProperty, value);
            }
        }
        /// <summary>
        /// Unboxing the stored object to DateTime? works for both null and a boxed DateTime, so the
        /// getter does not throw on the default value.
        /// </summary>
        public DateTime? DateOfBirth
        {
            get
            {
                return (DateTime?) GetValue(DateOfBirthProperty);
            }
            set
            {
                SetValue(DateOfBirthProperty, value);
            }
        }
        public string SocialSecurityNumber
        {
            get
            {
                return (string)GetValue(SocialSecurityNumberProperty);
            }
            set
            {
                SetValue(SocialSecurityNumberProperty, value);
            }
        }
        public string EmployeeEmail
        {
            get
            {
                return (string)GetValue(EmployeeEmailProperty);
            }
            set
            {
                SetValue(EmployeeEmailProperty, value);
            }
        }
        public string EmployeePhoneNumber
        {
            get
            {
                return (string)GetValue(EmployeePhoneNumberProperty);
            }
            set
            {
                SetValue(EmployeePhoneNumberProperty, value);
            }
        }
        /// <summary>
        /// The stored value is the boxed enum, starting at Unknown, so this unboxing cast has a
        /// non-null value to work on for a new control.
        /// </summary>
        public I9SecurityQuestionEnum SecurityQuestion
        {
            get
            {
                return (I9SecurityQuestionEnum)GetValue(SecurityQuestionProperty);
            }
            set
            {
                SetValue(SecurityQuestionProperty, value);
            }
        }
        public string SecurityQuestionAnswer
        {
            get
            {
                return (string)GetValue(SecurityQuestionAnswerProperty);
            }
            set
            {
                SetValue(SecurityQuestionAnswerProperty, value);
            }
        }
        /// <summary>
        /// InitializeComponent loads the XAML and assigns the named labels that every update method
        /// writes to. Any code added to this constructor that sets these properties must come after
        /// it, or a callback would reach a label that is still null.
        /// </summary>
        public I9EmployeeInfoReviewContentControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each update method runs once per change of its property and reads the current value
        /// through the wrapper. A null or empty value leaves the label blank.
        /// </summary>
        private void updateFirstName()
        {
            FirstNameLabel.Text = FirstName;
        }
        /// <summary>
        /// Copies the value as is; a null middle initial blanks MiddleInitialLabel.
        /// </summary>
        private void updateMiddleInitial()
        {
            MiddleInitialLabel.Text = MiddleInitial;
        }
        private void updateLastName()
        {
            LastNameLabel.Text = LastName;
        }
        private void updateOtherLastName()
        {
            // The target label is OtherNameLabel, as declared in the XAML, not a label named after
            // OtherLastName.
            OtherNameLabel.Text = OtherLastName;
        }
        private void updateAddress()
        {
            AddressLabel.Text = Address;
        }
        private void updateApartmentNumber()
        {
            // The target label is AptNumberLabel; the value is copied with no prefix added.
            AptNumberLabel.Text = ApartmentNumber;
        }
        private void updateCity()
        {
            CityLabel.Text = City;
        }
        private void updateState()
        {
            StateLabel.Text = State;
        }
        private void updateZipCode()
        {
            ZipCodeLabel.Text = ZipCode;
        }
        /// <summary>
        /// The date of birth is the one plain value that is formatted before display.
        /// </summary>
        private void updateDateOfBirth()
        {
            // A null date gives an empty string, and a value gives month/day/year with zero
            // padding and the time part dropped. For example, 5 March 1990 at 14:30 becomes
            // "03/05/1990". The "/" in a .NET custom format is the current culture's date
            // separator, so under a culture that uses "." the text becomes "03.05.1990".
            DateOfBirthLabel.Text = !DateOfBirth.HasValue ? string.Empty : DateOfBirth.Value.ToString("MM/dd/yyyy");
        }
        /// <summary>
        /// Masks the number only when it is longer than four characters. For the inputs listed
        /// below, the label shows the full value as given.
        /// </summary>
        private void updateSocialSecurityNumber()
        {
            // Mask all but last 4 digits
            if (SocialSecurityNumber != null && SocialSecurityNumber.Length > 4)
            {
                // Takes the final four characters, whatever they are. For "123-45-6789" this gives
                // "6789", and for "123456789" it also gives "6789".
                string last4 = SocialSecurityNumber.Substring(SocialSecurityNumber.Length - 4);
                // Everything before the last four has each ASCII digit 0 to 9 replaced by X, while
                // dashes, spaces and other characters are kept. For "123-45-6789" the front
                // "123-45-" becomes "XXX-XX-".
                string front = Regex.Replace(SocialSecurityNumber.Substring(0, SocialSecurityNumber.Length - 4), "[0-9]", "X");
                // Joining the masked front and the last four keeps the original length and
                // separator positions. "123-45-6789" is shown as "XXX-XX-6789", and "123456789" as
                // "XXXXX6789".
                this.SsnLabel.Text = front + last4;
                // Returning here stops the unmasked assignment below from overwriting the masked
                // text.
                return;
            }

            // Reached for null, an empty string or a value of up to four characters. Such a value
            // is written unmasked, for example "6789" stays "6789" and null blanks the label.
            this.SsnLabel.Text = SocialSecurityNumber;
        }
        private void updateEmployeeEmail()
        {
            // Copies the email address unchanged.
            EmailLabel.Text = EmployeeEmail;
        }
        private void updateEmployeePhoneNumber()
        {
            // Copies the phone number unchanged; any formatting must already be in the bound
            // value.
            PhoneNumberLabel.Text = EmployeePhoneNumber;
        }
        /// <summary>
        /// Only this update goes through a converter; the enum is turned into label text rather
        /// than shown by its member name.
        /// </summary>
        private void updateSecurityQuestion()
        {
            // A new converter instance is created on each change, and Convert is called directly
            // with the enum rather than through a binding. The label shows whatever string the
            // converter returns for the current question.
            SecurityQuestionLabel.Text = new I9SecurityQuestionToStringConverter().Convert(SecurityQuestion);
        }
        private void updateSecurityQuestionAnswer()
        {
            // Copies the answer verbatim, so whatever the user typed, including case and spacing,
            // appears in SecurityQuestionAnswerLabel.
            SecurityQuestionAnswerLabel.Text = SecurityQuestionAnswer;
        }
    }
}
