/*
 * Shows an I-9 Section 1 form as a view whose content is pushed in through bindable properties.
 * Each property's change callback copies the new value into a named child control from the paired
 * XAML. Dates are turned into text, and the two enum values become checkbox states where only one
 * box is checked. Values flow one way, from property to child control; nothing in this class reads
 * the child controls back. Two pairs of properties each write to one shared control (the two
 * permanent-resident numbers, and the alien registration and USCIS numbers), so whichever was set
 * last is the one shown. The constructor stamps today's date, and size allocation makes the
 * container match the image's laid-out size.
 */
using System;
using System.Windows.Input;

using DraveRel.Enums;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class I9Section1FormControl : ContentView
	{
		// Popup close command
		#region ClosePopupCommand
		public static readonly BindableProperty ClosePopupCommandProperty = BindableProperty.Create(
			nameof(ClosePopupCommand),
			typeof(ICommand),
			typeof(I9Section1FormControl),
			default(ICommand));

		/// <summary>
		/// Command run by the close tap handler; it has no change callback, so it only stores the
		/// value until onCloseTapped reads it.
		/// </summary>
		public ICommand ClosePopupCommand
		{
			// GetValue returns object, so the cast recovers the ICommand; when nothing was bound
			// it yields the default, null.
			get => (ICommand)GetValue(ClosePopupCommandProperty);
			set => SetValue(ClosePopupCommandProperty, value);
		}
		#endregion

		// Last name
		#region LastName
		public static readonly BindableProperty LastNameProperty = BindableProperty.Create(
			nameof(LastName),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateLastName());

		/// <summary>
		/// Like the other string fields, this one is display-only: assigning it runs the change
		/// callback, which copies the text into its child control.
		/// </summary>
		public string LastName
		{
			get => (string)GetValue(LastNameProperty);
			set => SetValue(LastNameProperty, value);
		}

		/// <summary>
		/// Runs from the property's change callback, which the framework raises only when the new
		/// value differs from the old one, so setting the same name twice copies nothing the second
		/// time. Since the default is null, a control whose property was never assigned keeps
		/// whatever text its XAML gave it.
		/// </summary>
		private void updateLastName() {
			// A null LastName is passed straight through; unlike the date fields there is no
			// fallback to an empty string.
			LastNameControl.TextValue = LastName;
		}
		#endregion

		// First name
		#region FirstName
		public static readonly BindableProperty FirstNameProperty = BindableProperty.Create(
			nameof(FirstName),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateFirstName());

		public string FirstName
		{
			get => (string)GetValue(FirstNameProperty);
			set => SetValue(FirstNameProperty, value);
		}

		private void updateFirstName() {
			FirstNameControl.TextValue = FirstName;
		}
		#endregion

		// middle initial
		#region MiddleInitial
		public static readonly BindableProperty MiddleInitialProperty = BindableProperty.Create(
			nameof(MiddleInitial),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateMiddleInitial());

		public string MiddleInitial
		{
			get => (string)GetValue(MiddleInitialProperty);
			set => SetValue(MiddleInitialProperty, value);
		}

		/// <summary>
		/// The text is copied as given; no trimming or cutting down to one letter happens here.
		/// </summary>
		private void updateMiddleInitial() {
			MiddleInitialControl.TextValue = MiddleInitial;
		}
		#endregion

		// OtherLastNamesUsed
		#region OtherLastNamesUsed
		public static readonly BindableProperty OtherLastNamesUsedProperty = BindableProperty.Create(
			nameof(OtherLastNamesUsed),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateOtherLastNamesUsed());

		public string OtherLastNamesUsed
		{
			get => (string)GetValue(OtherLastNamesUsedProperty);
			set => SetValue(OtherLastNamesUsedProperty, value);
		}

		private void updateOtherLastNamesUsed() {
			OtherLastNamesUsedControl.TextValue = OtherLastNamesUsed;
		}
		#endregion

		// Address
		#region Address
		public static readonly BindableProperty AddressProperty = BindableProperty.Create(
			nameof(Address),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateAddress());

		public string Address
		{
			get => (string)GetValue(AddressProperty);
			set => SetValue(AddressProperty, value);
		}

		/// <summary>
		/// Street address arrives as one string; apartment, city, state and zip have their own
		/// properties and controls.
		/// </summary>
		private void updateAddress() {
			AddressControl.TextValue = Address;
		}
		#endregion

		// ApartmentNumber
		#region ApartmentNumber
		public static readonly BindableProperty ApartmentNumberProperty = BindableProperty.Create(
			nameof(ApartmentNumber),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateApartmentNumber());

		public string ApartmentNumber
		{
			get => (string)GetValue(ApartmentNumberProperty);
			set => SetValue(ApartmentNumberProperty, value);
		}

		private void updateApartmentNumber() {
			ApartmentNumberControl.TextValue = ApartmentNumber;
		}
		#endregion

		// CityOrTown
		#region CityOrTown
		public static readonly BindableProperty CityOrTownProperty = BindableProperty.Create(
			nameof(CityOrTown),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateCityOrTown());

		public string CityOrTown
		{
			get => (string)GetValue(CityOrTownProperty);
			set => SetValue(CityOrTownProperty, value);
		}

		private void updateCityOrTown() {
			CityOrTownControl.TextValue = CityOrTown;
		}
		#endregion

		// State
		#region State
		public static readonly BindableProperty StateProperty = BindableProperty.Create(
			nameof(State),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateState());

		public string State
		{
			get => (string)GetValue(StateProperty);
			set => SetValue(StateProperty, value);
		}

		private void updateState() {
			StateControl.TextValue = State;
		}
		#endregion

		// ZipCode
		#region ZipCode
		public static readonly BindableProperty ZipCodeProperty = BindableProperty.Create(
			nameof(ZipCode),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateZipCode());

		/// <summary>
		/// Kept as a string, so leading zeros, as in 02134, reach the control intact.
		/// </summary>
		public string ZipCode
		{
			get => (string)GetValue(ZipCodeProperty);
			set => SetValue(ZipCodeProperty, value);
		}

		private void updateZipCode() {
			ZipCodeControl.TextValue = ZipCode;
		}
		#endregion

		// DateOfBirth
		#region DateOfBirth
		public static readonly BindableProperty DateOfBirthProperty = BindableProperty.Create(
			nameof(DateOfBirth),
			typeof(DateTime?),
			typeof(I9Section1FormControl),
			default(DateTime?),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateDateOfBirth());

		/// <summary>
		/// Nullable, so that "no date" can be held; null is shown as empty text rather than as a
		/// default date.
		/// </summary>
		public DateTime? DateOfBirth
		{
			get => (DateTime?)GetValue(DateOfBirthProperty);
			set => SetValue(DateOfBirthProperty, value);
		}

		private void updateDateOfBirth() {
			// Uses the custom pattern MM/dd/yyyy, so 5 March 1990 becomes 03/05/1990 when the
			// current culture's date separator is '/', since '/' in a custom format stands for
			// that culture's separator. A null date falls through ?? to an empty string, which
			// clears the field.
			DateOfBirthControl.TextValue = DateOfBirth?.ToString("MM/dd/yyyy") ?? "";
		}
		#endregion

		// SocialSecurityNumber
		#region SocialSecurityNumber
		public static readonly BindableProperty SocialSecurityNumberProperty = BindableProperty.Create(
			nameof(SocialSecurityNumber),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateSocialSecurityNumber());

		public string SocialSecurityNumber
		{
			get => (string)GetValue(SocialSecurityNumberProperty);
			set => SetValue(SocialSecurityNumberProperty, value);
		}

		private void updateSocialSecurityNumber() {
			// The number is copied exactly as stored, so any dashes or grouping must already be
			// part of the string.
			SocialSecurityNumberControl.TextValue = SocialSecurityNumber;
		}
		#endregion

		// EmployeeEmail
		#region EmployeeEmail
		public static readonly BindableProperty EmployeeEmailProperty = BindableProperty.Create(
			nameof(EmployeeEmail),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateEmployeeEmail());

		public string EmployeeEmail
		{
			get => (string)GetValue(EmployeeEmailProperty);
			set => SetValue(EmployeeEmailProperty, value);
		}

		private void updateEmployeeEmail() {
			EmployeeEmailControl.TextValue = EmployeeEmail;
		}
		#endregion

		// EmployeePhoneNumber
		#region EmployeePhoneNumber
		public static readonly BindableProperty EmployeePhoneNumberProperty = BindableProperty.Create(
			nameof(EmployeePhoneNumber),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateEmployeePhoneNumber());

		/// <summary>
		/// Held as text, so any formatting characters in the phone number stay as entered.
		/// </summary>
		public string EmployeePhoneNumber
		{
			get => (string)GetValue(EmployeePhoneNumberProperty);
			set => SetValue(EmployeePhoneNumberProperty, value);
		}

		private void updateEmployeePhoneNumber() {
			EmployeePhoneNumberControl.TextValue = EmployeePhoneNumber;
		}
		#endregion

		// CitizenshipAttestation
		#region CitizenshipAttestation
		public static readonly BindableProperty CitizenshipAttestationProperty = BindableProperty.Create(
			nameof(CitizenshipAttestation),
			typeof(CitizenshipEnum),
			typeof(I9Section1FormControl),
			CitizenshipEnum.Unknown,
			BindingMode.TwoWay,
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateCitizenshipAttestation());

		/// <summary>
		/// The default is Unknown, and the binding mode defaults to TwoWay, so a binding that names
		/// no mode also pushes changes of this property back to its source.
		/// </summary>
		public CitizenshipEnum CitizenshipAttestation
		{
			get => (CitizenshipEnum)GetValue(CitizenshipAttestationProperty);
			set => SetValue(CitizenshipAttestationProperty, value);
		}

		/// <summary>
		/// Clears all four boxes first, so a change from one status to another never leaves two
		/// checked; then at most one is set. Example: changing from UsCitizen to PermanentResident
		/// unchecks the citizen box and checks only the permanent-resident one.
		/// </summary>
		private void updateCitizenshipAttestation() {
			UsCitizenCheckboxControl.IsChecked = false;
			NonCitizenCheckboxControl.IsChecked = false;
			PermanentResidentCheckboxControl.IsChecked = false;
			AlienCheckboxControl.IsChecked = false;
			switch (CitizenshipAttestation) {
				case CitizenshipEnum.UsCitizen:
					UsCitizenCheckboxControl.IsChecked = true;
					break;
				case CitizenshipEnum.NonCitizenNational:
					NonCitizenCheckboxControl.IsChecked = true;
					break;
				case CitizenshipEnum.PermanentResident:
					PermanentResidentCheckboxControl.IsChecked = true;
					break;
				case CitizenshipEnum.AlienAuthorizedToWork:
					AlienCheckboxControl.IsChecked = true;
					break;
				// Unknown, or any value not listed above, leaves all four boxes cleared.
				default:
					break;
			}
		}
		#endregion

		// PermanentResidentUscisNumber
		#region PermanentResidentUscisNumber
		public static readonly BindableProperty PermanentResidentUscisNumberProperty = BindableProperty.Create(
			nameof(PermanentResidentUscisNumber),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			BindingMode.TwoWay,
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updatePermanentResidentUscisNumber());

		/// <summary>
		/// TwoWay by default, like the citizenship choice, while the other alien and
		/// permanent-resident numbers use the framework's default mode.
		/// </summary>
		public string PermanentResidentUscisNumber
		{
			get => (string)GetValue(PermanentResidentUscisNumberProperty);
			set => SetValue(PermanentResidentUscisNumberProperty, value);
		}

		/// <summary>
		/// Writes to the same child control as updatePermanentResidentANumber, so the box shows
		/// whichever of the two numbers changed most recently. For example, setting the USCIS
		/// number after the A-number replaces the A-number's text.
		/// </summary>
		private void updatePermanentResidentUscisNumber() {
			PermanentResidentDocumentNumberControl.TextValue = PermanentResidentUscisNumber;
		}
		#endregion

		// PermanentResidentAlienRegistrationNumber
		#region PermanentResidentAlienRegistrationNumber
		public static readonly BindableProperty PermanentResidentAlienRegistrationNumberProperty = BindableProperty.Create(
			nameof(PermanentResidentAlienRegistrationNumber),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updatePermanentResidentANumber());

		public string PermanentResidentAlienRegistrationNumber
		{
			get => (string)GetValue(PermanentResidentAlienRegistrationNumberProperty);
			set => SetValue(PermanentResidentAlienRegistrationNumberProperty, value);
		}

		/// <summary>
		/// Shares PermanentResidentDocumentNumberControl with the USCIS number setter above; the
		/// later of the two changes wins.
		/// </summary>
		private void updatePermanentResidentANumber() {
			PermanentResidentDocumentNumberControl.TextValue = PermanentResidentAlienRegistrationNumber;
		}
		#endregion

		// AlienWorkExpirationDate
		#region AlienWorkExpirationDate
		public static readonly BindableProperty AlienWorkExpirationDateProperty = BindableProperty.Create(
			nameof(AlienWorkExpirationDate),
			typeof(DateTime?),
			typeof(I9Section1FormControl),
			default(DateTime?),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateAlienWorkExpirationDate());

		public DateTime? AlienWorkExpirationDate
		{
			get => (DateTime?)GetValue(AlienWorkExpirationDateProperty);
			set => SetValue(AlienWorkExpirationDateProperty, value);
		}

		private void updateAlienWorkExpirationDate() {
			// Same date rule as the birth date: MM/dd/yyyy with the current culture's separator,
			// and empty text when the date is null.
			AlienExpirationDateControl.TextValue = AlienWorkExpirationDate?.ToString("MM/dd/yyyy") ?? "";
		}
		#endregion

		// AlienAlienRegistrationNumber
		#region AlienAlienRegistrationNumber

		public static readonly BindableProperty AlienAlienRegistrationNumberProperty = BindableProperty.Create(
			nameof(AlienAlienRegistrationNumber),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateAlienAlienRegistrationNumber());

		public string AlienAlienRegistrationNumber
		{
			get => (string)GetValue(AlienAlienRegistrationNumberProperty);
			set => SetValue(AlienAlienRegistrationNumberProperty, value);
		}

		private void updateAlienAlienRegistrationNumber() {
			// AlienAlienRegistrationNumberControl is also written by updateAlienUscisNumber, so
			// this text is replaced whenever the USCIS number changes afterwards.
			AlienAlienRegistrationNumberControl.TextValue = AlienAlienRegistrationNumber;
		}
		#endregion

		// AlienI94AdmissionNumber
		#region AlienI94AdmissionNumber

		public static readonly BindableProperty AlienI94AdmissionNumberProperty = BindableProperty.Create(
			nameof(AlienI94AdmissionNumber),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateAlienI94AdmissionNumber());

		public string AlienI94AdmissionNumber
		{
			get => (string)GetValue(AlienI94AdmissionNumberProperty);
			set => SetValue(AlienI94AdmissionNumberProperty, value);
		}

		private void updateAlienI94AdmissionNumber() {
			// Copied unchanged; this field has its own control and shares it with no other
			// property.
			AlienI94AdmissionNumberControl.TextValue = AlienI94AdmissionNumber;
		}
		#endregion

		// AlienForeignPassportNumber
		#region AlienForeignPassportNumber

		public static readonly BindableProperty AlienForeignPassportNumberProperty = BindableProperty.Create(
			nameof(AlienForeignPassportNumber),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateAlienForeignPassportNumber());

		public string AlienForeignPassportNumber
		{
			get => (string)GetValue(AlienForeignPassportNumberProperty);
			set => SetValue(AlienForeignPassportNumberProperty, value);
		}

		private void updateAlienForeignPassportNumber() {
			// The passport number and its country go to two separate controls and are not checked
			// against each other here.
			AlienForeignPassportNumberControl.TextValue = AlienForeignPassportNumber;
		}
		#endregion

		// AlienPassportCountry
		#region AlienPassportCountry

		public static readonly BindableProperty AlienPassportCountryProperty = BindableProperty.Create(
			nameof(AlienPassportCountry),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateAlienPassportCountry());

		public string AlienPassportCountry
		{
			get => (string)GetValue(AlienPassportCountryProperty);
			set => SetValue(AlienPassportCountryProperty, value);
		}

		private void updateAlienPassportCountry() {
			// Free text; the country is not picked from a list or checked in this class.
			AlienPassportCountryControl.TextValue = AlienPassportCountry;
		}
		#endregion

		// AlienUscisNumber
		#region AlienUscisNumber

		public static readonly BindableProperty AlienUscisNumberProperty = BindableProperty.Create(
			nameof(AlienUscisNumber),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateAlienUscisNumber());

		public string AlienUscisNumber
		{
			get => (string)GetValue(AlienUscisNumberProperty);
			set => SetValue(AlienUscisNumberProperty, value);
		}

		private void updateAlienUscisNumber() {
			// Targets the registration-number control rather than a control of its own, so this
			// value and AlienAlienRegistrationNumber overwrite each other in that one box.
			AlienAlienRegistrationNumberControl.TextValue = AlienUscisNumber;
		}
		#endregion

		// UsedPreparerOrTranslator
		#region UsedPreparerOrTranslator
		public static readonly BindableProperty UsedPreparerOrTranslatorProperty = BindableProperty.Create(
			nameof(UsedPreparerOrTranslator),
			typeof(UsedPreparerEnum),
			typeof(I9Section1FormControl),
			UsedPreparerEnum.Unknown,
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updateUsedPreparer());

		/// <summary>
		/// The default is Unknown, so until a Yes or No is assigned, neither preparer box is
		/// checked.
		/// </summary>
		public UsedPreparerEnum UsedPreparerOrTranslator
		{
			get => (UsedPreparerEnum)GetValue(UsedPreparerOrTranslatorProperty);
			set => SetValue(UsedPreparerOrTranslatorProperty, value);
		}

		/// <summary>
		/// Same clear-then-set pattern as the citizenship boxes: both boxes are unchecked first,
		/// then Yes or No checks exactly one, so the two are never checked together.
		/// </summary>
		private void updateUsedPreparer() {
			UsedPreparerCheckbox.IsChecked = false;
			DidNotUsePreparerCheckbox.IsChecked = false;
			switch (UsedPreparerOrTranslator) {
				case UsedPreparerEnum.Yes:
					UsedPreparerCheckbox.IsChecked = true;
					break;
				case UsedPreparerEnum.No:
					DidNotUsePreparerCheckbox.IsChecked = true;
					break;
				// Unknown, or any other value, leaves both boxes unchecked.
				default:
					break;
			}
		}
		#endregion

		// PreparerLastName
		#region PreparerLastName

		public static readonly BindableProperty PreparerLastNameProperty = BindableProperty.Create(
			nameof(PreparerLastName),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			BindingMode.TwoWay,
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updatePreparerLastName());

		/// <summary>
		/// The preparer fields default to TwoWay binding, unlike the employee name and address
		/// fields above, which use the framework's default mode.
		/// </summary>
		public string PreparerLastName
		{
			get => (string)GetValue(PreparerLastNameProperty);
			set => SetValue(PreparerLastNameProperty, value);
		}

		private void updatePreparerLastName() {
			// Display only; the preparer fields are filled whatever UsedPreparerOrTranslator
			// holds, since nothing here hides or clears them when the answer is No.
			PreparerLastNameControl.TextValue = PreparerLastName;
		}
		#endregion

		// PreparerFirstName
		#region PreparerFirstName
		public static readonly BindableProperty PreparerFirstNameProperty = BindableProperty.Create(
			nameof(PreparerFirstName),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			BindingMode.TwoWay,
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updatePreparerFirstName());

		public string PreparerFirstName
		{
			get => (string)GetValue(PreparerFirstNameProperty);
			set => SetValue(PreparerFirstNameProperty, value);
		}

		private void updatePreparerFirstName() {
			PreparerFirstNameControl.TextValue = PreparerFirstName;
		}
		#endregion

		// PreparerAddress
		#region PreparerAddress
		public static readonly BindableProperty PreparerAddressProperty = BindableProperty.Create(
			nameof(PreparerAddress),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			BindingMode.TwoWay,
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updatePreparerAddress());

		public string PreparerAddress
		{
			get => (string)GetValue(PreparerAddressProperty);
			set => SetValue(PreparerAddressProperty, value);
		}

		private void updatePreparerAddress() {
			PreparerAddressControl.TextValue = PreparerAddress;
		}
		#endregion

		// PreparerCityOrTown
		#region PreparerCityOrTown
		public static readonly BindableProperty PreparerCityOrTownProperty = BindableProperty.Create(
			nameof(PreparerCityOrTown),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			BindingMode.TwoWay,
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updatePreparerCityOrTown());

		public string PreparerCityOrTown
		{
			get => (string)GetValue(PreparerCityOrTownProperty);
			set => SetValue(PreparerCityOrTownProperty, value);
		}

		private void updatePreparerCityOrTown() {
			PreparerCityOrTownControl.TextValue = PreparerCityOrTown;
		}
		#endregion

		// PreparerState
		#region PreparerState
		public static readonly BindableProperty PreparerStateProperty = BindableProperty.Create(
			nameof(PreparerState),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			BindingMode.TwoWay,
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updatePreparerState());

		public string PreparerState
		{
			get => (string)GetValue(PreparerStateProperty);
			set => SetValue(PreparerStateProperty, value);
		}

		private void updatePreparerState() {
			PreparerStateControl.TextValue = PreparerState;
		}
		#endregion

		// PreparerZipCode
		#region PreparerZipCode
		public static readonly BindableProperty PreparerZipCodeProperty = BindableProperty.Create(
			nameof(PreparerZipCode),
			typeof(string),
			typeof(I9Section1FormControl),
			default(string),
			BindingMode.TwoWay,
			propertyChanged: (bindable, oldValue, newValue) => ((I9Section1FormControl)bindable).updatePreparerZipCode());

		public string PreparerZipCode
		{
			get => (string)GetValue(PreparerZipCodeProperty);
			set => SetValue(PreparerZipCodeProperty, value);
		}

		private void updatePreparerZipCode() {
			// Copied as text, matching the employee zip code, so leading zeros are kept.
			PreparerZipCodeControl.TextValue = PreparerZipCode;
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Builds the XAML tree and then fills both of today's-date fields; all other fields stay
		/// as the XAML set them until their properties change.
		/// </summary>
		public I9Section1FormControl()
		{
			// Must come first: it creates the named child controls that the two date lines below,
			// and every update method, write to; without it those fields are null and the
			// assignments throw.
			InitializeComponent();
			// Read once, so both date fields show the same day even if the constructor runs across
			// midnight; the value is not refreshed later while the view stays open.
			var currentDateString = DateTime.Now.ToString("MM/dd/yyyy");
			TodaysDateControl.TextValue = currentDateString;
			TodayDateControl.TextValue = currentDateString;
		}

		void onZoomInTapped(object sender, EventArgs e)
		{
			// Passes the tap's sender and arguments on unchanged and leaves the zoom step to
			// PinchAndPan.ZoomIn.
			PinchAndPan.ZoomIn(sender, e);
		}

		void onZoomOutTapped(object sender, EventArgs e)
		{
			// Mirror of onZoomInTapped, handing the same arguments to PinchAndPan.ZoomOut.
			PinchAndPan.ZoomOut(sender, e);
		}

		void onCloseTapped(object sender, EventArgs e)
		{
			// The null-conditional call makes a tap do nothing when no command is bound. The
			// command receives null as its parameter, so it cannot tell which element raised it.
			this.ClosePopupCommand?.Execute(null);
		}


		/// <summary>
		/// Runs each time the framework assigns this view a size; the base call comes first so the
		/// normal layout bookkeeping happens before the container is adjusted.
		/// </summary>
		protected override void OnSizeAllocated (double width, double height)
		{
			// Call the base method
			base.OnSizeAllocated(width, height);
		
			// Once the image has been sized, set the container view's size accordingly
			if (I9Image.Width > -1 && I9Image.Height > -1) {
				// Width and Height stay at -1 until an element has been laid out, so the check
				// skips any pass where the image has no size yet. Once it has one, the container
				// is asked to match it; for example, an 850 by 1100 image gives an 850 by 1100
				// container.
				AbsoluteContainer.WidthRequest = I9Image.Width;
				AbsoluteContainer.HeightRequest = I9Image.Height;	
			}
		}
		#endregion
	}
}
