/*
 * Supplies a shared template that builds a review control for Section 2 employer and
 * authorized-representative details. Each time the template is instantiated, the factory creates a
 * new control and binds its properties to paths under Section2 on whatever binding context the
 * control receives.
 */
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using DraveRel.UI.Controls;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9ReviewEditPage : I9BasePage
    {
        /// <summary>
        /// Static, so one template serves every page instance, while DataTemplate calls the factory
        /// each time, so no control is shared.
        /// </summary>
        private static readonly DataTemplate ReviewContentTemplate = new DataTemplate(CreateReviewContent);

        private static object CreateReviewContent()
        {
            var content = new I9VerifySubmitReviewContentControl();
            // Paths are relative to the control's binding context, so that context must expose
            // Section2 with these fields for values to appear.
            content.SetBinding(I9VerifySubmitReviewContentControl.FirstDayDateProperty, "Section2.EmployeeFirstDay.Value");
            content.SetBinding(I9VerifySubmitReviewContentControl.AuthorizedRepTitleProperty, "Section2.TitleOfEmployerOrAuthRep.Value");
            content.SetBinding(I9VerifySubmitReviewContentControl.AuthorizedRepLastNameProperty, "Section2.AuthRepLastName.Value");
            content.SetBinding(I9VerifySubmitReviewContentControl.AuthorizedRepFirstNameProperty, "Section2.AuthRepFirstName.Value");
            content.SetBinding(I9VerifySubmitReviewContentControl.EmployerNameProperty, "Section2.EmployerName.Value");
            content.SetBinding(I9VerifySubmitReviewContentControl.EmployerAddressProperty, "Section2.EmployerAddress.Value");
            content.SetBinding(I9VerifySubmitReviewContentControl.EmployerCityProperty, "Section2.EmployerCity.Value");
            content.SetBinding(I9VerifySubmitReviewContentControl.EmployerStateProperty, "Section2.EmployerState.Value");
            content.SetBinding(I9VerifySubmitReviewContentControl.EmployerZipProperty, "Section2.EmployerZipCode.Value");
            return content;
        }
    }
}
