/*
 * Shows the citizenship attestation section laid over I9Image, inside a PinchAndPan zoom area.
 * Each bindable property has a change callback that copies its value into a named child element.
 * Text goes into the field controls, the attestation choice into four checkboxes, and the focused
 * field becomes a zoom target. Two pairs of properties share one display control each, so
 * whichever member of a pair changed last is the one shown. Callbacks run only when a value
 * actually changes, so properties left at their defaults leave the children as InitializeComponent
 * built them.
 */
using DraveRel.Enums;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9CitizenshipAttestationFormControl : ContentView
    {
        /// <summary>
        /// The default Unknown matches no case in updateCitizenshipAttestation, so it shows as all
        /// four boxes unchecked once the callback runs. It is declared TwoWay, but nothing in this
        /// class writes it, so values reach the bound source only when some other caller sets it on
        /// the control.
        /// </summary>
        public static readonly BindableProperty CitizenshipAttestationProperty =
            BindableProperty.Create(nameof(CitizenshipAttestation),
                typeof(CitizenshipEnum),
                typeof(I9CitizenshipAttestationFormControl),
                CitizenshipEnum.Unknown,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((I9CitizenshipAttestationFormControl)bindable).updateCitizenshipAttestation());

        public CitizenshipEnum CitizenshipAttestation
        {
            get
            {
                return (CitizenshipEnum)GetValue(CitizenshipAttestationProperty);
            }
            set
            {
                SetValue(CitizenshipAttestationProperty, value);
            }
        }

        /// <summary>
        /// Shares PermanentResidentDocumentNumberControl with
        /// PermanentResidentAlienRegistrationNumber, and each overwrites the other's text. If
        /// PermanentResidentAlienRegistrationNumber is set and then this property, this value is
        /// what the control shows.
        /// </summary>
        public static readonly BindableProperty PermanentResidentUscisNumberProperty =
            BindableProperty.Create(nameof(PermanentResidentUscisNumber),
                typeof(string),
                typeof(I9CitizenshipAttestationFormControl),
                null,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((I9CitizenshipAttestationFormControl)bindable).updatePermanentResidentUscisNumber());

        public string PermanentResidentUscisNumber
        {
            get
            {
                return (string)GetValue(PermanentResidentUscisNumberProperty);
            }
            set
            {
                SetValue(PermanentResidentUscisNumberProperty, value);
            }
        }

        /// <summary>
        /// Its callback is updatePermanentResidentANumber, which writes to the same control as the
        /// USCIS number property above; the two values are never combined, and only the latest
        /// change is visible.
        /// </summary>
        public static readonly BindableProperty PermanentResidentAlienRegistrationNumberProperty =
            BindableProperty.Create(nameof(PermanentResidentAlienRegistrationNumber),
                typeof(string),
                typeof(I9CitizenshipAttestationFormControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((I9CitizenshipAttestationFormControl)bindable).updatePermanentResidentANumber());

        public string PermanentResidentAlienRegistrationNumber
        {
            get
            {
                return (string)GetValue(PermanentResidentAlienRegistrationNumberProperty);
            }
            set
            {
                SetValue(PermanentResidentAlienRegistrationNumberProperty, value);
            }
        }

        /// <summary>
        /// Nullable so that an absent date can be bound; its callback renders null as an empty
        /// string instead of leaving the previous text in place.
        /// </summary>
        public static readonly BindableProperty AlienWorkExpirationDateProperty =
            BindableProperty.Create(nameof(AlienWorkExpirationDate),
                typeof(DateTime?),
                typeof(I9CitizenshipAttestationFormControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((I9CitizenshipAttestationFormControl)bindable).updateAlienWorkExpirationDate());

        public DateTime? AlienWorkExpirationDate
        {
            get
            {
                return (DateTime?)GetValue(AlienWorkExpirationDateProperty);
            }
            set
            {
                SetValue(AlienWorkExpirationDateProperty, value);
            }
        }

        /// <summary>
        /// Paired with AlienUscisNumber on AlienAlienRegistrationNumberControl, so setting either
        /// replaces what the other displayed.
        /// </summary>
        public static readonly BindableProperty AlienAlienRegistrationNumberProperty =
            BindableProperty.Create(nameof(AlienAlienRegistrationNumber),
                typeof(string),
                typeof(I9CitizenshipAttestationFormControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((I9CitizenshipAttestationFormControl)bindable).updateAlienAlienRegistrationNumber());

        public string AlienAlienRegistrationNumber
        {
            get
            {
                return (string)GetValue(AlienAlienRegistrationNumberProperty);
            }
            set
            {
                SetValue(AlienAlienRegistrationNumberProperty, value);
            }
        }

        /// <summary>
        /// This property and the next two each own a separate display control, so unlike the number
        /// pairs they never overwrite one another.
        /// </summary>
        public static readonly BindableProperty AlienI94AdmissionNumberProperty =
            BindableProperty.Create(nameof(AlienI94AdmissionNumber),
                typeof(string),
                typeof(I9CitizenshipAttestationFormControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((I9CitizenshipAttestationFormControl)bindable).updateAlienI94AdmissionNumber());

        public string AlienI94AdmissionNumber
        {
            get
            {
                return (string)GetValue(AlienI94AdmissionNumberProperty);
            }
            set
            {
                SetValue(AlienI94AdmissionNumberProperty, value);
            }
        }

        public static readonly BindableProperty AlienForeignPassportNumberProperty =
            BindableProperty.Create(nameof(AlienForeignPassportNumber),
                typeof(string),
                typeof(I9CitizenshipAttestationFormControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((I9CitizenshipAttestationFormControl)bindable).updateAlienForeignPassportNumber());

        public string AlienForeignPassportNumber
        {
            get
            {
                return (string)GetValue(AlienForeignPassportNumberProperty);
            }
            set
            {
                SetValue(AlienForeignPassportNumberProperty, value);
            }
        }

        public static readonly BindableProperty AlienPassportCountryProperty =
            BindableProperty.Create(nameof(AlienPassportCountry),
                typeof(string),
                typeof(I9CitizenshipAttestationFormControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((I9CitizenshipAttestationFormControl)bindable).updateAlienPassportCountry());

        public string AlienPassportCountry
        {
            get
            {
                return (string)GetValue(AlienPassportCountryProperty);
            }
            set
            {
                SetValue(AlienPassportCountryProperty, value);
            }
        }

        /// <summary>
        /// Its callback writes to AlienAlienRegistrationNumberControl, the same control that
        /// AlienAlienRegistrationNumber fills; the later of the two changes wins.
        /// </summary>
        public static readonly BindableProperty AlienUscisNumberProperty =
            BindableProperty.Create(nameof(AlienUscisNumber),
                typeof(string),
                typeof(I9CitizenshipAttestationFormControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((I9CitizenshipAttestationFormControl)bindable).updateAlienUscisNumber());

        public string AlienUscisNumber
        {
            get
            {
                return (string)GetValue(AlienUscisNumberProperty);
            }
            set
            {
                SetValue(AlienUscisNumberProperty, value);
            }
        }
        
        /// <summary>
        /// Its callback assigns this one command to both expand gesture recognizers, so it fires
        /// from whichever expand section updateIsPinchAndPanEnabled has left visible; a null value
        /// clears both.
        /// </summary>
        public static readonly BindableProperty ExpandButtonTappedCommandProperty =
            BindableProperty.Create(nameof(ExpandButtonTappedCommand),
                typeof(ICommand),
                typeof(I9CitizenshipAttestationFormControl),
                null,
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((I9CitizenshipAttestationFormControl)bindable).updateExpandButtonTappedCommand());

        /// <summary>
        /// Setting the same field twice in a row raises no callback, because bindable properties
        /// skip notification when the new value equals the old one. Zooming to one field again
        /// therefore needs the value to change in between, for example through None, which zooms
        /// nowhere.
        /// </summary>
        public static readonly BindableProperty FocusedFieldProperty =
            BindableProperty.Create(nameof(FocusedField),
                typeof(I9CitizenshipAttestationFieldsEnum),
                typeof(I9CitizenshipAttestationFormControl),
                I9CitizenshipAttestationFieldsEnum.None,
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((I9CitizenshipAttestationFormControl)bindable).updateFocusedField());

        public I9CitizenshipAttestationFieldsEnum FocusedField
        {
            get
            {
                return (I9CitizenshipAttestationFieldsEnum)GetValue(FocusedFieldProperty);
            }
            set
            {
                SetValue(FocusedFieldProperty, value);
            }
        }

        public ICommand ExpandButtonTappedCommand
        {
            get
            {
                return (ICommand)GetValue(ExpandButtonTappedCommandProperty);
            }
            set
            {
                SetValue(ExpandButtonTappedCommandProperty, value);
            }
        }

        /// <summary>
        /// Defaults to true, and no callback runs for a default, so ButtonsSection and
        /// ExpandOnlyButtonSection keep their initial visibility until this value first changes.
        /// </summary>
        public static readonly BindableProperty IsPinchAndPanEnabledProperty =
            BindableProperty.Create(nameof(IsPinchAndPanEnabled),
                typeof(bool),
                typeof(I9CitizenshipAttestationFormControl),
                true,
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((I9CitizenshipAttestationFormControl)bindable).updateIsPinchAndPanEnabled());

        public bool IsPinchAndPanEnabled
        {
            get
            {
                return (bool)GetValue(IsPinchAndPanEnabledProperty);
            }
            set
            {
                SetValue(IsPinchAndPanEnabledProperty, value);
            }
        }

        public I9CitizenshipAttestationFormControl()
        {
            // Creates the named children that every callback below dereferences, so it must
            // complete before any property change can be handled.
            InitializeComponent();
        }

        /// <summary>
        /// Both recognizers get the same command, so the expand action behaves the same whichever
        /// section is showing.
        /// </summary>
        private void updateExpandButtonTappedCommand()
        {
            ExpandGestureRecognizer.Command = ExpandButtonTappedCommand;
            ExpandOnlyGestureRecognizer.Command = ExpandButtonTappedCommand;
        }

        /// <summary>
        /// Reads the current layout X and Y of the control that displays the focused field and
        /// passes that point to PinchAndPan.ZoomForFocus. Positions are read at call time, so a
        /// focus set before layout uses whatever coordinates the controls hold at that moment.
        /// </summary>
        private void updateFocusedField()
        {
            Point destination = new Point();

            switch (FocusedField)
            {
                // Both permanent-resident number fields map to one control because they are
                // displayed in the same slot.
                case I9CitizenshipAttestationFieldsEnum.PermanentResidentANumber:
                case I9CitizenshipAttestationFieldsEnum.PermanentResidentUscisNumber:
                    destination.X = PermanentResidentDocumentNumberControl.X;
                    destination.Y = PermanentResidentDocumentNumberControl.Y;
                    break;
                case I9CitizenshipAttestationFieldsEnum.AlienWorkExpirationDate:
                    destination.X = AlienExpirationDateControl.X;
                    destination.Y = AlienExpirationDateControl.Y;
                    break;
                // Likewise, both alien number fields share AlienAlienRegistrationNumberControl.
                case I9CitizenshipAttestationFieldsEnum.AlienANumber:
                case I9CitizenshipAttestationFieldsEnum.AlienUscisNumber:
                    destination.X = AlienAlienRegistrationNumberControl.X;
                    destination.Y = AlienAlienRegistrationNumberControl.Y;
                    break;
                case I9CitizenshipAttestationFieldsEnum.AlienI94AdmissionNumber:
                    destination.X = AlienI94AdmissionNumberControl.X;
                    destination.Y = AlienI94AdmissionNumberControl.Y;
                    break;
                case I9CitizenshipAttestationFieldsEnum.AlienPassportNumber:
                    destination.X = AlienForeignPassportNumberControl.X;
                    destination.Y = AlienForeignPassportNumberControl.Y;
                    break;
                case I9CitizenshipAttestationFieldsEnum.AlienPassportCountry:
                    destination.X = AlienPassportCountryControl.X;
                    destination.Y = AlienPassportCountryControl.Y;
                    break;
                // None, and any value without a case, returns here, leaving the zoom as it was.
                default:
                    return;
            }

            PinchAndPan.ZoomForFocus(destination);
        }

        private void updateCitizenshipAttestation()
        {
            // All four boxes are cleared first, so at most one stays checked; without this, a
            // change from UsCitizen to PermanentResident would leave both boxes checked.
            UsCitizenCheckboxControl.IsChecked = false;
            NonCitizenCheckboxControl.IsChecked = false;
            PermanentResidentCheckboxControl.IsChecked = false;
            AlienCheckboxControl.IsChecked = false;

            // Unknown has no case, so it ends with every box cleared.
            switch (CitizenshipAttestation)
            {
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
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Width and Height are -1 until the image has been laid out. This check skips that
            // pass, so the container copies only a measured size; for example, an image laid out
            // at 600 by 800 gives the container requests of 600 by 800.
            if (I9Image.Width > -1 && I9Image.Height > -1)
            {
                AbsoluteContainer.WidthRequest  = I9Image.Width;
                AbsoluteContainer.HeightRequest = I9Image.Height;
            }
        }

        private void updatePermanentResidentUscisNumber()
        {
            PermanentResidentDocumentNumberControl.TextValue = PermanentResidentUscisNumber;
        }

        private void updatePermanentResidentANumber()
        {
            PermanentResidentDocumentNumberControl.TextValue = PermanentResidentAlienRegistrationNumber;
        }

        private void updateAlienWorkExpirationDate()
        {
            // The custom format gives a two-digit month and day, then a four-digit year, so month
            // 3 and day 7 give 03/07 followed by the year. The '/' in a custom format is replaced
            // by the current culture's date separator. A null date becomes an empty string through
            // the ?? operator.
            AlienExpirationDateControl.TextValue = AlienWorkExpirationDate?.ToString("MM/dd/yyyy") ?? "";
        }

        private void updateAlienAlienRegistrationNumber()
        {
            AlienAlienRegistrationNumberControl.TextValue = AlienAlienRegistrationNumber;
        }

        private void updateAlienUscisNumber()
        {
            // Writes to the same control as updateAlienAlienRegistrationNumber, so each of the two
            // callbacks replaces the other's text.
            AlienAlienRegistrationNumberControl.TextValue = AlienUscisNumber;
        }

        private void updateAlienI94AdmissionNumber()
        {
            AlienI94AdmissionNumberControl.TextValue = AlienI94AdmissionNumber;
        }

        private void updateAlienForeignPassportNumber()
        {
            AlienForeignPassportNumberControl.TextValue = AlienForeignPassportNumber;
        }

        private void updateAlienPassportCountry()
        {
            AlienPassportCountryControl.TextValue = AlienPassportCountry;
        }

        /// <summary>
        /// Passes the tap's sender and arguments unchanged to PinchAndPan.ZoomIn, which does the
        /// zooming.
        /// </summary>
        private void onZoomInTapped(object sender, System.EventArgs e)
        {
            this.PinchAndPan.ZoomIn(sender, e);
        }

        /// <summary>
        /// Same forwarding as onZoomInTapped, to PinchAndPan.ZoomOut.
        /// </summary>
        private void onZoomOutTapped(object sender, System.EventArgs e)
        {
            this.PinchAndPan.ZoomOut(sender, e);
        }

        private void updateIsPinchAndPanEnabled()
        {
            // Turning PinchAndPan off through IsEnabled also stops it from receiving input, while
            // ZoomForFocus can still be called from updateFocusedField.
            PinchAndPan.IsEnabled = this.IsPinchAndPanEnabled;
            // Exactly one of the two button sections is visible after this runs: the zoom buttons
            // when pinch-and-pan is on, the expand-only section when it is off.
            ButtonsSection.IsVisible = this.IsPinchAndPanEnabled;
            ExpandOnlyButtonSection.IsVisible = !this.IsPinchAndPanEnabled;
        }
    }
}
