/*
 * Sets up a view for entering a phone number and a four-box code, binding its controls by property
 * name to whatever BindingContext is assigned, so typed text flows back two-way while countdown,
 * resend and loading state flow in one-way.
 */
using Core.Base;
using Core.Entities;
using Plugin.Share;
using Utilities;
using Utilities.Constants.Evvatra;
using Utilities.Constants.Mobile;
using Utilities.Constants.Translate;
using Utilities.Constants.UI;
using Utilities.Events;
using Utilities.HelperModels;
using UtilityServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelcomeScreen : BaseView
    {
        public WelcomeScreen()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the named controls are only created when
            // the XAML loads.
            SetBindings();
        }

        private void SetBindings()
        {
            // Paths are plain strings, so renaming a context property breaks the binding silently
            // rather than at compile time.
            Entry_MobileNumber.SetBinding(Entry.TextProperty, "PhoneText", BindingMode.TwoWay);
            codeBox1.SetBinding(Entry.TextProperty, "Otp1", BindingMode.TwoWay);
            codeBox2.SetBinding(Entry.TextProperty, "Otp2", BindingMode.TwoWay);
            codeBox3.SetBinding(Entry.TextProperty, "Otp3", BindingMode.TwoWay);
            codeBox4.SetBinding(Entry.TextProperty, "Otp4", BindingMode.TwoWay);
            can_otpscreen_countdown_Stack.SetBinding(VisualElement.IsVisibleProperty, "CountDownTimerVisible");
            cand_profile_otpscreen_resendCount.SetBinding(Label.TextProperty, "ResendText");
            cand_profile_otpscreen_resendBtn.SetBinding(VisualElement.IsVisibleProperty, "ResendVisible");
            // A single Loading flag drives both animation and visibility, so a stopped spinner
            // also disappears.
            otpscreenloading.SetBinding(ActivityIndicator.IsRunningProperty, "Loading");
            otpscreenloading.SetBinding(VisualElement.IsVisibleProperty, "Loading");
        }
    }
}
