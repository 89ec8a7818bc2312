/*
 * Builds the content shown for the preparer/translator section of the review page. A new control
 * is created, given its own name scope, and each of its bindable properties is bound to a path
 * under Section1 on whatever BindingContext it later receives. Each path ends in .Value, so
 * Section1 must expose one object per field.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using DraveRel.Models;
using DraveRel.Enums;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9ReviewEditPage : UI.Controls.I9BasePage
    {
        private sealed class PreparerTranslatorReviewTemplate
        {
            /// <summary>
            /// Each call returns a fresh control, so instances never share bindings or state.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var control = new UI.Controls.I9PreparerTranslatorReviewContentControl();
                // A separate name scope keeps names declared inside this control from clashing
                // with the page or other instances.
                NameScope.SetNameScope(control, new NameScope());

                // These bindings name no source, so they resolve only once a BindingContext
                // reaches the control. An unmatched path leaves the property at its default
                // without throwing.
                control.SetBinding(UI.Controls.I9PreparerTranslatorReviewContentControl.UsedPreparerTranslatorProperty, "Section1.UsedPreparerOrTranslator.Value");
                control.SetBinding(UI.Controls.I9PreparerTranslatorReviewContentControl.LastNameProperty, "Section1.PreparerLastName.Value");
                control.SetBinding(UI.Controls.I9PreparerTranslatorReviewContentControl.FirstNameProperty, "Section1.PreparerFirstName.Value");
                control.SetBinding(UI.Controls.I9PreparerTranslatorReviewContentControl.AddressProperty, "Section1.PreparerAddress.Value");
                control.SetBinding(UI.Controls.I9PreparerTranslatorReviewContentControl.CityProperty, "Section1.PreparerCityOrTown.Value");
                control.SetBinding(UI.Controls.I9PreparerTranslatorReviewContentControl.StateProperty, "Section1.PreparerState.Value");
                control.SetBinding(UI.Controls.I9PreparerTranslatorReviewContentControl.ZipCodeProperty, "Section1.PreparerZipCode.Value");
                control.SetBinding(UI.Controls.I9PreparerTranslatorReviewContentControl.SecurityQuestionProperty, "Section1.PreparerSelectedSecurityQuestion.Value");
                control.SetBinding(UI.Controls.I9PreparerTranslatorReviewContentControl.SecurityQuestionAnswerProperty, "Section1.PreparerSecurityQuestionAnswer.Value");

                // Returned as object so the caller can treat it as generic template content.
                return control;
            }
        }
    }
}
