/*
 * Keeps the document-entry page's pickers, validation hints and layout in step with the view
 * model. Issuing-authority and title pickers take their item sources, placeholders and error text
 * from the view model's Section2 data, and a picked issuing authority is written back to the view
 * model by index. The methods that change visible controls run their changes through
 * DoMainThreadPriorityAction.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9Section2DocumentEntryPage : I9BasePage
    {
        /// <summary>
        /// Sets the first two grid rows from the measured heights of the issuing-authority picker
        /// and a hint label plus fixed padding, e.g. a picker height of 40 gives 40 + 27 + 48 + 5 =
        /// 120. The row definition and the child's HeightRequest get the same value so the row and
        /// its content match.
        /// </summary>
        private void FixDocNumberGridHeight()
        {
            // When RowDefinitions is null the lifted comparison null > 0 is false, so the block is
            // skipped.
            if (DocNumberGridView.RowDefinitions?.Count > 0)
            {
                var lengthHeight = pickerDoc1IssuingAuth.Height + 27 + 48 + 5;
                DocNumberGridView.RowDefinitions[0] = new RowDefinition { Height = lengthHeight };
                DocNumberGridView.Children[0].HeightRequest = lengthHeight;

                var labelHeight = labelHint1.Height + 27 + 48 + 4;
                DocNumberGridView.RowDefinitions[1] = new RowDefinition { Height = labelHeight };
                DocNumberGridView.Children[1].HeightRequest = labelHeight;
            }
        }

        private void DocNumber_Focused()
        {
            // IsValid is a nullable bool: true or null becomes null (neutral) on focus, while
            // false is kept so an existing error stays visible.
            if (docNumber.IsValid != false)
            {
                docNumber.IsValid = null;
            }
        }

        private void Doc1IssuingAuth_Selected()
        {
            // Stores the picker's index rather than its item, so it only matches the view model's
            // list while that item source is in place.
            ViewModel.ListADoc1IssuingAuthSelectedIndex = SelectorDoc1IssuingAuth.SelectedIndex;
        }

        public void SetAvailabilityControlsState(bool state)
        {
            DoMainThreadPriorityAction(() =>
                                   {
                                       ReceiptOptionLabel.IsVisible = state;
                                       pickerDoc1Reason.IsVisible = state;
                                   });
        }

        public override void ReloadSelectors()
        {
            // All four item-source loads run inside one dispatched action.
            DoMainThreadPriorityAction(() =>
                                   {
                                       LoadSelectorDoc1IssuingAuthItemSource();
                                       LoadSelectorDoc2TitleItemSource();

                                       LoadSelectorDoc1ExpirationDateItemSource();
                                       LoadSelectorDoc2ExpirationDateItemSource();
                                   });
        }

        private void LoadSelectorDoc1IssuingAuthItemSource()
        {
            var errorMessage = ViewModel.Section2?.ListADoc1?.IssuingAuthority?.ErrorMessage;

            pickerDoc1IssuingAuth.HintLabelTextExtended.Placeholder = ViewModel.Section2?.ListADoc1?.IssuingAuthPlaceholder;

            // IsValid is set to false before the item source is swapped and to null after it. The
            // error text is read before the swap and applied last, so the hint ends neutral and
            // shows the view model's message.
            pickerDoc1IssuingAuth.HintLabelTextExtended.IsValid = false;
            SelectorDoc1IssuingAuth.ItemsSource = ViewModel.Section2?.ListADoc1?.IssuingAuthSource;

            pickerDoc1IssuingAuth.HintLabelTextExtended.IsValid = null;
            pickerDoc1IssuingAuth.HintLabelTextExtended.ErrorMessage = errorMessage;
        }

        private void LoadSelectorDoc2TitleItemSource()
        {
            var errorMessage = ViewModel.Section2?.ListADoc2?.Title?.ErrorMessage;

            pickerDoc2Title.HintLabelTextExtended.Placeholder = ViewModel.Section2?.ListADoc2?.TitlePlaceholder;

            // Same sequence as the issuing-authority picker, applied to the second document's
            // title picker.
            pickerDoc2Title.HintLabelTextExtended.IsValid = false;
            SelectorDoc2Title.ItemsSource = ViewModel.Section2?.ListADoc2?.TitleSource;

            pickerDoc2Title.HintLabelTextExtended.IsValid = null;
            pickerDoc2Title.HintLabelTextExtended.ErrorMessage = errorMessage;
        }

        public void SetRightLabelViewIsVisible(bool state) => DoMainThreadPriorityAction(() => { labelHintDoc2Title.RightIconIsVisible = state; });
    }
}
