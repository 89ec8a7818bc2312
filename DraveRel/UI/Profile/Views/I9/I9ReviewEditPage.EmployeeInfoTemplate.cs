/*
 * Builds a reusable template for showing an employee's information for review. Each time the
 * template is applied, it creates one review control and binds fifteen of its properties to the
 * Value of matching fields under Section1 of the control's binding context.
 */
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.SfRating.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using DraveRel.Enums;
using Core.Managers;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9ReviewEditPage : I9BasePage
    {
        #region DataTemplate
        /// <summary>
        /// Static and reads no page state, so the template it returns can be built once and shared
        /// by every list or container that displays this section.
        /// </summary>
        private static DataTemplate LoadEmployeeInfoReviewTemplate()
        {
            // The factory runs once per realized item, so each item gets its own control and its
            // own set of bindings instead of sharing one instance.
            return new DataTemplate(() =>
            {
                DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl content =
                    new DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl()
                    {
                        Margin = new Thickness(0, 10, 0, 0)
                    };

                // These bindings are path strings with no explicit source, so they resolve against
                // the BindingContext the control inherits; if a segment such as Section1 is null,
                // the property keeps its default value and no exception is raised.
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.FirstNameProperty, "Section1.FirstName.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.MiddleInitialProperty, "Section1.MiddleInitial.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.LastNameProperty, "Section1.LastName.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.OtherLastNameProperty, "Section1.OtherLastNamesUsed.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.AddressProperty, "Section1.Address.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.ApartmentNumberProperty, "Section1.ApartmentNumber.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.CityProperty, "Section1.CityOrTown.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.StateProperty, "Section1.State.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.ZipCodeProperty, "Section1.ZipCode.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.DateOfBirthProperty, "Section1.DateOfBirth.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.SocialSecurityNumberProperty, "Section1.SocialSecurityNumber.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.EmployeeEmailProperty, "Section1.EmployeeEmail.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.EmployeePhoneNumberProperty, "Section1.EmployeePhoneNumber.Value");
                // Binds the currently selected security question, which the next binding pairs
                // with its answer.
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.SecurityQuestionProperty, "Section1.SelectedSecurityQuestion.Value");
                content.SetBinding(DraveRel.UI.Controls.I9EmployeeInfoReviewContentControl.SecurityQuestionAnswerProperty, "Section1.SecurityQuestionAnswer.Value");

                return content;
            });
        }
        #endregion
    }
}
