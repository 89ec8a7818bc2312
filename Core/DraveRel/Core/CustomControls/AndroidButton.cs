/*
 * Extends the forms Button with a fixed font, extra bindable properties and a privilege gate on
 * enabling and showing. Setting IsUserPrivileged or IsUserPrivilegedVisibility asks
 * ScreenLevelPrivilegeMgr whether the user holds the given privilege, applies that answer, then
 * stores it in a flag. While a flag is false, the hidden IsEnabled or IsVisible setter drops every
 * later assignment.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Core.CustomControls
{
    public class AndroidButton : Button
    {
        /// <summary>
        /// Plain backing field for ButtonId, with no bindable property behind it, so changes raise
        /// no notification.
        /// </summary>
        private int buttonId;
        /// <summary>
        /// Both flags start true, so the button behaves normally until a privilege key is assigned.
        /// </summary>
        private bool isPrivileged = true;
        private bool isPrivilegedVisibility = true;

        public AndroidButton()
        {
            this.FontFamily = "Avenir Next";
        }

        public static readonly BindableProperty AlignProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(CustomIssueRadioButton),
            string.Empty,
            BindingMode.TwoWay);

        public bool Border
        {
            get => (bool)GetValue(BorderProperty);
            set => SetValue(BorderProperty, value);
        }

        public static readonly BindableProperty FontLightProperty =
            BindableProperty.Create(
                "Checked",
                typeof(bool),
                typeof(CustomIssueRadioButton),
                false,
                BindingMode.TwoWay);

        public bool FontLight
        {
            get => (bool)GetValue(FontLightProperty);
            set => SetValue(FontLightProperty, value);
        }

        public static BindableProperty BorderProperty = BindableProperty.Create("BorderProperty", typeof(bool), typeof(AndroidButton), false, BindingMode.TwoWay, null);

        public string Align
        {
            get => (string)GetValue(AlignProperty);
            set => SetValue(AlignProperty, value);
        }

        public int ButtonId
        {
            get => this.buttonId;
            set => this.buttonId = value;
        }

        /// <summary>
        /// This hides rather than overrides the base property, so the guard applies only to
        /// assignments made through an AndroidButton reference; code holding a plain Button
        /// reference sets the base value directly.
        /// </summary>
        public new bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                if (!this.isPrivileged)
                {
                    return;
                }

                base.IsEnabled = value;
            }
        }

        public new bool IsVisible
        {
            get => base.IsVisible;
            set
            {
                if (!this.isPrivilegedVisibility)
                {
                    return;
                }

                base.IsVisible = value;
            }
        }

        public string IsUserPrivileged
        {
            set
            {
                // The enable assignment runs before the flag is updated, so the previous flag
                // decides whether it takes effect. On the first assignment the flag is still true,
                // so a false lookup disables the button and then locks it against later enabling.
                var hasPrivilege = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                this.IsEnabled = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                this.isPrivileged = hasPrivilege;
            }
        }

        public string IsUserPrivilegedVisibility
        {
            set
            {
                // Same order as above: the lookup result is applied to visibility while the old
                // flag still allows it, and only then stored as the new gate.
                var hasPrivilege = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                this.IsVisible = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                this.isPrivilegedVisibility = hasPrivilege;
            }
        }
    }
}
