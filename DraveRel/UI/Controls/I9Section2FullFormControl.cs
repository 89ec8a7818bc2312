/*
 * Combines the two halves of section 2 into one scrolling popup and exposes every field of both
 * halves as a bindable property of its own. Each field property is made by Forwarded from the
 * matching property of the top or bottom half, copying that property's type and default. Whenever
 * the outer value changes, the callback writes it into the same property on whichever half
 * declares it. Values flow only downward; nothing a half changes flows back out through these
 * properties. The close command is the one value handled here and not by a half.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// The whole section 2 of the form for the preview popup: the top half (employee and
    /// documents) and the bottom half (employer) with a close button. Each property is handed on to
    /// the half that has the property of the same name.
    /// </summary>
    public class I9Section2FullFormControl : ContentView
    {
        /// <summary>
        /// The string is the name the outer property is registered under. From here through
        /// ListCDoc1ExpirationDate, the targets are declared by the top half, so Forwarded sends
        /// these values to _top.
        /// </summary>
        public static readonly BindableProperty LastNameProperty = Forwarded("LastName", I9Section2Part1TopFormControl.LastNameProperty);
        public static readonly BindableProperty FirstNameProperty = Forwarded("FirstName", I9Section2Part1TopFormControl.FirstNameProperty);
        public static readonly BindableProperty MiddleInitialProperty = Forwarded("MiddleInitial", I9Section2Part1TopFormControl.MiddleInitialProperty);
        public static readonly BindableProperty CitizenshipProperty = Forwarded("Citizenship", I9Section2Part1TopFormControl.CitizenshipProperty);
        public static readonly BindableProperty ListADoc1DocumentTitleProperty = Forwarded("ListADoc1DocumentTitle", I9Section2Part1TopFormControl.ListADoc1DocumentTitleProperty);
        public static readonly BindableProperty ListADoc1IssuingAuthorityProperty = Forwarded("ListADoc1IssuingAuthority", I9Section2Part1TopFormControl.ListADoc1IssuingAuthorityProperty);
        public static readonly BindableProperty ListADoc1DocumentNumberProperty = Forwarded("ListADoc1DocumentNumber", I9Section2Part1TopFormControl.ListADoc1DocumentNumberProperty);
        public static readonly BindableProperty ListADoc1ExpirationDateProperty = Forwarded("ListADoc1ExpirationDate", I9Section2Part1TopFormControl.ListADoc1ExpirationDateProperty);
        public static readonly BindableProperty ListADoc2DocumentTitleProperty = Forwarded("ListADoc2DocumentTitle", I9Section2Part1TopFormControl.ListADoc2DocumentTitleProperty);
        public static readonly BindableProperty ListADoc2IssuingAuthorityProperty = Forwarded("ListADoc2IssuingAuthority", I9Section2Part1TopFormControl.ListADoc2IssuingAuthorityProperty);
        public static readonly BindableProperty ListADoc2DocumentNumberProperty = Forwarded("ListADoc2DocumentNumber", I9Section2Part1TopFormControl.ListADoc2DocumentNumberProperty);
        public static readonly BindableProperty ListADoc2ExpirationDateProperty = Forwarded("ListADoc2ExpirationDate", I9Section2Part1TopFormControl.ListADoc2ExpirationDateProperty);
        public static readonly BindableProperty ListADoc3DocumentTitleProperty = Forwarded("ListADoc3DocumentTitle", I9Section2Part1TopFormControl.ListADoc3DocumentTitleProperty);
        public static readonly BindableProperty ListADoc3IssuingAuthorityProperty = Forwarded("ListADoc3IssuingAuthority", I9Section2Part1TopFormControl.ListADoc3IssuingAuthorityProperty);
        public static readonly BindableProperty ListADoc3DocumentNumberProperty = Forwarded("ListADoc3DocumentNumber", I9Section2Part1TopFormControl.ListADoc3DocumentNumberProperty);
        public static readonly BindableProperty ListADoc3ExpirationDateProperty = Forwarded("ListADoc3ExpirationDate", I9Section2Part1TopFormControl.ListADoc3ExpirationDateProperty);
        /// <summary>
        /// The List B and List C rows carry a document type and a single document, unlike the three
        /// List A documents above. Each one also has a manually entered issuing authority alongside
        /// the chosen one.
        /// </summary>
        public static readonly BindableProperty ListBDocTypeProperty = Forwarded("ListBDocType", I9Section2Part1TopFormControl.ListBDocTypeProperty);
        public static readonly BindableProperty ListBDoc1IssuingAuthorityProperty = Forwarded("ListBDoc1IssuingAuthority", I9Section2Part1TopFormControl.ListBDoc1IssuingAuthorityProperty);
        public static readonly BindableProperty ListBDoc1ManuallyEnteredIssuingAuthorityProperty = Forwarded("ListBDoc1ManuallyEnteredIssuingAuthority", I9Section2Part1TopFormControl.ListBDoc1ManuallyEnteredIssuingAuthorityProperty);
        public static readonly BindableProperty ListBDoc1DocumentNumberProperty = Forwarded("ListBDoc1DocumentNumber", I9Section2Part1TopFormControl.ListBDoc1DocumentNumberProperty);
        public static readonly BindableProperty ListBDoc1ExpirationDateProperty = Forwarded("ListBDoc1ExpirationDate", I9Section2Part1TopFormControl.ListBDoc1ExpirationDateProperty);
        public static readonly BindableProperty ListCDocTypeProperty = Forwarded("ListCDocType", I9Section2Part1TopFormControl.ListCDocTypeProperty);
        public static readonly BindableProperty ListCDoc1IssuingAuthorityProperty = Forwarded("ListCDoc1IssuingAuthority", I9Section2Part1TopFormControl.ListCDoc1IssuingAuthorityProperty);
        public static readonly BindableProperty ListCDoc1ManuallyEnteredIssuingAuthorityProperty = Forwarded("ListCDoc1ManuallyEnteredIssuingAuthority", I9Section2Part1TopFormControl.ListCDoc1ManuallyEnteredIssuingAuthorityProperty);
        public static readonly BindableProperty ListCDoc1DocumentNumberProperty = Forwarded("ListCDoc1DocumentNumber", I9Section2Part1TopFormControl.ListCDoc1DocumentNumberProperty);
        public static readonly BindableProperty ListCDoc1ExpirationDateProperty = Forwarded("ListCDoc1ExpirationDate", I9Section2Part1TopFormControl.ListCDoc1ExpirationDateProperty);
        /// <summary>
        /// From FirstDayDate on, the targets belong to the bottom half, so their values are set on
        /// _bottom. The employer and authorized representative fields follow the same pattern.
        /// </summary>
        public static readonly BindableProperty FirstDayDateProperty = Forwarded("FirstDayDate", I9Section2Part2BottomFormControl.FirstDayDateProperty);
        public static readonly BindableProperty AuthorizedRepTitleProperty = Forwarded("AuthorizedRepTitle", I9Section2Part2BottomFormControl.AuthorizedRepTitleProperty);
        public static readonly BindableProperty AuthorizedRepLastNameProperty = Forwarded("AuthorizedRepLastName", I9Section2Part2BottomFormControl.AuthorizedRepLastNameProperty);
        public static readonly BindableProperty AuthorizedRepFirstNameProperty = Forwarded("AuthorizedRepFirstName", I9Section2Part2BottomFormControl.AuthorizedRepFirstNameProperty);
        public static readonly BindableProperty EmployerNameProperty = Forwarded("EmployerName", I9Section2Part2BottomFormControl.EmployerNameProperty);
        public static readonly BindableProperty EmployerAddressProperty = Forwarded("EmployerAddress", I9Section2Part2BottomFormControl.EmployerAddressProperty);
        public static readonly BindableProperty EmployerCityProperty = Forwarded("EmployerCity", I9Section2Part2BottomFormControl.EmployerCityProperty);
        public static readonly BindableProperty EmployerStateProperty = Forwarded("EmployerState", I9Section2Part2BottomFormControl.EmployerStateProperty);
        public static readonly BindableProperty EmployerZipProperty = Forwarded("EmployerZip", I9Section2Part2BottomFormControl.EmployerZipProperty);

        /// <summary>
        /// Goes only to the close button. Neither half gets this command.
        /// </summary>
        public static readonly BindableProperty ClosePopupCommandProperty =
            BindableProperty.Create(nameof(ClosePopupCommand), typeof(ICommand), typeof(I9Section2FullFormControl), null,
                propertyChanged: (bindable, _, value) => ((I9Section2FullFormControl)bindable)._closeButton.Command = (ICommand)value);

        /// <summary>
        /// Both halves are created by field initializers, which run before any constructor body.
        /// They therefore already exist whenever a forwarding callback reaches for them.
        /// </summary>
        private readonly I9Section2Part1TopFormControl _top = new I9Section2Part1TopFormControl();
        private readonly I9Section2Part2BottomFormControl _bottom = new I9Section2Part2BottomFormControl();
        private readonly Button _closeButton = new Button { Text = "Close" };

        public I9Section2FullFormControl()
        {
            // The close button comes first, so it sits at the top of the scrolled content, above
            // both halves.
            Content = new ScrollView { Content = new StackLayout { Children = { _closeButton, _top, _bottom } } };
        }

        public ICommand ClosePopupCommand
        {
            get => (ICommand)GetValue(ClosePopupCommandProperty);
            set => SetValue(ClosePopupCommandProperty, value);
        }

        /// <summary>
        /// The outer property copies the target's type and default, so both start out equal and any
        /// value valid for one is valid for the other. Because the callback fires only on change, a
        /// half is first written once the outer value moves away from that shared default.
        /// </summary>
        private static BindableProperty Forwarded(string name, BindableProperty target) =>
            BindableProperty.Create(name, target.ReturnType, typeof(I9Section2FullFormControl), target.DefaultValue,
                propertyChanged: (bindable, _, value) =>
                {
                    // The half is chosen by the target's DeclaringType: the top half's own
                    // properties go to _top, and anything else goes to _bottom. For example, a new
                    // EmployerCity is set on _bottom.
                    var form = (I9Section2FullFormControl)bindable;
                    ((BindableObject)(target.DeclaringType == typeof(I9Section2Part1TopFormControl) ? form._top : form._bottom)).SetValue(target, value);
                });
    }
}
