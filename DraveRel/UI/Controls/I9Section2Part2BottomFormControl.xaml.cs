/*
 * Shows one part of a form as an image with text field controls laid over it, and copies each
 * bindable property's value into the field control of the same name. The two date values are shown
 * as MM/dd/yyyy text. A change to FocusedField zooms the PinchAndPan view to the chosen field.
 * IsPinchAndPanEnabled switches between the zoom buttons and an expand-only button. The two
 * commands are passed to the expand gesture recognizers and to each text field. On layout, the
 * container takes the image's size so the field positions match the drawing.
 */
using DraveRel.Enums;
using System;
using System.Windows.Input;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9Section2Part2BottomFormControl : ContentView
    {
        /// <summary>
        /// All value properties bind TwoWay. A null date makes the field text null rather than an
        /// empty or placeholder date.
        /// </summary>
        public DateTime? FirstDayDate
        {
            get => (DateTime?)GetValue(FirstDayDateProperty);
            set => SetValue(FirstDayDateProperty, value);
        }

        /// <summary>
        /// The signature is a plain string, shown in its field exactly as given.
        /// </summary>
        public string AuthorizedRepSignatureA
        {
            get => (string)GetValue(AuthorizedRepSignatureAProperty);
            set => SetValue(AuthorizedRepSignatureAProperty, value);
        }

        /// <summary>
        /// Unlike the other values, this one has a non-null default, so the field shows a date even
        /// if nothing is bound to it.
        /// </summary>
        public DateTime? TodayDateA
        {
            get => (DateTime?)GetValue(TodayDateAProperty);
            set => SetValue(TodayDateAProperty, value);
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
        /// Starts at Unknown, which updateFocusedField ignores, so nothing is zoomed until a known
        /// field is set.
        /// </summary>
        public I9Section2FullFieldsEnum FocusedField
        {
            get => (I9Section2FullFieldsEnum)GetValue(FocusedFieldProperty);
            set => SetValue(FocusedFieldProperty, value);
        }

        /// <summary>
        /// Pushed to every TextFormFieldControl that is a direct child of AbsoluteContainer, so a
        /// tap on any field runs this one command.
        /// </summary>
        public ICommand FieldTappedCommand
        {
            get => (ICommand)GetValue(FieldTappedCommandProperty);
            set => SetValue(FieldTappedCommandProperty, value);
        }

        public ICommand ExpandButtonTappedCommand
        {
            get => (ICommand)GetValue(ExpandButtonTappedCommandProperty);
            set => SetValue(ExpandButtonTappedCommandProperty, value);
        }

        /// <summary>
        /// Defaults to true, so pinch, pan and the zoom buttons are the starting mode.
        /// </summary>
        public bool IsPinchAndPanEnabled
        {
            get => (bool)GetValue(IsPinchAndPanEnabledProperty);
            set => SetValue(IsPinchAndPanEnabledProperty, value);
        }

        /// <summary>
        /// Every registration below follows the same pattern. The callback ignores the old and new
        /// values, casts the bindable object and calls the matching update method, which reads the
        /// current property value. Xamarin.Forms calls propertyChanged only when the value actually
        /// changes, so a default value alone never reaches the child controls.
        /// </summary>
        public static readonly BindableProperty FirstDayDateProperty =
            BindableProperty.Create(nameof(FirstDayDate), typeof(DateTime?), typeof(I9Section2Part2BottomFormControl), default(DateTime?), BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateFirstDayDate());

        public static readonly BindableProperty AuthorizedRepSignatureAProperty =
           BindableProperty.Create(nameof(AuthorizedRepSignatureA), typeof(string), typeof(I9Section2Part2BottomFormControl), default(string), BindingMode.TwoWay,
               propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateAuthorizedRepSignatureA());

        /// <summary>
        /// DateTime.Now.Date is evaluated once, when this static field is initialized. Every
        /// instance therefore shares the date from the type's first use, not the date it was
        /// created.
        /// </summary>
        public static readonly BindableProperty TodayDateAProperty =
            BindableProperty.Create(nameof(TodayDateA), typeof(DateTime?), typeof(I9Section2Part2BottomFormControl), DateTime.Now.Date, BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateTodayDateA());

        public static readonly BindableProperty AuthorizedRepTitleProperty =
            BindableProperty.Create(nameof(AuthorizedRepTitle), typeof(string), typeof(I9Section2Part2BottomFormControl), default(string), BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateAuthorizedRepTitle());

        public static readonly BindableProperty AuthorizedRepLastNameProperty =
            BindableProperty.Create(nameof(AuthorizedRepLastName), typeof(string), typeof(I9Section2Part2BottomFormControl), default(string), BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateAuthorizedRepLastName());

        public static readonly BindableProperty AuthorizedRepFirstNameProperty =
           BindableProperty.Create(nameof(AuthorizedRepFirstName), typeof(string), typeof(I9Section2Part2BottomFormControl), default(string), BindingMode.TwoWay,
               propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateAuthorizedRepFirstName());

        public static readonly BindableProperty EmployerNameProperty =
            BindableProperty.Create(nameof(EmployerName), typeof(string), typeof(I9Section2Part2BottomFormControl), default(string), BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateEmployerName());

        public static readonly BindableProperty EmployerAddressProperty =
            BindableProperty.Create(nameof(EmployerAddress), typeof(string), typeof(I9Section2Part2BottomFormControl), default(string), BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateEmployerAddress());

        public static readonly BindableProperty EmployerCityProperty =
            BindableProperty.Create(nameof(EmployerCity), typeof(string), typeof(I9Section2Part2BottomFormControl), default(string), BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateEmployerCity());

        public static readonly BindableProperty EmployerStateProperty =
            BindableProperty.Create(nameof(EmployerState), typeof(string), typeof(I9Section2Part2BottomFormControl), default(string), BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateEmployerState());

        public static readonly BindableProperty EmployerZipProperty =
            BindableProperty.Create(nameof(EmployerZip), typeof(string), typeof(I9Section2Part2BottomFormControl), default(string), BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateEmployerZip());

        /// <summary>
        /// Unknown is the default and falls to the no-op branch of updateFocusedField.
        /// </summary>
        public static readonly BindableProperty FocusedFieldProperty =
            BindableProperty.Create(nameof(FocusedField), typeof(I9Section2FullFieldsEnum), typeof(I9Section2Part2BottomFormControl), I9Section2FullFieldsEnum.Unknown, BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateFocusedField());

        /// <summary>
        /// Because the default true never fires this callback, the visibility of PinchAndPan and
        /// the button sections is not set by this code until the value changes.
        /// </summary>
        public static readonly BindableProperty IsPinchAndPanEnabledProperty =
            BindableProperty.Create(nameof(IsPinchAndPanEnabled), typeof(bool), typeof(I9Section2Part2BottomFormControl), true, BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateIsPinchAndPanEnabled());

        /// <summary>
        /// The default is null, so the expand recognizers have no command until a binding supplies
        /// one.
        /// </summary>
        public static readonly BindableProperty ExpandButtonTappedCommandProperty =
            BindableProperty.Create(nameof(ExpandButtonTappedCommand), typeof(ICommand), typeof(I9Section2Part2BottomFormControl), default(ICommand), BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateExpandButtonTappedCommand());

        public static readonly BindableProperty FieldTappedCommandProperty =
            BindableProperty.Create(nameof(FieldTappedCommand), typeof(ICommand), typeof(I9Section2Part2BottomFormControl), default(ICommand), BindingMode.TwoWay,
                propertyChanged: (bindable, _, __) => ((I9Section2Part2BottomFormControl)bindable).updateFieldTappedCommand());

        /// <summary>
        /// InitializeComponent must run first, because it creates the named child controls that
        /// every update method writes to.
        /// </summary>
        public I9Section2Part2BottomFormControl()
        {
            InitializeComponent();

            // Called by hand because the default TodayDateA never raises propertyChanged. Without
            // this, the field would stay empty until the date was set explicitly.
            updateTodayDateA();
        }

        /// <summary>
        /// For example, day 5 of month 3 gives "03/05/" followed by the four-digit year. The time
        /// of day is dropped, and the "/" in the format is replaced by the current culture's date
        /// separator.
        /// </summary>
        void updateFirstDayDate() => FirstDayDateControl.TextValue = FirstDayDate?.Date.ToString("MM/dd/yyyy");

        void updateAuthorizedRepSignatureA() => AuthorizedRepSignatureAControl.TextValue = AuthorizedRepSignatureA;

        /// <summary>
        /// Uses the same format as FirstDayDate, so both dates on the form look the same.
        /// </summary>
        void updateTodayDateA() => TodayDateAControl.TextValue = TodayDateA?.Date.ToString("MM/dd/yyyy");

        void updateAuthorizedRepTitle() => AuthorizedRepTitleControl.TextValue = AuthorizedRepTitle;

        void updateAuthorizedRepLastName() => AuthorizedRepLastNameControl.TextValue = AuthorizedRepLastName;

        void updateAuthorizedRepFirstName() => AuthorizedRepFirstNameControl.TextValue = AuthorizedRepFirstName;

        void updateEmployerName() => EmployerNameControl.TextValue = EmployerName;

        void updateEmployerAddress() => EmployerAddressControl.TextValue = EmployerAddress;

        void updateEmployerCity() => EmployerCityControl.TextValue = EmployerCity;

        void updateEmployerState() => EmployerStateControl.TextValue = EmployerState;

        void updateEmployerZip() => EmployerZipControl.TextValue = EmployerZip;

        /// <summary>
        /// Maps the focused enum value to the matching control's X and Y, which are its top-left
        /// position inside its parent layout, and asks PinchAndPan to zoom there.
        /// </summary>
        void updateFocusedField()
        {
            Point pointToFocus;

            switch (FocusedField)
            {
                // Each case reads the position when the focus changes, so it reflects the layout
                // at that moment.
                case I9Section2FullFieldsEnum.FirstDayDate:
                    pointToFocus = new Point(FirstDayDateControl.X, FirstDayDateControl.Y);
                    break;
                case I9Section2FullFieldsEnum.AuthorizedRepSignatureA:
                    pointToFocus = new Point(AuthorizedRepSignatureAControl.X, AuthorizedRepSignatureAControl.Y);
                    break;
                case I9Section2FullFieldsEnum.TodayDateA:
                    pointToFocus = new Point(TodayDateAControl.X, TodayDateAControl.Y);
                    break;
                case I9Section2FullFieldsEnum.AuthorizedRepTitle:
                    pointToFocus = new Point(AuthorizedRepTitleControl.X, AuthorizedRepTitleControl.Y);
                    break;
                case I9Section2FullFieldsEnum.AuthorizedRepLastName:
                    pointToFocus = new Point(AuthorizedRepLastNameControl.X, AuthorizedRepLastNameControl.Y);
                    break;
                case I9Section2FullFieldsEnum.AuthorizedRepFirstName:
                    pointToFocus = new Point(AuthorizedRepFirstNameControl.X, AuthorizedRepFirstNameControl.Y);
                    break;
                case I9Section2FullFieldsEnum.EmployerName:
                    pointToFocus = new Point(EmployerNameControl.X, EmployerNameControl.Y);
                    break;
                case I9Section2FullFieldsEnum.EmployerAddress:
                    pointToFocus = new Point(EmployerAddressControl.X, EmployerAddressControl.Y);
                    break;
                case I9Section2FullFieldsEnum.EmployerCity:
                    pointToFocus = new Point(EmployerCityControl.X, EmployerCityControl.Y);
                    break;
                case I9Section2FullFieldsEnum.EmployerState:
                    pointToFocus = new Point(EmployerStateControl.X, EmployerStateControl.Y);
                    break;
                case I9Section2FullFieldsEnum.EmployerZip:
                    pointToFocus = new Point(EmployerZipControl.X, EmployerZipControl.Y);
                    break;
                // Unknown and any value without a case return early, so ZoomForFocus never gets an
                // unassigned point.
                default:
                    return;
            }

            // This is reached only after a case has set pointToFocus, which the compiler requires
            // before it can be used.
            PinchAndPan.ZoomForFocus(pointToFocus);
        }

        /// <summary>
        /// The zoom buttons pass their sender and event args straight through, so PinchAndPan
        /// handles the actual zoom step.
        /// </summary>
        void OnZoomInTapped(object sender, EventArgs e) => PinchAndPan.ZoomIn(sender, e);

        void OnZoomOutTapped(object sender, EventArgs e) => PinchAndPan.ZoomOut(sender, e);

        /// <summary>
        /// Exactly one of the two button sections is visible at a time. When enabled, the zoom
        /// buttons show; when disabled, only the expand button shows.
        /// </summary>
        void updateIsPinchAndPanEnabled()
        {
            PinchAndPan.IsEnabled = IsPinchAndPanEnabled;
            ButtonsSection.IsVisible = IsPinchAndPanEnabled;
            ExpandOnlyButtonSection.IsVisible = !IsPinchAndPanEnabled;
        }

        void updateExpandButtonTappedCommand()
        {
            // The same command goes to both recognizers, so expanding works in either mode set by
            // updateIsPinchAndPanEnabled.
            ExpandGestureRecognizer.Command = ExpandButtonTappedCommand;
            ExpandOnlyGestureRecognizer.Command = ExpandButtonTappedCommand;
        }

        /// <summary>
        /// Runs only when the command changes. Field controls added to the container later do not
        /// get the command until it is set again. A null command is copied as well, which clears it
        /// on every field.
        /// </summary>
        void updateFieldTappedCommand()
        {
            // The exact-type comparison skips subclasses of TextFormFieldControl and anything
            // nested deeper than the container's direct children.
            foreach (var childElement in AbsoluteContainer.Children.Where(x => x.GetType() == typeof(TextFormFieldControl)))
            {
                // After the exact-type filter this check always succeeds; it only provides a typed
                // variable for the assignment.
                if (childElement is TextFormFieldControl textFormFieldControl)
                {
                    textFormFieldControl.Command = FieldTappedCommand;
                }
            }
        }

        /// <summary>
        /// Runs on each layout pass, so the container keeps following the image's size as it
        /// changes.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Xamarin.Forms reports a width and height of -1 before an element has been laid out,
            // so the container keeps its earlier request until the image has a real size.
            if (I9Image.Width > -1 && I9Image.Height > -1)
            {
                // Sizing the absolute container to the rendered image keeps the absolutely
                // positioned fields in line with the image they cover.
                AbsoluteContainer.WidthRequest = I9Image.Width;
                AbsoluteContainer.HeightRequest = I9Image.Height;
            }
        }
    }
}
