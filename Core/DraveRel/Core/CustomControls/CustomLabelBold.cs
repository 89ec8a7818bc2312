namespace DraveRel.Core.CustomControls
{
    #region Packages

    using DraveRel.Utilities;
    using Xamarin.Forms;

    #endregion

    #region Class

    /// <summary>
    /// Customized bold label class.
    /// </summary>
    public class CustomLabelBold : Label
    {
        #region Variables

        /// <summary>
        /// The is automatic size property.
        /// </summary>
        public static readonly BindableProperty IsAutoSizeProperty =
            BindableProperty.Create(nameof(IsAutoSize), typeof(bool), typeof(CustomLabelBold), false, BindingMode.OneWay);

        /// <summary>
        /// The font style property
        /// </summary>
        public static BindableProperty FontStyleProperty = BindableProperty.Create(nameof(LabelFontStyle), typeof(FontStyle), typeof(CustomLabelBold), FontStyle.Regular, BindingMode.OneWay, null, null, null, null);
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomLabelBold"/> class.
        /// </summary>
        public CustomLabelBold()
        {
            // This is set as a local value, so a FontFamily given in XAML or code after
            // construction replaces it.
            this.FontFamily = "Avenir Next";
        }

        #endregion

        #region Property

        /// <summary>
        /// Gets or sets a value indicating whether this instance is automatic size.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is automatic size; otherwise, <c>false</c>.
        /// </value>
        public bool IsAutoSize
        {
            // IsAutoSize defaults to false and is only stored; nothing in this class acts on it.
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
        /// Gets or sets a value for label font style.
        /// </summary>
        public FontStyle LabelFontStyle
        {
            // This returns FontStyle.Regular until a value is set.
            get
            {
                return (FontStyle)this.GetValue(FontStyleProperty);
            }

            set
            {
                this.SetValue(FontStyleProperty, value);
            }
        }

        #endregion
    }

    #endregion
}
