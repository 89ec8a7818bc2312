namespace DraveRel.Core.CustomControls
{
    #region Packages

    using Xamarin.Forms;

    #endregion

    #region class


    /// <summary>
    /// Custom privileged label.
    /// </summary>
    public class CustomLabel : Label
    {
        #region Variables

        /// <summary>
        /// The IsUnderlined Property
        /// </summary>
        public static readonly BindableProperty IsUnderlinedProperty =
            BindableProperty.Create(nameof(IsUnderlined), typeof(bool), typeof(CustomLabel), false, BindingMode.OneWay);

        /// <summary>
        /// The font light property
        /// </summary>
        public static readonly BindableProperty FontLightProperty =
            BindableProperty.Create(nameof(FontBold), typeof(bool), typeof(CustomLabel), false, BindingMode.OneWay);

        /// <summary>
        /// The font bold property, under the field name that XAML bindings and styles look up
        /// </summary>
        public static readonly BindableProperty FontBoldProperty = FontLightProperty;

        /// <summary>
        /// The IsJustified Property
        /// </summary>
        public static BindableProperty IsJustifiedProperty =
            BindableProperty.Create(nameof(IsJustified), typeof(bool), typeof(CustomLabel), false, BindingMode.OneWay);

        /// <summary>
        /// The IsItalic Property
        /// </summary>
        public static BindableProperty IsItalicProperty =
            BindableProperty.Create(nameof(IsItalic), typeof(bool), typeof(CustomLabel), false, BindingMode.OneWay);

        /// <summary>
        /// The is automatic size property.
        /// </summary>
        public static readonly BindableProperty IsAutoSizeProperty =
            BindableProperty.Create(nameof(IsAutoSize), typeof(bool), typeof(CustomLabel), false, BindingMode.OneWay);

        /// <summary>
        /// The is device independent pixel property
        /// </summary>
        public static readonly BindableProperty IsDeviceIndependentPixelProperty =
            BindableProperty.Create(nameof(IsDeviceIndependentPixel), typeof(bool), typeof(CustomLabel), false, BindingMode.OneWay);

        /// <summary>
        /// The is privileged.
        /// </summary>
        private bool isPrivileged = true;

        /// <summary>
        /// The is privileged visibility.
        /// </summary>
        private bool isPrivilegedVisibility = true;

        #endregion


        #region Constructor



        /// <summary>
        /// Initializes a new instance of the <see cref="CustomLabel" /> class.
        /// </summary>
        public CustomLabel()
        {
            // This is set as a local value, so a FontFamily given in XAML or code after
            // construction replaces it.
            this.FontFamily = "Avenir Next";
        }
        #endregion



        #region Property

        /// <summary>
        /// Gets or sets whether the text is IsJustified.
        /// </summary>
        public bool IsJustified
        {
            // IsJustified, IsUnderlined, IsItalic, IsAutoSize and IsDeviceIndependentPixel all
            // default to false and are only stored here; nothing in this class acts on them.
            get
            {
                return (bool)GetValue(IsJustifiedProperty);
            }

            set
            {
                SetValue(IsJustifiedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the text is underlined.
        /// </summary>
        public bool IsUnderlined
        {
            get
            {
                return (bool)GetValue(IsUnderlinedProperty);
            }

            set
            {
                SetValue(IsUnderlinedProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        public new bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            // Once a privilege check has failed, every later IsEnabled assignment through this
            // type is ignored until IsUserPrivileged is set with a granted key. Assignments
            // through a base-type reference or IsEnabledProperty bypass this guard.
            set
            {
                if (!this.isPrivileged)
                {
                    return;
                }

                base.IsEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        public new bool IsVisible
        {
            get
            {
                return base.IsVisible;
            }

            // Once a visibility check has failed, IsVisible assignments through this type are
            // ignored until IsUserPrivilegedVisibility is set with a granted key.
            // IsVisibleProperty and base-type references bypass this guard.
            set
            {
                if (!this.isPrivilegedVisibility)
                {
                    return;
                }

                base.IsVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is user privileged.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is user privileged; otherwise, <c>false</c>.
        /// </value>
        public string IsUserPrivileged
        {
            // This property is write-only. The key is passed to the privilege manager, and the
            // answer drives both IsEnabled and the guard flag.
            set
            {
                var isPrivileged = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                // This is assigned before the flag is updated, so the previous flag decides
                // whether it takes effect. After a denied key, a later granted key leaves the
                // label disabled until IsEnabled is set again.
                this.IsEnabled = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                this.isPrivileged = isPrivileged;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is user privileged visibility.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is user privileged visibility; otherwise, <c>false</c>.
        /// </value>
        public string IsUserPrivilegedVisibility
        {
            set
            {
                var isPrivileged = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                // This uses the same ordering as IsUserPrivileged: after a denied key, a later
                // granted key leaves the label hidden until IsVisible is assigned again.
                this.IsVisible = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                this.isPrivilegedVisibility = isPrivileged;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [font bold].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [font bold]; otherwise, <c>false</c>.
        /// </value>
        public bool FontBold
        {
            get
            {
                return (bool)GetValue(FontLightProperty);
            }

            set
            {
                SetValue(FontLightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is italic.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is italic; otherwise, <c>false</c>.
        /// </value>
        public bool IsItalic
        {
            get
            {
                return (bool)GetValue(IsItalicProperty);
            }

            set
            {
                SetValue(IsItalicProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is automatic size.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is automatic size; otherwise, <c>false</c>.
        /// </value>
        public bool IsAutoSize
        {
            get
            {
                return (bool)GetValue(IsAutoSizeProperty);
            }

            set
            {
                SetValue(IsAutoSizeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is device independent pixel.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is device independent pixel; otherwise, <c>false</c>.
        /// </value>
        public bool IsDeviceIndependentPixel
        {
            get
            {
                return (bool)GetValue(IsDeviceIndependentPixelProperty);
            }

            set
            {
                SetValue(IsDeviceIndependentPixelProperty, value);
            }
        }
        #endregion
    }

    #endregion
}
