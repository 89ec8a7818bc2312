/*
 * Wires a chat entry control to its own view model. The control creates that view model as its
 * binding context and takes its enabled state from the view model's IsParentEnabled. Whatever
 * command is assigned to SendMessageCommand is pushed into the view model.
 */
using DraveRel.Utilities;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Core.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatMessageEntry : ContentView
    {
        public static BindableProperty SendMessageCommandProperty = BindableProperty.Create("SendMessageCommand", typeof(ICommand), typeof(ChatMessageEntry), null, BindingMode.TwoWay);

        private ChatMessageEntryVM ViewModel;

        public ChatMessageEntry()
        {
            InitializeComponent();

            // Bindings set after this line resolve their paths against the view model rather than
            // against any inherited context.
            BindingContext = ViewModel = new ChatMessageEntryVM();

            // OneWay, so the view model decides enablement.
            SetBinding(IsEnabledProperty, new Binding("IsParentEnabled", BindingMode.OneWay));

            // Explicit OneWayToSource overrides the property's TwoWay default, so values flow only to
            // the view model.
            SetBinding(SendMessageCommandProperty, new Binding("SendMessageCommand", BindingMode.OneWayToSource));
            
        }

        public ICommand SendMessageCommand
        {
            // Reads through the bindable property, so values set by bindings are returned too.
            get { return (ICommand)GetValue(SendMessageCommandProperty); }
            set { SetValue(SendMessageCommandProperty, value); }
        }

        private void Editor_Completed(object sender, EventArgs e)
        {
        }
    }
}
