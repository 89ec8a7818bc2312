namespace DraveRel.Core.CustomControls
{
    #region Packages

    using System;
    using System.Linq.Expressions;
    using Xamarin.Forms;

    #endregion

    #region class

    /// <summary>
    /// To show signature.
    /// </summary>
    public class CustomSignaturePadView : View
    {
        #region Variables

        /// <summary>
        /// Get bitmap param.
        /// </summary>
        public static readonly BindableProperty GetImageProperty = BindableProperty.Create<CustomSignaturePadView, byte[]>(
            p => p.GetImage,
            null,
            BindingMode.OneWay);

        /// <summary>
        /// This is registered under IsBlankSignature and defaults to false until a value is
        /// assigned.
        /// </summary>
        public static readonly BindableProperty IsBlankProperty = BindableProperty.Create<CustomSignaturePadView, bool>(
            p => p.IsBlankSignature,
            false,
            BindingMode.OneWay);
        #endregion


        #region Events and Handlers

        /// <summary>
        /// Draw signature event.
        /// </summary>
        public event EventHandler DrawRequested;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Image Property.
        /// </summary>
        /// <value>The get image.</value>
        public byte[] GetImage
        {
            get
            {
                return (byte[])this.GetValue(GetImageProperty);
            }

            // DrawRequested fires after the bytes are stored, so handlers read the new image
            // through GetImage. It fires on every assignment through this setter, including null,
            // but not when GetImageProperty is set directly or by a binding.
            set
            {
                this.SetValue(GetImageProperty, value);
                if (this.DrawRequested != null)
                {
                    this.DrawRequested(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the is blank signature.
        /// </summary>
        /// <value>
        /// The is blank signature.
        /// </value>
        public bool IsBlankSignature
        {
            get
            {
                return (bool)GetValue(IsBlankProperty);
            }

            set
            {
                SetValue(IsBlankProperty, value);
            }
        }


        #endregion

    }

    #endregion
}
