/*
 * Builds the I-9 Section 1 review-and-edit page. The constructor maps each Section1 property name
 * of the view model to the on-page control that edits it. When a binding context arrives, the page
 * passes its validation rules to that view model. Back presses are reported as unhandled.
 */
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModels.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section1ReviewEditPage : I9BasePage
    {
        public I9Section1ReviewEditPage()
        {
            // Must run first: the named controls used below are created by the XAML load and are
            // null before it.
            InitializeComponent();

            // nameof yields only the last identifier, so this key is "FirstName", and each key
            // matches a Section1 property name of the view model.
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.FirstName), FirstNamePicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.MiddleInitial), MiddleNamePicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.LastName), LastNamePicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.OtherLastNamesUsed), OtherLastNamesPicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.Address), AddressPicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.ApartmentNumber), ApartmentNumberPicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.CityOrTown), CityOrTownPicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.State), StatePicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.ZipCode), ZipCodePicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.DateOfBirth), DateOfBirthPicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.SocialSecurityNumber), SocialSecurityNumberPicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.EmployeeEmail), EmployeeEmailPicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.EmployeePhoneNumber), EmployeePhoneNumberPicker);
            TextBoxDictionary.Add(nameof(I9Section1ReviewEditPageViewModel.Section1.SelectedSecurityQuestion), SecurityQuestionPicker);

        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Rules are copied only when the view model has none, so a view model that already
            // holds rules keeps them when rebound.
            if (BindingContext is I9Section1ReviewEditPageViewModel viewModel && viewModel.ValidationRules == null)
            {
                viewModel.ValidationRules = ValidationRules;
            }
        }

        /// <summary>
        /// Returning false tells Xamarin.Forms the press was not handled here.
        /// </summary>
        protected override bool OnBackButtonPressed() => false;
    }
}
