/*
 * Combines a country phone-code picker with a number editor into one bindable phone number, kept
 * as the view model's phone code followed by the typed digits. Each text change rebuilds
 * PhoneNumber, shows or hides the clear button and recolours the frame border: zircon when empty,
 * primary green while focused or typing, and a second green after leaving the editor with a number
 * in it. AllowInternationalPrefixes shows or hides the dropdown arrow and decides whether tapping
 * the code label opens the picker or focuses the editor.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraveRel.Core.CustomControls;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using DraveRel.Candidate.ServiceModels;

namespace DraveRel.Core.CustomControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MobileNumberEntry : ContentView
    {
        #region Properties

        private readonly MobileNumberEntryVM ViewModel;

        public static BindableProperty PhoneNumberProperty =
            BindableProperty.Create("PhoneNumber", typeof(string), typeof(MobileNumberEntry), string.Empty, BindingMode.TwoWay);
        public string PhoneNumber
        {
            get => (string)GetValue(PhoneNumberProperty);
            set 
            {
                // Two-way mode lets the host page read the combined number, including its code
                // prefix.
                SetValue(PhoneNumberProperty, value);

                OnPropertyChanged(nameof(PhoneNumber));
            }
        }

        /// <summary>
        /// The callback runs only when the value changes, so the default of true never triggers it.
        /// </summary>
        public static readonly BindableProperty AllowInternationalPrefixesProperty =
            BindableProperty.Create(nameof(AllowInternationalPrefixes), typeof(bool), typeof(MobileNumberEntry), true, BindingMode.TwoWay, propertyChanged: (bindable, _, __) =>
            {
                ((MobileNumberEntry)bindable).UpdateAllowInternationalPrefixes();
            });

        public bool AllowInternationalPrefixes
        {
            get => (bool)GetValue(AllowInternationalPrefixesProperty);
            set => SetValue(AllowInternationalPrefixesProperty, value);
        }

        public CountryMaster SelectedContry { get => ViewModel.SelectedCountry; }
        #endregion

        #region Constructors

        public MobileNumberEntry()
        {
            // The view model becomes the binding context before the XAML loads, so its bindings
            // resolve against the view model.
            BindingContext = ViewModel = new MobileNumberEntryVM();
            InitializeComponent();
        }
        #endregion

        #region Event Handlers

        private void PhoneCodeLabelTapped(object sender, EventArgs e)
        {
            if (AllowInternationalPrefixes)
                cand_profile_createprofile_codePicker.Focus();
            else
                PhoneNumberEditor.Focus();
        }

        void MobilePhoneTextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty text clears PhoneNumber outright rather than leaving only the phone code.
            if (string.IsNullOrEmpty(e?.NewTextValue))
            {
                PhoneNumber = string.Empty;
                Frm_MobilePhoneContainer.BorderColor = ResourceManager.Instance.GetColor("zircon");
                ClearButton.IsVisible = false;
            }
            else
            {
                if (Frm_MobilePhoneContainer.BorderColor != Colors.PrimaryGreen)
                    Frm_MobilePhoneContainer.BorderColor = Colors.PrimaryGreen;

                if (!ClearButton.IsVisible)
                    ClearButton.IsVisible = true;

                // With phone code "+44" and text "7700", PhoneNumber becomes "+447700"; it is
                // rebuilt only when the text changes.
                PhoneNumber = ViewModel.PhoneCode + PhoneNumberEditor.Text;
            }
        }

        private void ClearLabelTapped(object sender, EventArgs e)
        {
            // Clearing non-empty editor text also raises MobilePhoneTextChanged, which resets the
            // border and hides the clear button.
            PhoneNumber = PhoneNumberEditor.Text = string.Empty;
            
            PhoneNumberEditor.Focus();
        }

        private void PhoneNumberEditor_UnFocused(object sender, FocusEventArgs e)
        {
            // PhoneNumber is empty only when the editor text is empty, since any typed text gets
            // the code prefix.
            if (string.IsNullOrEmpty(PhoneNumber))
                Frm_MobilePhoneContainer.BorderColor = ResourceManager.Instance.GetColor("zircon");
            else
                Frm_MobilePhoneContainer.BorderColor = Colors.MobilePhoneBorderGreen;
        }

        private void PhoneNumberEditor_Focused(object sender, FocusEventArgs e)
        {
            Frm_MobilePhoneContainer.BorderColor = Colors.PrimaryGreen;
        }
        #endregion

        #region Private Methods
        private void UpdateAllowInternationalPrefixes()
        {
            DropDownArrow.IsVisible = AllowInternationalPrefixes;
        }
        #endregion
    }
}
