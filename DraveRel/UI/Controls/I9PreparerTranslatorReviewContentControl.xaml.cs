/*
 * Displays a read-only summary of a preparer/translator section, using nine bindable properties
 * that each copy their value into one named label from the XAML layout. Every property registers a
 * propertyChanged callback, and each callback refreshes only its own label, so the display follows
 * the bound values without any further calls. Xamarin.Forms raises these callbacks only when a
 * value actually changes. While a property still holds its default, its label keeps whatever the
 * XAML declared. UsedPreparerTranslator is the one value that changes layout: it switches between
 * a "no preparer" label and a container holding the detail labels.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9PreparerTranslatorReviewContentControl : ContentView
    {
        /// <summary>
        /// The default is Unknown, and setting a property to its current value raises no callback.
        /// Until a binding supplies a different value, the visibility of both panels is whatever
        /// the XAML declares.
        /// </summary>
        public static readonly BindableProperty UsedPreparerTranslatorProperty = BindableProperty.Create(nameof(UsedPreparerTranslator), typeof(Enums.UsedPreparerEnum), typeof(I9PreparerTranslatorReviewContentControl), defaultValue: Enums.UsedPreparerEnum.Unknown, defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, _, __) => ((I9PreparerTranslatorReviewContentControl)bindable).updateUsedPreparerTranslator());
        /// <summary>
        /// The string properties below have no explicit default, so they start as null. Binding
        /// null to a fresh control therefore does not touch the label.
        /// </summary>
        public static readonly BindableProperty LastNameProperty = BindableProperty.Create(nameof(LastName), typeof(string), typeof(I9PreparerTranslatorReviewContentControl), defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, _, __) => ((I9PreparerTranslatorReviewContentControl)bindable).updateLastName());
        public static readonly BindableProperty FirstNameProperty = BindableProperty.Create(nameof(FirstName), typeof(string), typeof(I9PreparerTranslatorReviewContentControl), defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, _, __) => ((I9PreparerTranslatorReviewContentControl)bindable).updateFirstName());
        public static readonly BindableProperty AddressProperty = BindableProperty.Create(nameof(Address), typeof(string), typeof(I9PreparerTranslatorReviewContentControl), defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, _, __) => ((I9PreparerTranslatorReviewContentControl)bindable).updateAddress());
        public static readonly BindableProperty CityProperty = BindableProperty.Create(nameof(City), typeof(string), typeof(I9PreparerTranslatorReviewContentControl), defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, _, __) => ((I9PreparerTranslatorReviewContentControl)bindable).updateCity());
        public static readonly BindableProperty StateProperty = BindableProperty.Create(nameof(State), typeof(string), typeof(I9PreparerTranslatorReviewContentControl), defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, _, __) => ((I9PreparerTranslatorReviewContentControl)bindable).updateState());
        public static readonly BindableProperty ZipCodeProperty = BindableProperty.Create(nameof(ZipCode), typeof(string), typeof(I9PreparerTranslatorReviewContentControl), defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, _, __) => ((I9PreparerTranslatorReviewContentControl)bindable).updateZipCode());
        /// <summary>
        /// The default is Unknown, so the question label is first filled only when a different
        /// question is bound.
        /// </summary>
        public static readonly BindableProperty SecurityQuestionProperty = BindableProperty.Create(nameof(SecurityQuestion), typeof(Enums.I9SecurityQuestionEnum), typeof(I9PreparerTranslatorReviewContentControl), defaultValue: Enums.I9SecurityQuestionEnum.Unknown, defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, _, __) => ((I9PreparerTranslatorReviewContentControl)bindable).updateSecurityQuestion());
        public static readonly BindableProperty SecurityQuestionAnswerProperty = BindableProperty.Create(nameof(SecurityQuestionAnswer), typeof(string), typeof(I9PreparerTranslatorReviewContentControl), defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, _, __) => ((I9PreparerTranslatorReviewContentControl)bindable).updateSecurityQuestionAnswer());

        /// <summary>
        /// The CLR wrappers only forward to GetValue and SetValue. Setting through them or through
        /// a binding runs the same change callback.
        /// </summary>
        public Enums.UsedPreparerEnum UsedPreparerTranslator
        {
            get => (Enums.UsedPreparerEnum)GetValue(UsedPreparerTranslatorProperty);
            set => SetValue(UsedPreparerTranslatorProperty, value);
        }
        
        public string LastName
        {
            get => (string)GetValue(LastNameProperty);
            set => SetValue(LastNameProperty, value);
        }
        
        public string FirstName
        {
            get => (string)GetValue(FirstNameProperty);
            set => SetValue(FirstNameProperty, value);
        }
        
        public string Address
        {
            get => (string)GetValue(AddressProperty);
            set => SetValue(AddressProperty, value);
        }

        public string City
        {
            get => (string)GetValue(CityProperty);
            set => SetValue(CityProperty, value);
        }
        
        public string State
        {
            get => (string)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        public string ZipCode
        {
            get => (string)GetValue(ZipCodeProperty);
            set => SetValue(ZipCodeProperty, value);
        }

        public Enums.I9SecurityQuestionEnum SecurityQuestion
        {
            get => (Enums.I9SecurityQuestionEnum)GetValue(SecurityQuestionProperty);
            set => SetValue(SecurityQuestionProperty, value);
        }

        public string SecurityQuestionAnswer
        {
            get => (string)GetValue(SecurityQuestionAnswerProperty);
            set => SetValue(SecurityQuestionAnswerProperty, value);
        }

        /// <summary>
        /// InitializeComponent creates the named labels and container that every update method
        /// writes to.
        /// </summary>
        public I9PreparerTranslatorReviewContentControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only Yes counts as used. For example, Yes shows the details and hides the "no preparer"
        /// label, while No, Unknown or any other value does the reverse.
        /// </summary>
        private void updateUsedPreparerTranslator()
        {
            var used = UsedPreparerTranslator == Enums.UsedPreparerEnum.Yes;
        
            // The two visibilities are always set as a pair, so exactly one of the two panels is
            // shown after any change.
            NoPreparerTranslatorLabel.IsVisible = !used;
            PreparerDetailsContainer.IsVisible = used;
        }

        /// <summary>
        /// The value is copied as is, and null or empty text simply leaves the label blank. The
        /// detail labels are filled even while their container is hidden.
        /// </summary>
        private void updateLastName()
        {
            PreparerLastNameValLabel.Text = LastName;
        }

        private void updateFirstName()
        {
            PreparerFirstNameValLabel.Text = FirstName;
        }
        
        private void updateAddress()
        {
            PreparerAddressValLabel.Text = Address;
        }
        
        private void updateCity()
        {
            PreparerCityValLabel.Text = City;
        }
        
        private void updateState()
        {
            PreparerStateValLabel.Text = State;
        }

        private void updateZipCode()
        {
            PreparerZipCodeValLabel.Text = ZipCode;
        }

        /// <summary>
        /// This uses the converter's own single-argument Convert rather than a XAML binding
        /// converter. A new converter instance is created on each change, and the text shown for
        /// Unknown is whatever that converter returns.
        /// </summary>
        private void updateSecurityQuestion()
        {
            PreparerSecurityQuestionValLabel.Text = new Converter.I9.I9SecurityQuestionToStringConverter().Convert(SecurityQuestion);
        }
        
        /// <summary>
        /// The answer is shown exactly as bound, with no masking or formatting applied here.
        /// </summary>
        private void updateSecurityQuestionAnswer()
        {
            PreparerSecurityQuestionAnswerValLabel.Text = SecurityQuestionAnswer;
        }
    }
}
