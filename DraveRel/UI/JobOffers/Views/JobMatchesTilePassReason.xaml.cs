/*
 * A Xamarin.Forms view for choosing why a job card is passed on, with all of its state kept on the
 * bound JobCardModel. Binding a new model collapses the card and clears every reason's selection.
 * Tapping a reason row clears all rows, marks the tapped one, records its code on the card and
 * turns submit on or off. Choosing the "Other" reason shows a free-text field. Choosing any other
 * reason hides that field and empties its text.
 */
using System;
using DraveRel.Core.CustomControls;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JobMatchesTilePassReason : ContentView
    {
        public event EventHandler PassEntryFocused;
        public event EventHandler PassEntryUnfocused;

        public JobCardModel JobCardModel
        {
            get => (JobCardModel)GetValue(JobCardModelProperty);
            set => SetValue(JobCardModelProperty, value);
        }

        public int GuaranteedJobListWidth
        {
            get => (int)GetValue(GuaranteedJobListWidthProperty);
            set => SetValue(GuaranteedJobListWidthProperty, value);
        }

        public bool GuaranteedJobListVisible
        {
            get => (bool)GetValue(GuaranteedJobListVisibleProperty);
            set => SetValue(GuaranteedJobListVisibleProperty, value);
        }

        #region BindableProperties

        /// <summary>
        /// TwoWay binding, and OnJobModelCardChanged runs whenever a different model is assigned.
        /// </summary>
        public static readonly BindableProperty JobCardModelProperty = BindableProperty.Create(nameof(JobCardModel), typeof(JobCardModel), typeof(JobMatchesTilePassReason), null, BindingMode.TwoWay, null, OnJobModelCardChanged);
        public static readonly BindableProperty GuaranteedJobListWidthProperty = BindableProperty.Create(nameof(GuaranteedJobListWidth), typeof(int), typeof(JobMatchesTilePassReason), null, BindingMode.TwoWay);
        public static readonly BindableProperty GuaranteedJobListVisibleProperty = BindableProperty.Create(nameof(GuaranteedJobListVisible), typeof(bool), typeof(JobMatchesTilePassReason), null, BindingMode.TwoWay);

        #endregion

        /// <summary>
        /// Compared with PassReasonModel.PassReasonCode to decide when the free-text field appears.
        /// </summary>
        private readonly string OTHERPASSREASONCODE = "Other";
        private readonly int OTHERREASONMAXLENGTH = 30;

        public JobMatchesTilePassReason()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs for each new model, so a card shown here always starts collapsed with no reason
        /// selected. A null new value leaves nothing to reset. Only IsSelected is cleared here; the
        /// radio image sources keep their current values.
        /// </summary>
        private static void OnJobModelCardChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var jobCardModel = (JobCardModel)newValue;

            if (jobCardModel != null)
            {
                jobCardModel.JobMatchCardHasBeenExpanded = false;

                foreach (var passReasonModel in jobCardModel.PassReasonsList)
                {
                    passReasonModel.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Tap handler for a reason row, which finds the reason through the tapped view's
        /// BindingContext. If that context is not a PassReasonModel, or no card is bound, it
        /// returns with no change.
        /// </summary>
        private void PassReasonTapped(object sender, EventArgs e)
        {
            try
            {
                JobCardModel jobCard = null;

                if (JobCardModel != null)
                {
                    jobCard = JobCardModel;
                }

                var reason = (sender as View)?.BindingContext as PassReasonModel;

                if (reason == null || jobCard == null)
                {
                    return;
                }
                // The tapped code is recorded before the selection state is worked out below.
                jobCard.PassJobReasonCode = reason.PassReasonCode;
                // Resets every reason first, so at most one radio in the list can end up selected.
                foreach (var pr in jobCard.PassReasonsList)
                {
                    pr.ReasonItemImageSource = "radio_unselected_black.png";
                    pr.IsSelected = false;
                }

                if (reason.ReasonItemImageSource == "radio_unselected_black.png")
                {
                    reason.ReasonItemImageSource = "radio_selected_black.png";
                    reason.IsSelected = true;
                    jobCard.IsSubmitPassEnabled = true;
                }
                else
                {
                    reason.ReasonItemImageSource = "radio_unselected_black.png";
                    reason.IsSelected = false;
                    jobCard.IsSubmitPassEnabled = false;
                }

                // Picking the Other reason shows the text field. Picking any other listed reason
                // replaces any free-text reason, so the text field is hidden and its text cleared
                // to avoid submitting stale text.
                if (reason.PassReasonCode == OTHERPASSREASONCODE)
                {
                    jobCard.IsReasonTextFieldVisible = true;
                }
                else if (jobCard.IsReasonTextFieldVisible)
                {
                    jobCard.IsReasonTextFieldVisible = false;
                    jobCard.PassJobReasonText = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged under the method's name and not rethrown, so a faulty tap
                // cannot crash the page.
                Core.Logger.Log($"{nameof(PassReasonTapped)}", ex, AppLogLevel.Error, ErrorInducedIn.Mobile);
            }
        }

        /// <summary>
        /// Casts the sender to MyEntryNoBorder, so this handler should only be attached to that
        /// control type.
        /// </summary>
        void UpdatePassReasonEntry_FontSize(object sender, EventArgs e)
        {
            (sender as MyEntryNoBorder).CustomFontSize = (float)FontSizes.Label2Fontsize;
        }
    }
}
