/*
 * Revalidates the preparer's selected security question when the security question selection
 * changes on this page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.UI.Controls;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9PreparerTranslatorPage : I9BasePage
    {
        #region Methods
        private void SecurityQuestionSelectedIndexChanged(object sender, EventArgs e)
        {
            var viewModel = BindingContext as ViewModel.Interfaces.I9.Pages.II9PreparerTranslatorPageViewModel;
            // Does nothing if the binding context isn't this view model or any link is null; a
            // null IsValid counts as invalid.
            viewModel?.Section1?.PreparerSelectedSecurityQuestion?.IsValidValidationRule.ValidateValue(viewModel?.Section1?.PreparerSelectedSecurityQuestion?.IsValid == true);
        }        
        #endregion
    }
}
