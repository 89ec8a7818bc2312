using System;
using System.Windows.Input;
using DraveRel.UI.JobOffers.ViewModels;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.Views
{
    /// <summary>
    /// The card's properties, events and handlers that its layout (JobMatchTileExpanded.xaml.cs)
    /// and template factories (JobMatchTileExpanded.PropertiesAndTemplates.cs) use: the card raises Clicked when its
    /// header is tapped, OnMapToggle when the description's map is toggled, and ActionButton_Clicked
    /// with the tapped button's action and the card's model.
    /// </summary>
    public partial class JobMatchTileExpanded
    {
        public event EventHandler Clicked;
        public event EventHandler OnMapToggle;
        public event EventHandler ActionButton_Clicked;

        public JobCardModel JobCardModel
        {
            get { return (JobCardModel)GetValue(JobCardModelProperty); }
            set { SetValue(JobCardModelProperty, value); }
        }

        public Thickness InnerMargin
        {
            get { return (Thickness)GetValue(InnerMarginProperty); }
            set { SetValue(InnerMarginProperty, value); }
        }

        public bool IsPassReasonVisible
        {
            get { return (bool)GetValue(IsPassReasonVisibleProperty); }
            set { SetValue(IsPassReasonVisibleProperty, value); }
        }

        public int GuaranteedJobListWidth
        {
            get { return (int)GetValue(GuaranteedJobListWidthProperty); }
            set { SetValue(GuaranteedJobListWidthProperty, value); }
        }

        public bool GuaranteedJobListVisible
        {
            get { return (bool)GetValue(GuaranteedJobListVisibleProperty); }
            set { SetValue(GuaranteedJobListVisibleProperty, value); }
        }

        public bool IsPopUp
        {
            get { return (bool)GetValue(IsPopUpProperty); }
            set { SetValue(IsPopUpProperty, value); }
        }

        /// <summary>
        /// The action buttons pass their action text; the listeners get it with the card's model.
        /// </summary>
        public ICommand ActionButtonCommand => new Command<string>(action =>
            ActionButton_Clicked?.Invoke(this, new TappedEventArgs(new JobMatchAction { Action = action, Model = JobCardModel })));

        static void OnJobModelCardChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var card = (JobMatchTileExpanded)bindable;
            card.ShowBody(card.IsPassReasonVisible);
        }

        static void OnIsPassReasonVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((JobMatchTileExpanded)bindable).ShowBody((bool)newValue);
        }

        /// <summary>
        /// One body shows at a time: the pass reasons or the job description.
        /// </summary>
        void ShowBody(bool passReasonVisible)
        {
            if (NormalBodyControl == null || PassReasonsBodyControl == null)
                return;
            NormalBodyControl.IsVisible = !passReasonVisible;
            PassReasonsBodyControl.IsVisible = passReasonVisible;
        }

        object LoadNormalBody()
        {
            return CreateJobDescriptionTemplate().CreateContent();
        }

        object LoadPassReasonsBody()
        {
            return CreatePassReasonTemplate().CreateContent();
        }

        void JobCardTapped(object sender, EventArgs e)
        {
            Clicked?.Invoke(sender, e);
        }

        void JobMatchesTileExpandedJobDescription_OnMapToggle(object sender, EventArgs e)
        {
            OnMapToggle?.Invoke(this, e);
        }

        void JobMatchesTilePassReason_PassEntryFocused(object sender, EventArgs e)
        {
            // The card keeps its layout while the reason is typed; nothing else listens.
        }

        void JobMatchesTilePassReason_PassEntryUnfocused(object sender, EventArgs e)
        {
        }
    }
}
