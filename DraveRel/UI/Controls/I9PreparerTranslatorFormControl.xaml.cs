/*
 * Displays a form image with preparer or translator fields placed over it, inside a pinch-and-pan
 * zoom area. Each bindable property has a change callback that copies its new value into a named
 * child control from the XAML. The shown code only copies values into those children and never
 * reads child text back. Setting FocusedField zooms the view onto the matching field.
 * IsPinchAndPanEnabled switches between the zoom buttons and an expand-only button, and both
 * expand gesture recognizers share one bound command. OnSizeAllocated keeps the absolute container
 * the same size as the laid-out image.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9PreparerTranslatorFormControl : ContentView
    {
        /// <summary>
        /// Each change zooms to the chosen field through updateFocusedField. Xamarin.Forms runs
        /// propertyChanged only when the new value differs from the old, so setting the same field
        /// twice in a row does not zoom again. The default None never reaches a zoom.
        /// </summary>
        public static readonly BindableProperty FocusedFieldProperty =
            BindableProperty.Create(
                "FocusedField",
                typeof(Enums.I9PreparerTranslatorFieldsEnum),
                typeof(I9PreparerTranslatorFormControl),
                defaultValue: Enums.I9PreparerTranslatorFieldsEnum.None,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var self = (I9PreparerTranslatorFormControl)bindable;
                    self.updateFocusedField();
                });

        /// <summary>
        /// The command is forwarded to two gesture recognizers. The callback does not run for the
        /// null default, so until a value is bound the recognizers keep whatever command the XAML
        /// gave them.
        /// </summary>
        public static readonly BindableProperty ExpandButtonTappedCommandProperty =
            BindableProperty.Create(
                "ExpandButtonTappedCommand",
                typeof(ICommand),
                typeof(I9PreparerTranslatorFormControl),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var self = (I9PreparerTranslatorFormControl)bindable;
                    self.updateExpandButtonTappedCommand();
                });

        /// <summary>
        /// This tri-state value drives two checkboxes in updateUsedPreparer. Unknown is the default
        /// and leaves both unchecked.
        /// </summary>
        public static readonly BindableProperty UsedPreparerOrTranslatorProperty =
            BindableProperty.Create(
                "UsedPreparerOrTranslator",
                typeof(Enums.UsedPreparerEnum),
                typeof(I9PreparerTranslatorFormControl),
                defaultValue: Enums.UsedPreparerEnum.Unknown,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var self = (I9PreparerTranslatorFormControl)bindable;
                    self.updateUsedPreparer();
                });

        /// <summary>
        /// The binding mode is TwoWay, but the callback only pushes the value into the display
        /// control. The same pattern repeats for each of the six preparer text properties below.
        /// </summary>
        public static readonly BindableProperty PreparerLastNameProperty =
            BindableProperty.Create(
                "PreparerLastName",
                typeof(string),
                typeof(I9PreparerTranslatorFormControl),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var self = (I9PreparerTranslatorFormControl)bindable;
                    self.updatePreparerLastName();
                });

        public static readonly BindableProperty PreparerFirstNameProperty =
            BindableProperty.Create(
                "PreparerFirstName",
                typeof(string),
                typeof(I9PreparerTranslatorFormControl),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var self = (I9PreparerTranslatorFormControl)bindable;
                    self.updatePreparerFirstName();
                });

        public static readonly BindableProperty PreparerAddressProperty =
            BindableProperty.Create(
                "PreparerAddress",
                typeof(string),
                typeof(I9PreparerTranslatorFormControl),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var self = (I9PreparerTranslatorFormControl)bindable;
                    self.updatePreparerAddress();
                });

        public static readonly BindableProperty PreparerCityOrTownProperty =
            BindableProperty.Create(
                "PreparerCityOrTown",
                typeof(string),
                typeof(I9PreparerTranslatorFormControl),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var self = (I9PreparerTranslatorFormControl)bindable;
                    self.updatePreparerCityOrTown();
                });

        public static readonly BindableProperty PreparerStateProperty =
            BindableProperty.Create(
                "PreparerState",
                typeof(string),
                typeof(I9PreparerTranslatorFormControl),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var self = (I9PreparerTranslatorFormControl)bindable;
                    self.updatePreparerState();
                });

        public static readonly BindableProperty PreparerZipCodeProperty =
            BindableProperty.Create(
                "PreparerZipCode",
                typeof(string),
                typeof(I9PreparerTranslatorFormControl),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var self = (I9PreparerTranslatorFormControl)bindable;
                    self.updatePreparerZipCode();
                });

        /// <summary>
        /// The default is true, but propertyChanged is not raised for the default value. The
        /// section visibility set in updateIsPinchAndPanEnabled therefore only takes effect once a
        /// value different from true is assigned, and until then the XAML's own visibility settings
        /// apply.
        /// </summary>
        public static readonly BindableProperty IsPinchAndPanEnabledProperty =
            BindableProperty.Create(
                "IsPinchAndPanEnabled",
                typeof(bool),
                typeof(I9PreparerTranslatorFormControl),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var self = (I9PreparerTranslatorFormControl)bindable;
                    self.updateIsPinchAndPanEnabled();
                });

        /// <summary>
        /// The CLR wrappers below only get and set through the bindable properties, so assigning
        /// one of them raises the same change callback as a binding would.
        /// </summary>
        public string PreparerLastName
        {
            get { return (string)GetValue(PreparerLastNameProperty); }
            set { SetValue(PreparerLastNameProperty, value); }
        }

        public string PreparerFirstName
        {
            get { return (string)GetValue(PreparerFirstNameProperty); }
            set { SetValue(PreparerFirstNameProperty, value); }
        }

        public string PreparerAddress
        {
            get { return (string)GetValue(PreparerAddressProperty); }
            set { SetValue(PreparerAddressProperty, value); }
        }

        public string PreparerCityOrTown
        {
            get { return (string)GetValue(PreparerCityOrTownProperty); }
            set { SetValue(PreparerCityOrTownProperty, value); }
        }

        public string PreparerState
        {
            get { return (string)GetValue(PreparerStateProperty); }
            set { SetValue(PreparerStateProperty, value); }
        }

        public string PreparerZipCode
        {
            get { return (string)GetValue(PreparerZipCodeProperty); }
            set { SetValue(PreparerZipCodeProperty, value); }
        }

        public Enums.UsedPreparerEnum UsedPreparerOrTranslator
        {
            get { return (Enums.UsedPreparerEnum)GetValue(UsedPreparerOrTranslatorProperty); }
            set { SetValue(UsedPreparerOrTranslatorProperty, value); }
        }

        public ICommand ExpandButtonTappedCommand
        {
            get { return (ICommand)GetValue(ExpandButtonTappedCommandProperty); }
            set { SetValue(ExpandButtonTappedCommandProperty, value); }
        }

        public Enums.I9PreparerTranslatorFieldsEnum FocusedField
        {
            get { return (Enums.I9PreparerTranslatorFieldsEnum)GetValue(FocusedFieldProperty); }
            set { SetValue(FocusedFieldProperty, value); }
        }

        public bool IsPinchAndPanEnabled
        {
            get { return (bool)GetValue(IsPinchAndPanEnabledProperty); }
            set { SetValue(IsPinchAndPanEnabledProperty, value); }
        }

        public I9PreparerTranslatorFormControl()
        {
            // This must run before any named child control is touched, because those fields are
            // assigned during InitializeComponent.
            InitializeComponent();

            // The date is stamped once at construction and is not refreshed if the control stays
            // alive past midnight. In a .NET custom format, "/" becomes the current culture's date
            // separator, so under a culture that uses dots the slashes become dots.
            TodayDateControl.TextValue = DateTime.Now.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Finds the focused field's position and asks PinchAndPan to zoom there. X and Y are the
        /// child's layout position within its parent, so the result is only meaningful after layout
        /// has placed the controls.
        /// </summary>
        private void updateFocusedField()
        {
            // This starts at (0,0) and is overwritten in each matched case. The default case
            // returns before the point is ever used.
            var focusedPoint = new Point();

            switch (FocusedField)
            {
                case (Enums.I9PreparerTranslatorFieldsEnum.LastName):
                    {
                        focusedPoint.X = PreparerLastNameControl.X;
                        focusedPoint.Y = PreparerLastNameControl.Y;
                        break;
                    }
                case (Enums.I9PreparerTranslatorFieldsEnum.FirstName):
                    {
                        focusedPoint.X = PreparerFirstNameControl.X;
                        focusedPoint.Y = PreparerFirstNameControl.Y;
                        break;
                    }
                case (Enums.I9PreparerTranslatorFieldsEnum.Address):
                    {
                        focusedPoint.X = PreparerAddressControl.X;
                        focusedPoint.Y = PreparerAddressControl.Y;
                        break;
                    }
                case (Enums.I9PreparerTranslatorFieldsEnum.CityOrTown):
                    {
                        focusedPoint.X = PreparerCityOrTownControl.X;
                        focusedPoint.Y = PreparerCityOrTownControl.Y;
                        break;
                    }
                case (Enums.I9PreparerTranslatorFieldsEnum.State):
                    {
                        focusedPoint.X = PreparerStateControl.X;
                        focusedPoint.Y = PreparerStateControl.Y;
                        break;
                    }
                case (Enums.I9PreparerTranslatorFieldsEnum.ZipCode):
                    {
                        focusedPoint.X = PreparerZipCodeControl.X;
                        focusedPoint.Y = PreparerZipCodeControl.Y;
                        break;
                    }
                // None and any value not listed above return early, so the zoom state is left
                // unchanged.
                default:
                    {
                        return;
                    }
            }

            // This is reached only after one of the six cases has copied that control's
            // coordinates.
            PinchAndPan.ZoomForFocus(focusedPoint);
        }

        /// <summary>
        /// Both recognizers get the same command, so whichever button section
        /// updateIsPinchAndPanEnabled shows will run it. A null value clears both.
        /// </summary>
        private void updateExpandButtonTappedCommand()
        {
            ExpandGestureRecognizer.Command = ExpandButtonTappedCommand;
            ExpandOnlyGestureRecognizer.Command = ExpandButtonTappedCommand;
        }

        private void updateUsedPreparer()
        {
            // Both boxes are cleared first so that at most one ends up checked. Without this,
            // switching from Yes to No would leave both ticked.
            UsedPreparerCheckbox.IsChecked = false;
            DidNotUsePreparerCheckbox.IsChecked = false;

            // Only Yes and No check a box. Unknown, or any other value, leaves both cleared.
            switch (UsedPreparerOrTranslator)
            {
                case (Enums.UsedPreparerEnum.Yes):
                    {
                        UsedPreparerCheckbox.IsChecked = true;
                        break;
                    }
                case (Enums.UsedPreparerEnum.No):
                    {
                        DidNotUsePreparerCheckbox.IsChecked = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs whenever this view receives a new size.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            // The base call must run first so that the children's layout is processed before the
            // image size is read.
            base.OnSizeAllocated(width, height);

            // Xamarin.Forms reports -1 for Width and Height before an element has been laid out.
            // This guard skips that case so the container is not given a negative size request.
            if (I9Image.Width > -1 && I9Image.Height > -1)
            {
                // Matching the container to the image's laid-out size keeps absolutely positioned
                // children aligned with the image. For example, an image laid out at 800 by 1000
                // makes the container request 800 by 1000.
                AbsoluteContainer.WidthRequest = I9Image.Width;
                AbsoluteContainer.HeightRequest = I9Image.Height;
            }
        }

        /// <summary>
        /// Each of these six methods copies one bindable property into the TextValue of its
        /// matching control. A null value is passed through unchanged.
        /// </summary>
        private void updatePreparerLastName()
        {
            PreparerLastNameControl.TextValue = PreparerLastName;
        }

        private void updatePreparerFirstName()
        {
            PreparerFirstNameControl.TextValue = PreparerFirstName;
        }

        private void updatePreparerAddress()
        {
            PreparerAddressControl.TextValue = PreparerAddress;
        }

        private void updatePreparerCityOrTown()
        {
            PreparerCityOrTownControl.TextValue = PreparerCityOrTown;
        }

        private void updatePreparerState()
        {
            PreparerStateControl.TextValue = PreparerState;
        }

        private void updatePreparerZipCode()
        {
            PreparerZipCodeControl.TextValue = PreparerZipCode;
        }

        /// <summary>
        /// The zoom buttons forward their sender and event args unchanged to PinchAndPan, which
        /// performs the actual zoom step.
        /// </summary>
        private void onZoomInTapped(object sender, EventArgs e)
        {
            PinchAndPan.ZoomIn(sender, e);
        }

        private void onZoomOutTapped(object sender, EventArgs e)
        {
            PinchAndPan.ZoomOut(sender, e);
        }

        /// <summary>
        /// The two button sections are always set to opposite visibility, so exactly one of them is
        /// shown. Turning pinch-and-pan off hides the zoom buttons and leaves only the expand
        /// button, which shares the command set in updateExpandButtonTappedCommand.
        /// </summary>
        private void updateIsPinchAndPanEnabled()
        {
            PinchAndPan.IsEnabled = IsPinchAndPanEnabled;

            ButtonsSection.IsVisible = IsPinchAndPanEnabled;

            ExpandOnlyButtonSection.IsVisible = !IsPinchAndPanEnabled;
        }
    }
}
