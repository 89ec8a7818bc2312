/*
 * Builds the expiration-date, TPS and issuing-authority controls for the second List A document on
 * the I-9 Section 2 entry page. Each control binds to a path under Section2.ListADoc2 on the
 * page's binding context. The date picker runs the view model's focus command when it gains focus
 * and its validate command when it loses focus. Required markers and error labels come from two
 * shared helpers that bind their visibility to a field's IsRequired and IsValid.
 */
using System;
using DraveRel.Enums;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section2DocumentEntryPage : DraveRel.UI.Controls.I9BasePage
    {
        private const string ListADoc2Path = "Section2.ListADoc2";

        /// <summary>
        /// Read from BindingContext on every access, so it is null whenever the context does not
        /// implement the interface; the null-conditional chains then pass a null command, and
        /// nothing runs.
        /// </summary>
        private II9Section2DocumentEntryPageViewModel ListADoc2ViewModel =>
            BindingContext as II9Section2DocumentEntryPageViewModel;

        private View CreateListADoc2ExpirationFields()
        {
            var expirationDateRequired = CreateRequiredMarker(ListADoc2Path + ".ExpirationDate");
            var expirationDate = new DatePicker();
            // The command parameter is the ExpirationDate field object, not the picked date.
            expirationDate.Focused += (sender, args) =>
                ExecuteFieldCommand(ListADoc2ViewModel?.FieldFocusedCommand, ListADoc2ViewModel?.Section2?.ListADoc2?.ExpirationDate);
            expirationDate.Unfocused += (sender, args) =>
                ExecuteFieldCommand(ListADoc2ViewModel?.ValidateFieldCommand, ListADoc2ViewModel?.Section2?.ListADoc2?.ExpirationDate);
            var expirationDateError = CreateErrorLabel(ListADoc2Path + ".ExpirationDate");

            var noExpirationDate = new CheckBox();
            // Binds to a property named directly on the view model, not to a path under Section2.
            noExpirationDate.SetBinding(CheckBox.IsCheckedProperty, "ListADoc2HasNoExpirationDate", BindingMode.TwoWay);

            var hasExpirationDate = new Picker
            {
                ItemsSource = Enum.GetValues(typeof(HasExpirationDateEnum))
            };
            hasExpirationDate.SetBinding(Picker.SelectedItemProperty, ListADoc2Path + ".HasExpirationDate.Value", BindingMode.TwoWay);
            // Lists every HasExpirationDateEnum value, but is shown only while
            // HasOptionalExpirationDate is true.
            hasExpirationDate.SetBinding(VisualElement.IsVisibleProperty, ListADoc2Path + ".HasOptionalExpirationDate");

            var tpsCheckbox = new CheckBox();
            tpsCheckbox.SetBinding(CheckBox.IsCheckedProperty, "ListADoc2TpsCheckboxIsChecked", BindingMode.TwoWay);
            var tpsExtensionStatusRequired = CreateRequiredMarker(ListADoc2Path + ".TpsExtensionStatus");

            var issuingAuthorityRequired = CreateRequiredMarker(ListADoc2Path + ".IssuingAuthority");
            var issuingAuthorityError = CreateErrorLabel(ListADoc2Path + ".IssuingAuthority");

            // The order of the children is the order the controls appear on screen, top to bottom.
            return new StackLayout
            {
                Children =
                {
                    expirationDateRequired,
                    expirationDate,
                    expirationDateError,
                    noExpirationDate,
                    hasExpirationDate,
                    tpsCheckbox,
                    tpsExtensionStatusRequired,
                    issuingAuthorityRequired,
                    issuingAuthorityError
                }
            };
        }

        private static void ExecuteFieldCommand(System.Windows.Input.ICommand command, object parameter)
        {
            // Does nothing when the command is null or CanExecute returns false.
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }

        private static Label CreateRequiredMarker(string fieldPath)
        {
            var marker = new Label { Text = "*", TextColor = Color.Red };
            // For example, IssuingAuthority gives the path
            // "Section2.ListADoc2.IssuingAuthority.IsRequired".
            marker.SetBinding(VisualElement.IsVisibleProperty, fieldPath + ".IsRequired");
            return marker;
        }

        private static Label CreateErrorLabel(string fieldPath)
        {
            // Starts hidden, and the trigger shows it only when IsValid equals false, so a missing
            // or unresolved IsValid leaves the message hidden.
            var label = new Label { TextColor = Color.Red, IsVisible = false };
            label.SetBinding(Label.TextProperty, fieldPath + ".ErrorMessage");

            var invalidTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding(fieldPath + ".IsValid"),
                Value = false
            };
            invalidTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            label.Triggers.Add(invalidTrigger);

            return label;
        }
    }
}
