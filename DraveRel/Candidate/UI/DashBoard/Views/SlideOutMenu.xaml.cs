/*
 * Shows a slide-out menu bound to the view model returned by SlideOutMenuVM.Instance(), and passes
 * each item tapped through SelectedItemCommand on to OnMenuItemSelected subscribers.
 */
using System;
using System.Windows.Input;
using Core.Base;
using DraveRel.Candidate.UI.DashBoard.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.DashBoard.Views
{
    public partial class SlideOutMenu : BaseView
    {
        SlideOutMenuVM vm;
        public EventHandler<SlideOutTemplateItem> OnMenuItemSelected;

        public ICommand SelectedItemCommand { get; private set; }
        public SlideOutMenu()
        {
            IsToregisterForScreenshotEvent = false;
            InitializeComponent();
            // The view keeps the same view model instance in its field and in its binding context.
            BindingContext = vm = SlideOutMenuVM.Instance();
            SelectedItemCommand = new Command<SlideOutTemplateItem>(ItemTapped);
        }

        void ItemTapped(SlideOutTemplateItem selectedItem)
        {
            // With no subscriber the tap is dropped.
            OnMenuItemSelected?.Invoke(this, selectedItem);
        }
    }
}
