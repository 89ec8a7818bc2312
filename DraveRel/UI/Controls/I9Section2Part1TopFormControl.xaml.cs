/*
 * Shows a read-only set of identity and document fields (names, citizenship, up to three List A
 * documents, one List B and one List C document, plus a free-text line) as text placed over an
 * image inside a pinch-and-pan container. Each bindable property has a change callback that
 * converts its value (enum to text through a converter, date to a formatted string, or plain text)
 * and writes it into the TextValue of one named child field. Two List B and List C callbacks
 * choose between a picked and a manually entered issuing authority based on the current document
 * type. FocusedField moves the zoom to one child's position, while the pinch flag and the two
 * command properties switch which button section is visible and pass commands to the expand
 * buttons and text fields. OnSizeAllocated sizes the field container to the image so the child
 * positions line up with it.
 */
using System;
using System.Linq;
using System.Windows.Input;
using DraveRel.Converter.I9;
using DraveRel.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// Control to display a top section of I-9 form.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9Section2Part1TopFormControl : ContentView
    {
        /// <summary>
        /// One converter instance per control, reused by every call of its update method instead of
        /// being built on each property change.
        /// </summary>
        private readonly CitizenshipConverter _citizenshipConverter = new CitizenshipConverter();
        private readonly ListADocTitleConverter _listADocTitleConverter = new ListADocTitleConverter();
        private readonly ListBDocTypeTitleConverter _listBDocTypeTitleConverter = new ListBDocTypeTitleConverter();
        private readonly ListCDocTypeTitleConverter _listCDocTypeTitleConverter = new ListCDocTypeTitleConverter();

        #region Bindable properties

        /// <summary>
        /// Each property in this region follows the same pattern: the change callback casts the
        /// bindable object back to this control and calls a matching update method. Xamarin.Forms
        /// runs that callback only when the stored value actually changes, so a property left at
        /// its default never writes into its child field, which then shows whatever the XAML gave
        /// it.
        /// </summary>
        public static readonly BindableProperty LastNameProperty =
            BindableProperty.Create(
                nameof(LastName),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) => ((I9Section2Part1TopFormControl)bindable).updateLastName());

        /// <summary>
        /// Plain CLR wrapper over the bindable property; bindings and styles go through
        /// LastNameProperty, not through this accessor.
        /// </summary>
        public string LastName
        {
            get => (string)GetValue(LastNameProperty);
            set => SetValue(LastNameProperty, value);
        }

        public static readonly BindableProperty FirstNameProperty =
            BindableProperty.Create(
                nameof(FirstName),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) => ((I9Section2Part1TopFormControl)bindable).updateFirstName());

        public string FirstName
        {
            get => (string)GetValue(FirstNameProperty);
            set => SetValue(FirstNameProperty, value);
        }

        public static readonly BindableProperty MiddleInitialProperty =
            BindableProperty.Create(
                nameof(MiddleInitial),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) => ((I9Section2Part1TopFormControl)bindable).updateMiddleInitial());

        public string MiddleInitial
        {
            get => (string)GetValue(MiddleInitialProperty);
            set => SetValue(MiddleInitialProperty, value);
        }

        /// <summary>
        /// Enum-typed properties get an explicit Unknown default, so reading them before any value
        /// is set returns Unknown rather than the enum's zero value.
        /// </summary>
        public static readonly BindableProperty CitizenshipProperty =
            BindableProperty.Create(
                nameof(Citizenship),
                typeof(CitizenshipEnum),
                typeof(I9Section2Part1TopFormControl),
                CitizenshipEnum.Unknown,
                propertyChanged:
                (bindable, _, __) => ((I9Section2Part1TopFormControl)bindable).updateCitizenship());

        public CitizenshipEnum Citizenship
        {
            get => (CitizenshipEnum)GetValue(CitizenshipProperty);
            set => SetValue(CitizenshipProperty, value);
        }

        /// <summary>
        /// The three List A title properties share one converter and differ only in which child
        /// field they fill; the document number, issuing authority and expiration date of each slot
        /// are separate properties further down.
        /// </summary>
        public static readonly BindableProperty ListADoc1DocumentTitleProperty =
            BindableProperty.Create(
                nameof(ListADoc1DocumentTitle),
                typeof(I9ListADocTitleEnum),
                typeof(I9Section2Part1TopFormControl),
                I9ListADocTitleEnum.Unknown,
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListADoc1DocumentTitle());

        public I9ListADocTitleEnum ListADoc1DocumentTitle
        {
            get => (I9ListADocTitleEnum)GetValue(ListADoc1DocumentTitleProperty);
            set => SetValue(ListADoc1DocumentTitleProperty, value);
        }

        public static readonly BindableProperty ListADoc2DocumentTitleProperty =
            BindableProperty.Create(
                nameof(ListADoc2DocumentTitle),
                typeof(I9ListADocTitleEnum),
                typeof(I9Section2Part1TopFormControl),
                I9ListADocTitleEnum.Unknown,
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListADoc2DocumentTitle());

        public I9ListADocTitleEnum ListADoc2DocumentTitle
        {
            get => (I9ListADocTitleEnum)GetValue(ListADoc2DocumentTitleProperty);
            set => SetValue(ListADoc2DocumentTitleProperty, value);
        }

        public static readonly BindableProperty ListADoc3DocumentTitleProperty =
            BindableProperty.Create(
                nameof(ListADoc3DocumentTitle),
                typeof(I9ListADocTitleEnum),
                typeof(I9Section2Part1TopFormControl),
                I9ListADocTitleEnum.Unknown,
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListADoc3DocumentTitle());

        public I9ListADocTitleEnum ListADoc3DocumentTitle
        {
            get => (I9ListADocTitleEnum)GetValue(ListADoc3DocumentTitleProperty);
            set => SetValue(ListADoc3DocumentTitleProperty, value);
        }

        public static readonly BindableProperty ListADoc1IssuingAuthorityProperty =
            BindableProperty.Create(
                nameof(ListADoc1IssuingAuthority),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListADoc1IssuingAuthority());

        public string ListADoc1IssuingAuthority
        {
            get => (string)GetValue(ListADoc1IssuingAuthorityProperty);
            set => SetValue(ListADoc1IssuingAuthorityProperty, value);
        }

        public static readonly BindableProperty ListADoc1DocumentNumberProperty =
            BindableProperty.Create(
                nameof(ListADoc1DocumentNumber),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListADoc1DocumentNumber());

        public string ListADoc1DocumentNumber
        {
            get => (string)GetValue(ListADoc1DocumentNumberProperty);
            set => SetValue(ListADoc1DocumentNumberProperty, value);
        }

        /// <summary>
        /// The date properties are nullable, so clearing a binding to null is a valid value and
        /// reaches the update method as an empty date.
        /// </summary>
        public static readonly BindableProperty ListADoc1ExpirationDateProperty =
            BindableProperty.Create(
                nameof(ListADoc1ExpirationDate),
                typeof(DateTime?),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListADoc1ExpirationDate());

        public DateTime? ListADoc1ExpirationDate
        {
            get => (DateTime?)GetValue(ListADoc1ExpirationDateProperty);
            set => SetValue(ListADoc1ExpirationDateProperty, value);
        }

        public static readonly BindableProperty ListADoc2IssuingAuthorityProperty =
            BindableProperty.Create(
                nameof(ListADoc2IssuingAuthority),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListADoc2IssuingAuthority());

        public string ListADoc2IssuingAuthority
        {
            get => (string)GetValue(ListADoc2IssuingAuthorityProperty);
            set => SetValue(ListADoc2IssuingAuthorityProperty, value);
        }

        public static readonly BindableProperty ListADoc2DocumentNumberProperty =
            BindableProperty.Create(
                nameof(ListADoc2DocumentNumber),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListADoc2DocumentNumber());

        public string ListADoc2DocumentNumber
        {
            get => (string)GetValue(ListADoc2DocumentNumberProperty);
            set => SetValue(ListADoc2DocumentNumberProperty, value);
        }

        public static readonly BindableProperty ListADoc2ExpirationDateProperty =
            BindableProperty.Create(
                nameof(ListADoc2ExpirationDate),
                typeof(DateTime?),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListADoc2ExpirationDate());

        public DateTime? ListADoc2ExpirationDate
        {
            get => (DateTime?)GetValue(ListADoc2ExpirationDateProperty);
            set => SetValue(ListADoc2ExpirationDateProperty, value);
        }

        public static readonly BindableProperty ListADoc3IssuingAuthorityProperty =
            BindableProperty.Create(
                nameof(ListADoc3IssuingAuthority),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListADoc3IssuingAuthority());

        public string ListADoc3IssuingAuthority
        {
            get => (string)GetValue(ListADoc3IssuingAuthorityProperty);
            set => SetValue(ListADoc3IssuingAuthorityProperty, value);
        }

        public static readonly BindableProperty ListADoc3DocumentNumberProperty =
            BindableProperty.Create(
                nameof(ListADoc3DocumentNumber),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListADoc3DocumentNumber());

        public string ListADoc3DocumentNumber
        {
            get => (string)GetValue(ListADoc3DocumentNumberProperty);
            set => SetValue(ListADoc3DocumentNumberProperty, value);
        }

        public static readonly BindableProperty ListADoc3ExpirationDateProperty =
            BindableProperty.Create(
                nameof(ListADoc3ExpirationDate),
                typeof(DateTime?),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListADoc3ExpirationDate());

        public DateTime? ListADoc3ExpirationDate
        {
            get => (DateTime?)GetValue(ListADoc3ExpirationDateProperty);
            set => SetValue(ListADoc3ExpirationDateProperty, value);
        }

        /// <summary>
        /// Setting the List B document type refreshes only the title field; it does not call
        /// updateListBDoc1IssuingAuthority.
        /// </summary>
        public static readonly BindableProperty ListBDocTypeProperty =
            BindableProperty.Create(
                nameof(ListBDocType),
                typeof(ListBDocTypeEnum),
                typeof(I9Section2Part1TopFormControl),
                ListBDocTypeEnum.Unknown,
                propertyChanged:
                (bindable, _, __) => ((I9Section2Part1TopFormControl)bindable).updateListBDocType());

        public ListBDocTypeEnum ListBDocType
        {
            get => (ListBDocTypeEnum)GetValue(ListBDocTypeProperty);
            set => SetValue(ListBDocTypeProperty, value);
        }

        public static readonly BindableProperty ListBDoc1IssuingAuthorityProperty =
            BindableProperty.Create(
                nameof(ListBDoc1IssuingAuthority),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListBDoc1IssuingAuthority());

        public string ListBDoc1IssuingAuthority
        {
            get => (string)GetValue(ListBDoc1IssuingAuthorityProperty);
            set => SetValue(ListBDoc1IssuingAuthorityProperty, value);
        }

        /// <summary>
        /// Shares updateListBDoc1IssuingAuthority with ListBDoc1IssuingAuthorityProperty, so a
        /// change to either authority value re-runs the same choice between them.
        /// </summary>
        public static readonly BindableProperty ListBDoc1ManuallyEnteredIssuingAuthorityProperty =
            BindableProperty.Create(
                nameof(ListBDoc1ManuallyEnteredIssuingAuthority),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListBDoc1IssuingAuthority());

        public string ListBDoc1ManuallyEnteredIssuingAuthority
        {
            get => (string)GetValue(ListBDoc1ManuallyEnteredIssuingAuthorityProperty);
            set => SetValue(ListBDoc1ManuallyEnteredIssuingAuthorityProperty, value);
        }

        /// <summary>
        /// Wired to updateListCDoc1IssuingAuthority, the same method used by
        /// ListCDoc1IssuingAuthorityProperty, so both List C authority values feed one field.
        /// </summary>
        public static readonly BindableProperty ListCDoc1ManuallyEnteredIssuingAuthorityProperty =
            BindableProperty.Create(
                nameof(ListCDoc1ManuallyEnteredIssuingAuthority),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListCDoc1IssuingAuthority());

        public string ListCDoc1ManuallyEnteredIssuingAuthority
        {
            get => (string)GetValue(ListCDoc1ManuallyEnteredIssuingAuthorityProperty);
            set => SetValue(ListCDoc1ManuallyEnteredIssuingAuthorityProperty, value);
        }

        public static readonly BindableProperty ListBDoc1DocumentNumberProperty =
            BindableProperty.Create(
                nameof(ListBDoc1DocumentNumber),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListBDoc1DocumentNumber());

        public string ListBDoc1DocumentNumber
        {
            get => (string)GetValue(ListBDoc1DocumentNumberProperty);
            set => SetValue(ListBDoc1DocumentNumberProperty, value);
        }

        public static readonly BindableProperty ListBDoc1ExpirationDateProperty =
            BindableProperty.Create(
                nameof(ListBDoc1ExpirationDate),
                typeof(DateTime?),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListBDoc1ExpirationDate());

        public DateTime? ListBDoc1ExpirationDate
        {
            get => (DateTime?)GetValue(ListBDoc1ExpirationDateProperty);
            set => SetValue(ListBDoc1ExpirationDateProperty, value);
        }

        /// <summary>
        /// Like ListBDocType, a change here only rewrites the List C title field through its
        /// converter.
        /// </summary>
        public static readonly BindableProperty ListCDocTypeProperty =
            BindableProperty.Create(
                nameof(ListCDocType),
                typeof(ListCDocTypeEnum),
                typeof(I9Section2Part1TopFormControl),
                ListCDocTypeEnum.Unknown,
                propertyChanged:
                (bindable, _, __) => ((I9Section2Part1TopFormControl)bindable).updateListCDocType());

        public ListCDocTypeEnum ListCDocType
        {
            get => (ListCDocTypeEnum)GetValue(ListCDocTypeProperty);
            set => SetValue(ListCDocTypeProperty, value);
        }

        public static readonly BindableProperty ListCDoc1IssuingAuthorityProperty =
            BindableProperty.Create(
                nameof(ListCDoc1IssuingAuthority),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListCDoc1IssuingAuthority());

        public string ListCDoc1IssuingAuthority
        {
            get => (string)GetValue(ListCDoc1IssuingAuthorityProperty);
            set => SetValue(ListCDoc1IssuingAuthorityProperty, value);
        }

        public static readonly BindableProperty ListCDoc1DocumentNumberProperty =
            BindableProperty.Create(
                nameof(ListCDoc1DocumentNumber),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListCDoc1DocumentNumber());

        public string ListCDoc1DocumentNumber
        {
            get => (string)GetValue(ListCDoc1DocumentNumberProperty);
            set => SetValue(ListCDoc1DocumentNumberProperty, value);
        }

        public static readonly BindableProperty ListCDoc1ExpirationDateProperty =
            BindableProperty.Create(
                nameof(ListCDoc1ExpirationDate),
                typeof(DateTime?),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateListCDoc1ExpirationDate());

        public DateTime? ListCDoc1ExpirationDate
        {
            get => (DateTime?)GetValue(ListCDoc1ExpirationDateProperty);
            set => SetValue(ListCDoc1ExpirationDateProperty, value);
        }

        /// <summary>
        /// The default Unknown falls into the default branch of updateFocusedField, so it never
        /// triggers a zoom.
        /// </summary>
        public static readonly BindableProperty FocusedFieldProperty =
            BindableProperty.Create(
                nameof(FocusedField),
                typeof(I9Section2FullFieldsEnum),
                typeof(I9Section2Part1TopFormControl),
                I9Section2FullFieldsEnum.Unknown,
                propertyChanged:
                (bindable, _, __) => ((I9Section2Part1TopFormControl)bindable).updateFocusedField());

        public I9Section2FullFieldsEnum FocusedField
        {
            get => (I9Section2FullFieldsEnum)GetValue(FocusedFieldProperty);
            set => SetValue(FocusedFieldProperty, value);
        }
        
        /// <summary>
        /// Defaults to true, but because the change callback runs only on an actual change, the
        /// initial visibility of the button sections and the enabled state of PinchAndPan come from
        /// the XAML until this value is set to false at least once.
        /// </summary>
        public static readonly BindableProperty IsPinchAndPanEnabledProperty =
            BindableProperty.Create(
                nameof(IsPinchAndPanEnabled),
                typeof(bool),
                typeof(I9Section2Part1TopFormControl),
                true,
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateIsPinchAndPanEnabled());

        /// <summary>
        /// Its backing FieldTappedCommandProperty is declared further down; setting it hands the
        /// command to the text fields through updateFieldTappedCommand.
        /// </summary>
        public ICommand FieldTappedCommand
        {
            get => (ICommand)GetValue(FieldTappedCommandProperty);
            set => SetValue(FieldTappedCommandProperty, value);
        }

        /// <summary>
        /// The same command is assigned to two gesture recognizers, one in each button section, so
        /// expanding works whichever section is visible.
        /// </summary>
        public static readonly BindableProperty ExpandButtonTappedCommandProperty =
            BindableProperty.Create(
                nameof(ExpandButtonTappedCommand),
                typeof(ICommand),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateExpandButtonTappedCommand());

        public ICommand ExpandButtonTappedCommand
        {
            get => (ICommand)GetValue(ExpandButtonTappedCommandProperty);
            set => SetValue(ExpandButtonTappedCommandProperty, value);
        }

        /// <summary>
        /// No default value is given, so the command stays null until bound, and the text fields
        /// keep whatever command they already had until this property changes.
        /// </summary>
        public static readonly BindableProperty FieldTappedCommandProperty =
            BindableProperty.Create(
                nameof(FieldTappedCommand),
                typeof(ICommand),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged: 
                (bindable, _, __) => ((I9Section2Part1TopFormControl)bindable).updateFieldTappedCommand());

        public bool IsPinchAndPanEnabled
        {
            get => (bool)GetValue(IsPinchAndPanEnabledProperty);
            set => SetValue(IsPinchAndPanEnabledProperty, value);
        }

        /// <summary>
        /// Plain text shown on the additional-information line, with no conversion.
        /// </summary>
        public static readonly BindableProperty AdditionalInfoProperty =
            BindableProperty.Create(
                nameof(AdditionalInfo),
                typeof(string),
                typeof(I9Section2Part1TopFormControl),
                propertyChanged:
                (bindable, _, __) =>
                    ((I9Section2Part1TopFormControl)bindable).updateAdditionalInfo());

        public string AdditionalInfo
        {
            get => (string)GetValue(AdditionalInfoProperty);
            set => SetValue(AdditionalInfoProperty, value);
        }

        #endregion

        /// <summary>
        /// Create a new instance of <see cref="I9Section2Part1TopFormControl"/>.
        /// </summary>
        public I9Section2Part1TopFormControl()
        {
            // Must run before any property callback can fire, since every update method writes
            // into child elements that this call creates from the XAML.
            InitializeComponent();
        }

        #region Update methods

        /// <summary>
        /// Null or empty names pass through unchanged, so clearing the binding clears the field.
        /// </summary>
        private void updateLastName() => LastNameControl.TextValue = LastName;
        private void updateFirstName() => FirstNameControl.TextValue = FirstName;
        private void updateMiddleInitial() => MiddleInitialControl.TextValue = MiddleInitial;
        /// <summary>
        /// The citizenship enum, including Unknown, is turned into display text by the converter;
        /// the text it returns for each value is decided there.
        /// </summary>
        private void updateCitizenship() => CitizenshipControl.TextValue = _citizenshipConverter.Convert(Citizenship);

        /// <summary>
        /// Each List A slot uses the same converter, so the same title enum shows the same text in
        /// slot 1, 2 or 3.
        /// </summary>
        private void updateListADoc1DocumentTitle() =>
            ListADoc1DocumentTitleControl.TextValue = _listADocTitleConverter.Convert(ListADoc1DocumentTitle);

        private void updateListADoc1IssuingAuthority() =>
            ListADoc1IssuingAuthorityControl.TextValue = ListADoc1IssuingAuthority;

        private void updateListADoc1DocumentNumber() =>
            ListADoc1DocumentNumberControl.TextValue = ListADoc1DocumentNumber;

        /// <summary>
        /// The null-conditional call leaves TextValue null when no date is set instead of throwing.
        /// The custom format gives a two-digit month, two-digit day and four-digit year, and the
        /// slash in a .NET custom format is replaced by the current culture's date separator.
        /// </summary>
        private void updateListADoc1ExpirationDate() =>
            ListADoc1ExpirationDateControl.TextValue = ListADoc1ExpirationDate?.ToString("MM/dd/yyyy");
        
        private void updateListADoc2DocumentTitle() =>
            ListADoc2DocumentTitleControl.TextValue = _listADocTitleConverter.Convert(ListADoc2DocumentTitle);

        private void updateListADoc2IssuingAuthority() =>
            ListADoc2IssuingAuthorityControl.TextValue = ListADoc2IssuingAuthority;

        private void updateListADoc2DocumentNumber() =>
            ListADoc2DocumentNumberControl.TextValue = ListADoc2DocumentNumber;

        private void updateListADoc2ExpirationDate() =>
            ListADoc2ExpirationDateControl.TextValue = ListADoc2ExpirationDate?.ToString("MM/dd/yyyy");
        
        private void updateListADoc3DocumentTitle() =>
            ListADoc3DocumentTitleControl.TextValue = _listADocTitleConverter.Convert(ListADoc3DocumentTitle);

        private void updateListADoc3IssuingAuthority() =>
            ListADoc3IssuingAuthorityControl.TextValue = ListADoc3IssuingAuthority;

        private void updateListADoc3DocumentNumber() =>
            ListADoc3DocumentNumberControl.TextValue = ListADoc3DocumentNumber;

        private void updateListADoc3ExpirationDate() =>
            ListADoc3ExpirationDateControl.TextValue = ListADoc3ExpirationDate?.ToString("MM/dd/yyyy");

        /// <summary>
        /// The List B type enum feeds the title field of the only List B slot.
        /// </summary>
        private void updateListBDocType() =>
            ListBDoc1DocumentTitleControl.TextValue = _listBDocTypeTitleConverter.Convert(ListBDocType);

        /// <summary>
        /// Picks which of the two List B authority properties is shown, reading ListBDocType as it
        /// is at the time of the call.
        /// </summary>
        private void updateListBDoc1IssuingAuthority()
        {
            // Only the two tribal document types use the manually entered value; every other type,
            // including Unknown, shows ListBDoc1IssuingAuthority.
            var isManuallyInputField =
                ListBDocType == ListBDocTypeEnum.TribalDoc || ListBDocType == ListBDocTypeEnum.ReceiptTribalDoc;

            // If the type is TribalDoc but only ListBDoc1IssuingAuthority was set, the field shows
            // the empty manual value, so both properties must be supplied to match the type.
            ListBDoc1IssuingAuthorityControl.TextValue = isManuallyInputField
                ? ListBDoc1ManuallyEnteredIssuingAuthority
                : ListBDoc1IssuingAuthority;
        }

        private void updateListBDoc1DocumentNumber() =>
            ListBDoc1DocumentNumberControl.TextValue = ListBDoc1DocumentNumber;

        private void updateListBDoc1ExpirationDate() =>
            ListBDoc1ExpirationDateControl.TextValue = ListBDoc1ExpirationDate?.ToString("MM/dd/yyyy");

        private void updateListCDocType() =>
            ListCDoc1DocumentTitleControl.TextValue = _listCDocTypeTitleConverter.Convert(ListCDocType);

        /// <summary>
        /// Same rule as the List B version: TribalDoc and ReceiptTribalDoc in ListCDocType show the
        /// manually entered authority, and any other List C type shows ListCDoc1IssuingAuthority.
        /// </summary>
        private void updateListCDoc1IssuingAuthority()
        {
            var isManuallyInputField =
                ListCDocType == ListCDocTypeEnum.TribalDoc || ListCDocType == ListCDocTypeEnum.ReceiptTribalDoc;

            ListCDoc1IssuingAuthorityControl.TextValue = isManuallyInputField
                ? ListCDoc1ManuallyEnteredIssuingAuthority
                : ListCDoc1IssuingAuthority;
        }

        private void updateListCDoc1DocumentNumber() =>
            ListCDoc1DocumentNumberControl.TextValue = ListCDoc1DocumentNumber;

        private void updateListCDoc1ExpirationDate() =>
            ListCDoc1ExpirationDateControl.TextValue = ListCDoc1ExpirationDate?.ToString("MM/dd/yyyy");

        /// <summary>
        /// Moves the zoomed view to the child field named by FocusedField by passing that child's X
        /// and Y to PinchAndPan.ZoomForFocus.
        /// </summary>
        private void updateFocusedField()
        {
            // Starts at the origin; every listed case overwrites both coordinates before the zoom
            // call, and an unlisted value returns before the point is used.
            var point = new Point();

            // X and Y are the child's position as set by the most recent layout pass inside its
            // parent, so the result depends on OnSizeAllocated having sized the container to the
            // image. Setting FocusedField to the same value twice does not re-run this, because
            // the callback fires only on a change.
            switch (FocusedField)
            {
                case I9Section2FullFieldsEnum.LastName:
                    point.X = LastNameControl.X;
                    point.Y = LastNameControl.Y;
                    break;
                case I9Section2FullFieldsEnum.FirstName:
                    point.X = FirstNameControl.X;
                    point.Y = FirstNameControl.Y;
                    break;
                case I9Section2FullFieldsEnum.MiddleInitial:
                    point.X = MiddleInitialControl.X;
                    point.Y = MiddleInitialControl.Y;
                    break;
                case I9Section2FullFieldsEnum.Citizenship:
                    point.X = CitizenshipControl.X;
                    point.Y = CitizenshipControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListADoc1DocumentTitle:
                    point.X = ListADoc1DocumentTitleControl.X;
                    point.Y = ListADoc1DocumentTitleControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListADoc1IssuingAuthority:
                    point.X = ListADoc1IssuingAuthorityControl.X;
                    point.Y = ListADoc1IssuingAuthorityControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListADoc1DocumentNumber:
                    point.X = ListADoc1DocumentNumberControl.X;
                    point.Y = ListADoc1DocumentNumberControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListADoc1ExpirationDate:
                    point.X = ListADoc1ExpirationDateControl.X;
                    point.Y = ListADoc1ExpirationDateControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListADoc2DocumentTitle:
                    point.X = ListADoc2DocumentTitleControl.X;
                    point.Y = ListADoc2DocumentTitleControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListADoc2IssuingAuthority:
                    point.X = ListADoc2IssuingAuthorityControl.X;
                    point.Y = ListADoc2IssuingAuthorityControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListADoc2DocumentNumber:
                    point.X = ListADoc2DocumentNumberControl.X;
                    point.Y = ListADoc2DocumentNumberControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListADoc2ExpirationDate:
                    point.X = ListADoc2ExpirationDateControl.X;
                    point.Y = ListADoc2ExpirationDateControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListADoc3DocumentTitle:
                    point.X = ListADoc3DocumentTitleControl.X;
                    point.Y = ListADoc3DocumentTitleControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListADoc3IssuingAuthority:
                    point.X = ListADoc3IssuingAuthorityControl.X;
                    point.Y = ListADoc3IssuingAuthorityControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListADoc3DocumentNumber:
                    point.X = ListADoc3DocumentNumberControl.X;
                    point.Y = ListADoc3DocumentNumberControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListADoc3ExpirationDate:
                    point.X = ListADoc3ExpirationDateControl.X;
                    point.Y = ListADoc3ExpirationDateControl.Y;
                    break;
                
                // List B and List C each have a single document slot, so only Doc1 cases exist for
                // them, while List A has three slots with four cases each.
                case I9Section2FullFieldsEnum.ListBDoc1DocumentTitle:
                    point.X = ListBDoc1DocumentTitleControl.X;
                    point.Y = ListBDoc1DocumentTitleControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListBDoc1IssuingAuthority:
                    point.X = ListBDoc1IssuingAuthorityControl.X;
                    point.Y = ListBDoc1IssuingAuthorityControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListBDoc1DocumentNumber:
                    point.X = ListBDoc1DocumentNumberControl.X;
                    point.Y = ListBDoc1DocumentNumberControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListBDoc1ExpirationDate:
                    point.X = ListBDoc1ExpirationDateControl.X;
                    point.Y = ListBDoc1ExpirationDateControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListCDoc1DocumentTitle:
                    point.X = ListCDoc1DocumentTitleControl.X;
                    point.Y = ListCDoc1DocumentTitleControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListCDoc1IssuingAuthority:
                    point.X = ListCDoc1IssuingAuthorityControl.X;
                    point.Y = ListCDoc1IssuingAuthorityControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListCDoc1DocumentNumber:
                    point.X = ListCDoc1DocumentNumberControl.X;
                    point.Y = ListCDoc1DocumentNumberControl.Y;
                    break;
                case I9Section2FullFieldsEnum.ListCDoc1ExpirationDate:
                    point.X = ListCDoc1ExpirationDateControl.X;
                    point.Y = ListCDoc1ExpirationDateControl.Y;
                    break;
                
                // Unknown and any enum value with no case here, such as fields that are not in
                // this top part, leave the current zoom untouched.
                default:
                    return;
            }
            
            // Runs once per FocusedField change with the position of the matching field.
            PinchAndPan.ZoomForFocus(point);
        }

        /// <summary>
        /// Tap handler for the zoom-in button; it forwards the sender and event arguments unchanged
        /// to PinchAndPan.
        /// </summary>
        private void OnZoomInTapped(object sender, EventArgs e)
        {
            PinchAndPan.ZoomIn(sender, e);
        }
        
        /// <summary>
        /// Tap handler for the zoom-out button, forwarding to PinchAndPan in the same way.
        /// </summary>
        private void OnZoomOutTapped(object sender, EventArgs e)
        {
            PinchAndPan.ZoomOut(sender, e);
        }
        
        /// <summary>
        /// One flag drives three elements: it enables or disables the pinch-and-pan container and
        /// shows exactly one of the two button sections.
        /// </summary>
        private void updateIsPinchAndPanEnabled()
        {
            PinchAndPan.IsEnabled = IsPinchAndPanEnabled;
            // With pinch enabled the full button section is shown; with it disabled only the
            // expand-only section is visible, and both sections carry the expand command.
            ButtonsSection.IsVisible = IsPinchAndPanEnabled;
            ExpandOnlyButtonSection.IsVisible = !IsPinchAndPanEnabled;
        }

        /// <summary>
        /// Both recognizers get the same command, so the visible section behaves the same whichever
        /// one IsPinchAndPanEnabled shows.
        /// </summary>
        private void updateExpandButtonTappedCommand()
        {
            ExpandGestureRecognizer.Command = ExpandButtonTappedCommand;
            ExpandOnlyGestureRecognizer.Command = ExpandButtonTappedCommand;
        }

        /// <summary>
        /// Gives FieldTappedCommand to each TextFormFieldControl among the direct children of
        /// AbsoluteContainer; fields nested deeper in the tree are not reached.
        /// </summary>
        private void updateFieldTappedCommand()
        {
            // The exact-type test skips subclasses of TextFormFieldControl, and the pattern match
            // below then gives a typed reference for the assignment. Children added after this
            // call do not get the command until the property changes again.
            foreach (var child in AbsoluteContainer.Children.Where(x => x.GetType() == typeof(TextFormFieldControl)))
                if (child is TextFormFieldControl textField)
                    textField.Command = FieldTappedCommand;
        }

        /// <summary>
        /// Sizes the field container to match the rendered image so that children positioned in the
        /// container line up with the image.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // An unmeasured element in Xamarin.Forms reports -1 for its size, so an image that has
            // not been laid out yet leaves the container request as it was.
            if (I9Image.Width <= -1 || I9Image.Height <= -1)
                return;
            
            // For example, if the image is laid out at 800 by 1000, the container requests 800 by
            // 1000, and a later layout pass that changes the image size updates both values again.
            AbsoluteContainer.WidthRequest = I9Image.Width;
            AbsoluteContainer.HeightRequest = I9Image.Height;
        }

        /// <summary>
        /// Copies the free text straight into the additional-information line; null clears it.
        /// </summary>
        private void updateAdditionalInfo() => AdditionalInfoLine.TextValue = AdditionalInfo;
        #endregion
    }
}
