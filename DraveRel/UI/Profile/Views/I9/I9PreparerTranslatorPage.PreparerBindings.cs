/*
 * Binds the preparer's city, state, ZIP code and security-question controls to view-model members
 * under Section1 of the page's binding context. BindPreparerFields passes one shared set of
 * bindable properties to BindValidatableField for each control, which appends a member suffix to
 * that control's path and binds each property that is not null.
 */
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9PreparerTranslatorPage : I9BasePage
    {
        /// <summary>
        /// Paths are relative to the binding context; a suffix gets appended, e.g.
        /// "Section1.PreparerZipCode" becomes "Section1.PreparerZipCode.Value".
        /// </summary>
        private const string PreparerCityOrTownPath = "Section1.PreparerCityOrTown";
        private const string PreparerStatePath = "Section1.PreparerState";
        private const string PreparerZipCodePath = "Section1.PreparerZipCode";
        private const string PreparerSecurityQuestionPath = "Section1.PreparerSelectedSecurityQuestion";

        private static void BindPreparerFields(
            BindableObject cityOrTown,
            BindableObject state,
            BindableObject zipCode,
            BindableObject securityQuestion,
            BindableProperty errorMessageProperty,
            BindableProperty isRequiredProperty,
            BindableProperty isValidProperty,
            BindableProperty valueProperty)
        {
            BindValidatableField(cityOrTown, PreparerCityOrTownPath, errorMessageProperty, isRequiredProperty, isValidProperty, valueProperty);
            BindValidatableField(state, PreparerStatePath, errorMessageProperty, isRequiredProperty, isValidProperty, valueProperty);
            BindValidatableField(zipCode, PreparerZipCodePath, errorMessageProperty, isRequiredProperty, isValidProperty, valueProperty);
            // Passing null for the valid and value properties gives the security question only
            // error and required bindings, and no visibility binding either, since that lives in
            // the value branch.
            BindValidatableField(securityQuestion, PreparerSecurityQuestionPath, errorMessageProperty, isRequiredProperty, null, null);
        }

        private static void BindValidatableField(
            BindableObject field,
            string path,
            BindableProperty errorMessageProperty,
            BindableProperty isRequiredProperty,
            BindableProperty isValidProperty,
            BindableProperty valueProperty)
        {
            // A null control is skipped without error, so the other fields still get bound.
            if (field == null)
                return;

            if (errorMessageProperty != null)
                field.SetBinding(errorMessageProperty, path + ".ErrorMessage", BindingMode.TwoWay);

            if (isRequiredProperty != null)
                field.SetBinding(isRequiredProperty, path + ".IsRequired", BindingMode.TwoWay);

            if (isValidProperty != null)
                field.SetBinding(isValidProperty, path + ".IsValid", BindingMode.TwoWay);

            if (valueProperty != null)
            {
                // Visibility follows UsedPreparerTranslator with the default binding mode, and
                // only controls that receive a value property are hidden or shown this way.
                field.SetBinding(VisualElement.IsVisibleProperty, nameof(II9PreparerTranslatorPageViewModel.UsedPreparerTranslator));
                field.SetBinding(valueProperty, path + ".Value", BindingMode.TwoWay);
            }
        }
    }
}
