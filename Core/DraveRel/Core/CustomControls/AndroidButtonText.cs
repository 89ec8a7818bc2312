/*
 * Gives a Button a bindable disabled text color, defaulting to gray, and the same privilege gate
 * as AndroidButton. A privilege key assigned through IsUserPrivileged or
 * IsUserPrivilegedVisibility is looked up in ScreenLevelPrivilegeMgr and applied. Once a denial is
 * stored, further IsEnabled or IsVisible assignments through this type are ignored.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class AndroidButtonText : Button
    {
        public static readonly BindableProperty DisabledTextColorProperty = BindableProperty.Create(
            nameof(DisabledTextColor), typeof(Color),
            typeof(AndroidButtonText), Color.Gray, BindingMode.TwoWay);

        public Color DisabledTextColor
        {
            get => (Color)this.GetValue(DisabledTextColorProperty);
            set => this.SetValue(DisabledTextColorProperty, value);
        }

        /// <summary>
        /// Both flags start true, so nothing is blocked until a privilege key is set.
        /// </summary>
        private bool isPrivileged = true;
        private bool isPrivilegedVisibility = true;

        /// <summary>
        /// Reached only through an AndroidButtonText reference, because `new` hides rather than
        /// overrides the base member.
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
                // The result is applied before the flag changes, so a denial only blocks
                // assignments that come after this one.
                var hasPrivilege = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                this.IsEnabled = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                this.isPrivileged = hasPrivilege;
            }
        }

        public string IsUserPrivilegedVisibility
        {
            set
            {
                var hasPrivilege = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                this.IsVisible = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                this.isPrivilegedVisibility = hasPrivilege;
            }
        }
    }
}
