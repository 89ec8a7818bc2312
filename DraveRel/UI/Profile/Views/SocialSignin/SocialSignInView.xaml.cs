/*
 * A reusable Xamarin.Forms panel for signing in that exposes three title strings and an
 * email-button flag as bindable properties the host can set or bind. It forwards a close click to
 * subscribers of OnClose.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.SocialSignin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialSignInView : ContentView
    {
        /// <summary>
        /// The string titles default to null, and one-way mode carries values only from a binding
        /// source into this view.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(SocialSignInView), null, BindingMode.OneWay);
        public static readonly BindableProperty EmailTitleProperty = BindableProperty.Create(nameof(EmailTitle), typeof(string), typeof(SocialSignInView), null, BindingMode.OneWay);
        public static readonly BindableProperty SocialTitleProperty = BindableProperty.Create(nameof(SocialTitle), typeof(string), typeof(SocialSignInView), null, BindingMode.OneWay);
        /// <summary>
        /// Defaults to true, so the email button stays enabled unless the host sets false.
        /// </summary>
        public static readonly BindableProperty EmailButtonEnabledProperty = BindableProperty.Create(nameof(EmailButtonEnabled), typeof(bool), typeof(SocialSignInView), true, BindingMode.OneWay);

        /// <summary>
        /// The wrappers store values through GetValue/SetValue, so bindings and direct assignment
        /// share one value.
        /// </summary>
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string EmailTitle { get => (string)GetValue(EmailTitleProperty); set => SetValue(EmailTitleProperty, value); }
        public string SocialTitle { get => (string)GetValue(SocialTitleProperty); set => SetValue(SocialTitleProperty, value); }
        public bool EmailButtonEnabled { get => (bool)GetValue(EmailButtonEnabledProperty); set => SetValue(EmailButtonEnabledProperty, value); }


        /// <summary>Raised when the user closes the panel; the host page goes back.</summary>
        public event System.EventHandler OnClose;

        public SocialSignInView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The null-conditional call makes a click with no subscribers do nothing, and the sender
        /// passed on is this view, not the clicked control.
        /// </summary>
        private void Close_Clicked(object sender, System.EventArgs e) => OnClose?.Invoke(this, e);
    }
}
