/*
 * Shows a form image with text field controls laid over it inside a zoomable container, and keeps
 * those controls in step with bindable values set by a parent view or a binding. Each bindable
 * property has a propertyChanged callback that copies the new value into one named child element,
 * so data flows one way from properties to children and nothing here reads the children back.
 * FocusedField turns a field choice into that child's position and asks the zoom container to zoom
 * there. IsPinchAndPanEnabled switches between the full button section and an expand-only section.
 * OnSizeAllocated sizes the absolute layout to the image so the overlaid fields stay tight on it.
 */
using System;
using System.Linq;
using System.Windows.Input;
using DraveRel.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9EmployeeInfoFormControl : ContentView
    {
        #region Bindable Properties

        /// <summary>
        /// Defaults to true. Bindable property callbacks run only when the value actually changes,
        /// so if a parent never sets this property, updateIsPinchAndPanEnabled never runs and the
        /// zoom container and both button sections keep whatever state the markup gave them.
        /// </summary>
        public static readonly BindableProperty IsPinchAndPanEnabledProperty = BindableProperty.Create(
            nameof(IsPinchAndPanEnabled),
            typeof(bool),
            typeof(I9EmployeeInfoFormControl),
            true,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateIsPinchAndPanEnabled());

        /// <summary>
        /// One command shared by both expand gesture recognizers; it defaults to null, and until a
        /// different value is bound the recognizers keep whatever command the markup gave them.
        /// </summary>
        public static readonly BindableProperty ExpandButtonTappedCommandProperty = BindableProperty.Create(
            nameof(ExpandButtonTappedCommand),
            typeof(ICommand),
            typeof(I9EmployeeInfoFormControl),
            default(ICommand),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateExpandButtonTappedCommand());

        /// <summary>
        /// Handed to each direct TextFormFieldControl child of the absolute layout whenever it
        /// changes; the same command instance serves every field.
        /// </summary>
        public static readonly BindableProperty FieldTappedCommandProperty = BindableProperty.Create(
            nameof(FieldTappedCommand),
            typeof(ICommand),
            typeof(I9EmployeeInfoFormControl),
            default(ICommand),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateFieldTappedCommand());

        /// <summary>
        /// This and the other string field properties follow one pattern: one-way, default null,
        /// and on change the callback copies the raw string into the matching child control's
        /// TextValue with no trimming, formatting or validation.
        /// </summary>
        public static readonly BindableProperty LastNameProperty = BindableProperty.Create(
            nameof(LastName),
            typeof(string),
            typeof(I9EmployeeInfoFormControl),
            default(string),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateLastName());

        public static readonly BindableProperty FirstNameProperty = BindableProperty.Create(
            nameof(FirstName),
            typeof(string),
            typeof(I9EmployeeInfoFormControl),
            default(string),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateFirstName());

        public static readonly BindableProperty MiddleInitialProperty = BindableProperty.Create(
            nameof(MiddleInitial),
            typeof(string),
            typeof(I9EmployeeInfoFormControl),
            default(string),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateMiddleInitial());

        public static readonly BindableProperty OtherLastNamesUsedProperty = BindableProperty.Create(
            nameof(OtherLastNamesUsed),
            typeof(string),
            typeof(I9EmployeeInfoFormControl),
            default(string),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateOtherLastNamesUsed());

        public static readonly BindableProperty AddressProperty = BindableProperty.Create(
            nameof(Address),
            typeof(string),
            typeof(I9EmployeeInfoFormControl),
            default(string),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateAddress());

        public static readonly BindableProperty ApartmentNumberProperty = BindableProperty.Create(
            nameof(ApartmentNumber),
            typeof(string),
            typeof(I9EmployeeInfoFormControl),
            default(string),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateApartmentNumber());

        public static readonly BindableProperty CityOrTownProperty = BindableProperty.Create(
            nameof(CityOrTown),
            typeof(string),
            typeof(I9EmployeeInfoFormControl),
            default(string),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateCityOrTown());

        public static readonly BindableProperty StateProperty = BindableProperty.Create(
            nameof(State),
            typeof(string),
            typeof(I9EmployeeInfoFormControl),
            default(string),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateState());

        public static readonly BindableProperty ZipCodeProperty = BindableProperty.Create(
            nameof(ZipCode),
            typeof(string),
            typeof(I9EmployeeInfoFormControl),
            default(string),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateZipCode());

        /// <summary>
        /// Nullable so that no birth date can be shown; the callback turns null into an empty
        /// string and a value into a month/day/year string.
        /// </summary>
        public static readonly BindableProperty DateOfBirthProperty = BindableProperty.Create(
            nameof(DateOfBirth),
            typeof(DateTime?),
            typeof(I9EmployeeInfoFormControl),
            default(DateTime?),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateDateOfBirth());

        /// <summary>
        /// Passed through exactly as given; any masking or dash formatting has to happen before the
        /// value is bound, since updateSocialSecurityNumber copies it unchanged.
        /// </summary>
        public static readonly BindableProperty SocialSecurityNumberProperty = BindableProperty.Create(
            nameof(SocialSecurityNumber),
            typeof(string),
            typeof(I9EmployeeInfoFormControl),
            default(string),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateSocialSecurityNumber());

        public static readonly BindableProperty EmployeeEmailProperty = BindableProperty.Create(
            nameof(EmployeeEmail),
            typeof(string),
            typeof(I9EmployeeInfoFormControl),
            default(string),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateEmployeeEmail());

        public static readonly BindableProperty EmployeePhoneNumberProperty = BindableProperty.Create(
            nameof(EmployeePhoneNumber),
            typeof(string),
            typeof(I9EmployeeInfoFormControl),
            default(string),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateEmployeePhoneNumber());

        /// <summary>
        /// Defaults to None, which updateFocusedField treats as no zoom target. Because the
        /// callback fires only on change, setting the same field twice in a row zooms only once;
        /// going to None and back triggers the zoom again.
        /// </summary>
        public static readonly BindableProperty FocusedFieldProperty = BindableProperty.Create(
            nameof(FocusedField),
            typeof(I9EmployeeInfoFieldsEnum),
            typeof(I9EmployeeInfoFormControl),
            I9EmployeeInfoFieldsEnum.None,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => (bindable as I9EmployeeInfoFormControl)?.updateFocusedField());

        /// <summary>
        /// Wrappers over the bindable properties; setting through them or through a binding both go
        /// through SetValue, so either path triggers the matching update callback.
        /// </summary>
        public ICommand FieldTappedCommand
        {
            get => (ICommand)GetValue(FieldTappedCommandProperty);
            set => SetValue(FieldTappedCommandProperty, value);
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

        public string MiddleInitial
        {
            get => (string)GetValue(MiddleInitialProperty);
            set => SetValue(MiddleInitialProperty, value);
        }

        public string OtherLastNamesUsed
        {
            get => (string)GetValue(OtherLastNamesUsedProperty);
            set => SetValue(OtherLastNamesUsedProperty, value);
        }

        public string Address
        {
            get => (string)GetValue(AddressProperty);
            set => SetValue(AddressProperty, value);
        }

        public string ApartmentNumber
        {
            get => (string)GetValue(ApartmentNumberProperty);
            set => SetValue(ApartmentNumberProperty, value);
        }

        public string CityOrTown
        {
            get => (string)GetValue(CityOrTownProperty);
            set => SetValue(CityOrTownProperty, value);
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

        public DateTime? DateOfBirth
        {
            get => (DateTime?)GetValue(DateOfBirthProperty);
            set => SetValue(DateOfBirthProperty, value);
        }

        public string SocialSecurityNumber
        {
            get => (string)GetValue(SocialSecurityNumberProperty);
            set => SetValue(SocialSecurityNumberProperty, value);
        }

        public string EmployeeEmail
        {
            get => (string)GetValue(EmployeeEmailProperty);
            set => SetValue(EmployeeEmailProperty, value);
        }

        public string EmployeePhoneNumber
        {
            get => (string)GetValue(EmployeePhoneNumberProperty);
            set => SetValue(EmployeePhoneNumberProperty, value);
        }

        public I9EmployeeInfoFieldsEnum FocusedField
        {
            get => (I9EmployeeInfoFieldsEnum)GetValue(FocusedFieldProperty);
            set => SetValue(FocusedFieldProperty, value);
        }

        public ICommand ExpandButtonTappedCommand
        {
            get => (ICommand)GetValue(ExpandButtonTappedCommandProperty);
            set => SetValue(ExpandButtonTappedCommandProperty, value);
        }

        public bool IsPinchAndPanEnabled
        {
            get => (bool)GetValue(IsPinchAndPanEnabledProperty);
            set => SetValue(IsPinchAndPanEnabledProperty, value);
        }

        #endregion Bindable Properties
        #region Constructors

        /// <summary>
        /// InitializeComponent creates the named elements (PinchAndPan, AbsoluteContainer, I9Image,
        /// the button sections and the field controls) that the update methods and OnSizeAllocated
        /// write to.
        /// </summary>
        public I9EmployeeInfoFormControl()
        {
            InitializeComponent();
        }

        #endregion Constructors
        #region Private Helpers

        /// <summary>
        /// Pinch and pan and the full button section are on together, and the expand-only section
        /// is shown exactly when they are off, so one of the two sections is visible at a time.
        /// </summary>
        private void updateIsPinchAndPanEnabled()
        {
            PinchAndPan.IsEnabled = IsPinchAndPanEnabled;
            ButtonsSection.IsVisible = IsPinchAndPanEnabled;
            ExpandOnlyButtonSection.IsVisible = !IsPinchAndPanEnabled;
        }

        /// <summary>
        /// Both recognizers get the same command, so the expand action is the same whichever button
        /// section is visible.
        /// </summary>
        private void updateExpandButtonTappedCommand()
        {
            ExpandGestureRecognizer.Command = ExpandButtonTappedCommand;
            ExpandOnlyGestureRecognizer.Command = ExpandButtonTappedCommand;
        }

        private void updateFieldTappedCommand()
        {
            // Matches on the exact runtime type, so subclasses of TextFormFieldControl and fields
            // nested deeper than the direct children of AbsoluteContainer are skipped. The command
            // is assigned once per change, so field controls added later do not receive it until
            // the property changes again.
            foreach (var view in AbsoluteContainer.Children.Where(x => x.GetType() == typeof(TextFormFieldControl)))
            {
                // The Where clause already guarantees the type; the pattern match only supplies a
                // typed variable for the assignment.
                if (view is TextFormFieldControl control)
                {
                    control.Command = FieldTappedCommand;
                }
            }
        }

        /// <summary>
        /// Sets the height/width of the absolute layout to match the that of the image. This ensures that the container of the absolute layout is tight on the image
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            // The base call comes first so normal layout proceeds. The image's Width and Height
            // read -1 until it has been laid out, so the check skips the early passes. For
            // example, once the image lays out at 800 by 1000, the absolute layout requests 800 by
            // 1000 too; changing the requests may cause a further layout pass.
            base.OnSizeAllocated(width, height);
            if (I9Image.Width > -1 && I9Image.Height > -1)
            {
                AbsoluteContainer.WidthRequest = I9Image.Width;
                AbsoluteContainer.HeightRequest = I9Image.Height;
            }
        }

        private void updateLastName()
        {
            LastNameControl.TextValue = LastName;
        }

        private void updateFirstName()
        {
            FirstNameControl.TextValue = FirstName;
        }

        private void updateMiddleInitial()
        {
            MiddleInitialControl.TextValue = MiddleInitial;
        }

        private void updateOtherLastNamesUsed()
        {
            OtherLastNamesUsedControl.TextValue = OtherLastNamesUsed;
        }

        private void updateAddress()
        {
            AddressControl.TextValue = Address;
        }

        private void updateApartmentNumber()
        {
            ApartmentNumberControl.TextValue = ApartmentNumber;
        }

        private void updateCityOrTown()
        {
            CityOrTownControl.TextValue = CityOrTown;
        }

        private void updateState()
        {
            StateControl.TextValue = State;
        }

        private void updateZipCode()
        {
            ZipCodeControl.TextValue = ZipCode;
        }

        private void updateDateOfBirth()
        {
            // Null gives an empty string rather than null. The slash in the format is the current
            // culture's date separator, so 3 July 1990 shows as 07/03/1990 under an English
            // (United States) culture but can use another separator elsewhere.
            DateOfBirthControl.TextValue = DateOfBirth?.ToString("MM/dd/yyyy") ?? "";
        }

        private void updateSocialSecurityNumber()
        {
            SocialSecurityNumberControl.TextValue = SocialSecurityNumber;
        }

        private void updateEmployeeEmail()
        {
            EmployeeEmailControl.TextValue = EmployeeEmail;
        }

        private void updateEmployeePhoneNumber()
        {
            EmployeePhoneNumberControl.TextValue = EmployeePhoneNumber;
        }

        private void updateFocusedField()
        {
            // Point is a value type starting at 0,0; each case overwrites both coordinates with
            // the chosen child's X and Y, which are its laid-out position relative to its parent.
            var point = new Point();
            // Each enum value maps to one control; OtherLastNames maps to
            // OtherLastNamesUsedControl even though the property is named OtherLastNamesUsed.
            switch (FocusedField)
            {
                case I9EmployeeInfoFieldsEnum.LastName:
                    point.X = LastNameControl.X;
                    point.Y = LastNameControl.Y;
                    break;
                case I9EmployeeInfoFieldsEnum.FirstName:
                    point.X = FirstNameControl.X;
                    point.Y = FirstNameControl.Y;
                    break;
                case I9EmployeeInfoFieldsEnum.MiddleInitial:
                    point.X = MiddleInitialControl.X;
                    point.Y = MiddleInitialControl.Y;
                    break;
                case I9EmployeeInfoFieldsEnum.OtherLastNames:
                    point.X = OtherLastNamesUsedControl.X;
                    point.Y = OtherLastNamesUsedControl.Y;
                    break;
                case I9EmployeeInfoFieldsEnum.Address:
                    point.X = AddressControl.X;
                    point.Y = AddressControl.Y;
                    break;
                case I9EmployeeInfoFieldsEnum.ApartmentNumber:
                    point.X = ApartmentNumberControl.X;
                    point.Y = ApartmentNumberControl.Y;
                    break;
                case I9EmployeeInfoFieldsEnum.CityOrTown:
                    point.X = CityOrTownControl.X;
                    point.Y = CityOrTownControl.Y;
                    break;
                case I9EmployeeInfoFieldsEnum.State:
                    point.X = StateControl.X;
                    point.Y = StateControl.Y;
                    break;
                case I9EmployeeInfoFieldsEnum.ZipCode:
                    point.X = ZipCodeControl.X;
                    point.Y = ZipCodeControl.Y;
                    break;
                case I9EmployeeInfoFieldsEnum.DateOfBirth:
                    point.X = DateOfBirthControl.X;
                    point.Y = DateOfBirthControl.Y;
                    break;
                case I9EmployeeInfoFieldsEnum.SocialSecurityNumber:
                    point.X = SocialSecurityNumberControl.X;
                    point.Y = SocialSecurityNumberControl.Y;
                    break;
                case I9EmployeeInfoFieldsEnum.EmployeeEmail:
                    point.X = EmployeeEmailControl.X;
                    point.Y = EmployeeEmailControl.Y;
                    break;
                case I9EmployeeInfoFieldsEnum.EmployeePhoneNumber:
                    point.X = EmployeePhoneNumberControl.X;
                    point.Y = EmployeePhoneNumberControl.Y;
                    break;
                // None and any value without a case end here without calling the zoom container,
                // so the current zoom stays as it is.
                default:
                    return;
            }
            // Reached only for a mapped field. A child that has not been laid out yet still
            // reports X and Y of 0, so a focus change before layout zooms toward the top-left
            // corner.
            PinchAndPan.ZoomForFocus(point);
        }

        /// <summary>
        /// Event handlers that pass their sender and arguments unchanged to the zoom container's
        /// ZoomIn and ZoomOut, so the step size and any zoom limits come from the container.
        /// </summary>
        private void onZoomInTapped(object sender, EventArgs e) => PinchAndPan.ZoomIn(sender, e);

        private void onZoomOutTapped(object sender, EventArgs e) => PinchAndPan.ZoomOut(sender, e);
        #endregion Private Helpers
    }
}
