/*
 * Shows a section header whose two bindable strings are copied into the labels from its XAML.
 * Setting Header or Description, directly or through a one-way binding, runs that property's
 * change callback, which calls the matching update method to copy the value into SectionLabel or
 * SectionDescription. Text only reaches a label when the value changes.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class I9SectionHeaderControl : ContentView
    {
        public readonly static BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(String), typeof(I9SectionHeaderControl), propertyChanged: (bindable, oldValue, newValue) =>
            {
                // The change callback is static, so the bindable object is cast back to this
                // control to reach its labels.
                var control = (I9SectionHeaderControl)bindable;
                control.updateHeader();
            }, defaultBindingMode: BindingMode.OneWay);

        public readonly static BindableProperty DescriptionProperty =
            BindableProperty.Create(nameof(Description), typeof(String), typeof(I9SectionHeaderControl), propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = (I9SectionHeaderControl)bindable;
                control.updateDescription();
            }, defaultBindingMode: BindingMode.OneWay);

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public I9SectionHeaderControl()
        {
            // This creates SectionLabel and SectionDescription, which both update methods write
            // to.
            InitializeComponent();
        }

        void updateHeader()
        {
            // Reads the value back through the getter instead of taking it from the callback.
            SectionLabel.Text = Header;
        }

        void updateDescription()
        {
            SectionDescription.Text = Description;
        }
    }
}
