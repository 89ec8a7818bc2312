namespace DraveRel.Core.CustomControls
{
    #region Packages

    using System;
    using DraveRel.Utilities;
    using Xamarin.Forms;

    #endregion

    #region class

    /// <summary>
    /// Custom radio button object.
    /// </summary>
    public class CustomIssueRadioButton : View
    {
        #region Variables

        /// <summary>
        /// The Checked changed event
        /// </summary>
        public EventHandler<EventArgs<bool>> CheckedChanged;

        /// <summary>
        /// The checked property
        /// </summary>
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create<CustomIssueRadioButton, bool>(
            p => p.Checked,
            false,
            BindingMode.OneWay);

        /// <summary>
        /// The text property
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create<CustomIssueRadioButton, string>(
            p => p.Text,
            string.Empty,
            BindingMode.OneWay);

        /// <summary>
        /// The text color property.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create<CustomIssueRadioButton, Color>(
            p => p.TextColor,
            Colors.RedColor);

        /// <summary>
        /// The lbl allowed
        /// </summary>
        Label lblIssues = new Label();

        #endregion

        #region Properties

        /// <summary>
        /// Get/set return if radio button is selected or not.
        /// </summary>
        /// <value><c>true</c> if checked; otherwise, <c>false</c>.</value>
        public bool Checked
        {
            get
            {
                return (bool)GetValue(CheckedProperty);
            }

            // CheckedChanged is raised on every assignment through this setter, even when the
            // value is unchanged. Values set by a binding or by SetValue on CheckedProperty do not
            // raise it.
            set
            {
                // The value is stored before the handlers run, so a handler reading Checked sees
                // the new value.
                SetValue(CheckedProperty, value);
                // Copying to a local makes the null check and the call use the same delegate, even
                // if the field is reassigned in between.
                EventHandler<EventArgs<bool>> handler = this.CheckedChanged;
                if (handler != null)
                {
                    EventExtensions.Invoke(handler, this, value);
                }
                }
        }

        /// <summary>
        /// Get/set radio button text.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }

            set
            {
                SetValue(TextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the button identifier.
        /// </summary>
        /// <value>
        /// The button identifier.
        /// </value>
        public int ButtonId { get; set; }

        /// <summary>
        /// Gets or sets the color of the text.
        /// </summary>
        /// <value>The color of the text.</value>
        public Color TextColor
        {
            get
            {
                return this.GetValue<Color>(TextColorProperty);
            }

            set
            {
                SetValue(TextColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the issues label.
        /// </summary>
        /// <value>
        /// The issues label.
        /// </value>
        public Label IssuesLabel
        {
            get
            {
                return this.lblIssues;
            }

            // This replaces the label instance without any change notification, so anything
            // holding the previous label keeps that label.
            set
            {
                this.lblIssues = value;
            }
        }
        #endregion
    }

    #endregion
}
