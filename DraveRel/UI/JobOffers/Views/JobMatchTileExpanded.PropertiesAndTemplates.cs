/*
 * Defines the bindable properties of the expanded job tile and builds two ControlTemplates, one
 * wrapping a job description view and one wrapping a pass-reason view. Each template hands the
 * tile's BindingContext to its child and binds the child's job card model to that context. It also
 * feeds the child values read from the tile's own properties and subscribes the tile's handlers to
 * the child's events.
 */
using DraveRel.UI.JobOffers.ViewModels;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.Views
{
    public partial class JobMatchTileExpanded : ContentView
    {
        /// <summary>
        /// One-way binding; each change is routed to OnJobModelCardChanged, which receives the old
        /// and new values.
        /// </summary>
        public static readonly BindableProperty JobCardModelProperty = BindableProperty.Create(
            "JobCardModel",
            typeof(JobCardModel),
            typeof(JobMatchTileExpanded),
            null,
            BindingMode.OneWay, null, OnJobModelCardChanged);

        public static BindableProperty InnerMarginProperty =
            BindableProperty.Create("InnerMargin", typeof(Thickness), typeof(JobMatchTileExpanded), new Thickness(0), BindingMode.TwoWay);

        /// <summary>
        /// Each change in visibility is routed to OnIsPassReasonVisibleChanged.
        /// </summary>
        public static readonly BindableProperty IsPassReasonVisibleProperty = BindableProperty.Create(
            "IsPassReasonVisible",
            typeof(bool),
            typeof(JobMatchTileExpanded),
            null,
            BindingMode.OneWay, null, OnIsPassReasonVisibleChanged);

        /// <summary>
        /// The pass-reason template binds to this value on the tile.
        /// </summary>
        public static readonly BindableProperty GuaranteedJobListWidthProperty =
            BindableProperty.Create(
                "GuaranteedJobListWidth",
                typeof(int),
                typeof(JobMatchTileExpanded),
                null,
                BindingMode.OneWay);

        /// <summary>
        /// The pass-reason template also binds to this value on the tile.
        /// </summary>
        public static readonly BindableProperty GuaranteedJobListVisibleProperty = BindableProperty.Create(
            "GuaranteedJobListVisible",
            typeof(bool),
            typeof(JobMatchTileExpanded),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty IsPopUpProperty = BindableProperty.Create(
            "IsPopUp",
            typeof(bool),
            typeof(JobMatchTileExpanded),
            null,
            BindingMode.OneWay);

        private ControlTemplate CreateJobDescriptionTemplate()
        {
            // The factory runs each time the template is applied, so every application makes a new
            // view and adds new event subscriptions to this tile.
            return new ControlTemplate(() =>
            {
                var jobDescription = new JobMatchesTileExpandedJobDescription();

                // TemplateBinding takes the BindingContext from the control the template is
                // applied to.
                jobDescription.SetBinding(BindingContextProperty, new TemplateBinding("BindingContext"));
                // Uses the tile itself as the source, so the popup flag follows the tile's
                // JobCardModel property rather than the child's inherited context.
                jobDescription.SetBinding(
                    JobMatchesTileExpandedJobDescription.IsTileExpandedPopUpProperty,
                    new Binding("JobCardModel.IsPopup", source: this));
                // Binding to "." hands the child's whole BindingContext to the child as its job
                // card model.
                jobDescription.SetBinding(JobMatchesTileExpandedJobDescription.JobCardModelProperty, new Binding("."));

                jobDescription.OnMapToggle += JobMatchesTileExpandedJobDescription_OnMapToggle;

                return jobDescription;
            });
        }

        private ControlTemplate CreatePassReasonTemplate()
        {
            return new ControlTemplate(() =>
            {
                var passReason = new JobMatchesTilePassReason();

                passReason.SetBinding(BindingContextProperty, new TemplateBinding("BindingContext"));
                passReason.SetBinding(
                    JobMatchesTilePassReason.GuaranteedJobListVisibleProperty,
                    new Binding("GuaranteedJobListVisible", source: this));
                passReason.SetBinding(
                    JobMatchesTilePassReason.GuaranteedJobListWidthProperty,
                    new Binding("GuaranteedJobListWidth", source: this));
                passReason.SetBinding(JobMatchesTilePassReason.JobCardModelProperty, new Binding("."));

                // Forwards entry focus changes in the pass-reason view to handlers on this tile.
                passReason.PassEntryFocused += JobMatchesTilePassReason_PassEntryFocused;
                passReason.PassEntryUnfocused += JobMatchesTilePassReason_PassEntryUnfocused;

                return passReason;
            });
        }
    }
}
