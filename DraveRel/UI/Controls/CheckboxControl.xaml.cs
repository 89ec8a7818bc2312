/*
 * Mirrors an inner checkbox, ControlCheckbox, through a two-way bindable IsChecked, and a tap
 * handler toggles that checkbox. The inner checkbox's change handler writes its state back to
 * IsChecked and raises CheckChanged.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckboxControl : ContentView
    {
        /// <summary>
        /// The change callback copies each new IsChecked value into the inner checkbox.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create("IsChecked", typeof(bool), typeof(CheckboxControl), false, BindingMode.TwoWay, null,
                new BindableProperty.BindingPropertyChangedDelegate((bindable, oldValue, newValue) => ((CheckboxControl)bindable).updateIsChecked()));
        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public CheckboxControl()
        {
            InitializeComponent();
        }

        public event EventHandler<CheckedChangedEventArgs> CheckChanged;

        private void updateIsChecked()
        {
            ControlCheckbox.IsChecked = IsChecked;
        }

        private void onControlTapped(object sender, EventArgs e)
        {
            ControlCheckbox.IsChecked = !ControlCheckbox.IsChecked;
        }

        private void onCheckChanged(object sender, CheckedChangedEventArgs e)
        {
            // Setting an equal value does not re-raise the change callback, so the round trip
            // stops here.
            IsChecked = ControlCheckbox.IsChecked;

            // The sender passed on is the inner checkbox, not this control.
            CheckChanged?.Invoke(sender, e);
        }
    }
}
