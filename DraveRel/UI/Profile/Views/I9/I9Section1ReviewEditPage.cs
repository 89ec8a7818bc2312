/*
 * Creates the review control for the Section 1 preparer or translator details and binds each of
 * its properties to a matching Section1 value path. The paths resolve against whatever binding
 * context the control receives, so the data can change without rebuilding the control.
 */
using Xamarin.Forms;

namespace DraveRel.UI.Profile.Views.I9 {
    
    
    /// <summary>
    /// I9Section1ReviewEditPage
    /// </summary>
    public partial class I9Section1ReviewEditPage : global::DraveRel.UI.Controls.I9BasePage {

        /// <summary>
        /// Builds a new control on every call, so separate instances do not share binding state.
        /// </summary>
        private object LoadDataTemplate(){
            DraveRel.UI.Controls.I9PreparerTranslatorReviewContentControl i9PreparerTranslatorReviewContentControl = 
                new DraveRel.UI.Controls.I9PreparerTranslatorReviewContentControl();
            // Each path ends in .Value. If a path does not resolve, Xamarin.Forms leaves the
            // target property at its default value instead of throwing.
            i9PreparerTranslatorReviewContentControl.SetBinding(DraveRel.UI.Controls.I9PreparerTranslatorReviewContentControl.UsedPreparerTranslatorProperty, "Section1.UsedPreparerOrTranslator.Value");
            i9PreparerTranslatorReviewContentControl.SetBinding(DraveRel.UI.Controls.I9PreparerTranslatorReviewContentControl.LastNameProperty, "Section1.PreparerLastName.Value");
            i9PreparerTranslatorReviewContentControl.SetBinding(DraveRel.UI.Controls.I9PreparerTranslatorReviewContentControl.FirstNameProperty, "Section1.PreparerFirstName.Value");
            i9PreparerTranslatorReviewContentControl.SetBinding(DraveRel.UI.Controls.I9PreparerTranslatorReviewContentControl.AddressProperty, "Section1.PreparerAddress.Value");
            i9PreparerTranslatorReviewContentControl.SetBinding(DraveRel.UI.Controls.I9PreparerTranslatorReviewContentControl.CityProperty, "Section1.PreparerCityOrTown.Value");
            i9PreparerTranslatorReviewContentControl.SetBinding(DraveRel.UI.Controls.I9PreparerTranslatorReviewContentControl.StateProperty, "Section1.PreparerState.Value");
            i9PreparerTranslatorReviewContentControl.SetBinding(DraveRel.UI.Controls.I9PreparerTranslatorReviewContentControl.ZipCodeProperty, "Section1.PreparerZipCode.Value");
            i9PreparerTranslatorReviewContentControl.SetBinding(DraveRel.UI.Controls.I9PreparerTranslatorReviewContentControl.SecurityQuestionProperty, "Section1.PreparerSelectedSecurityQuestion.Value");
            i9PreparerTranslatorReviewContentControl.SetBinding(DraveRel.UI.Controls.I9PreparerTranslatorReviewContentControl.SecurityQuestionAnswerProperty, "Section1.PreparerSecurityQuestionAnswer.Value");
            // Returning object matches the Func<object> signature that the Xamarin.Forms
            // DataTemplate constructor accepts.
            return i9PreparerTranslatorReviewContentControl;
        }
    }
}
