/*
 * Builds the employee-information review section of an I9 review-and-edit page. The constructor
 * loads the page's XAML, and the data template creates a review control whose fields are bound to
 * Section1 values on whatever binding context that control receives.
 */
using DraveRel.UI.Profile.ViewModels;
using DraveRel.UI.Profile.ViewModels.I9.Pages;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.UI.Controls;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section1ReviewEditPage : I9BasePage
    {
        #region Constructor
        /// <summary>
        /// Standard Constructor
        /// </summary>
        public I9Section1ReviewEditPage()
        {
            // Loads this partial page's XAML markup, so it must run before any element declared
            // there is used.
            InitializeComponent();
        }

        /// <summary>
        /// Returns the DataTemplate typed as object. Its factory runs each time the template is
        /// instantiated, so each host gets its own control and set of bindings rather than a shared
        /// instance.
        /// </summary>
        private object LoadDataTemplate()
        {
            var template = new DataTemplate(() =>
            {
                // Thickness(0,10,0,0) sets only a 10-unit top margin, which spaces the control
                // below whatever sits above it.
                var control = new I9EmployeeInfoReviewContentControl() { Margin = new Thickness(0,10,0,0)};
                // Paths resolve against the control's BindingContext, which it inherits from its
                // container. Each path reads the Value member of a Section1 field; for example,
                // Section1.FirstName.Value fills the first-name slot.
                control.SetBinding(I9EmployeeInfoReviewContentControl.FirstNameProperty,
                    "Section1.FirstName.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.MiddleInitialProperty,
                    "Section1.MiddleInitial.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.LastNameProperty,
                    "Section1.LastName.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.OtherLastNameProperty,
                    "Section1.OtherLastNamesUsed.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.AddressProperty,
                    "Section1.Address.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.ApartmentNumberProperty,
                    "Section1.ApartmentNumber.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.CityProperty,
                    "Section1.CityOrTown.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.StateProperty,
                    "Section1.State.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.ZipCodeProperty,
                    "Section1.ZipCode.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.DateOfBirthProperty,
                    "Section1.DateOfBirth.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.SocialSecurityNumberProperty,
                    "Section1.SocialSecurityNumber.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.EmployeeEmailProperty,
                    "Section1.EmployeeEmail.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.EmployeePhoneNumberProperty,
                    "Section1.EmployeePhoneNumber.Value");
                // The question binds to the selected entry, not to a list of choices, and follows
                // the same Section1 path pattern.
                control.SetBinding(I9EmployeeInfoReviewContentControl.SecurityQuestionProperty,
                    "Section1.SelectedSecurityQuestion.Value");
                control.SetBinding(I9EmployeeInfoReviewContentControl.SecurityQuestionAnswerProperty,
                    "Section1.SecurityQuestionAnswer.Value");
                return control;
            });

            // Only the template is handed back, so no control exists until the template is
            // instantiated.
            return template;
        }
    }
    #endregion
}
