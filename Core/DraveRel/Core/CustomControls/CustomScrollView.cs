namespace DraveRel.Core.CustomControls
{   
    #region Packages
    using Xamarin.Forms;
    #endregion
    
    #region Class
    
    /// <summary>
    /// Custom Implementation for scrollview
    /// </summary>
    public class CustomScrollView : ScrollView
    {   
        #region Variables

        /// <summary>
        /// The is bounce
        /// </summary>
        public static readonly BindableProperty IsBounce =
            BindableProperty.Create(nameof(Bounce), typeof(bool), typeof(CustomScrollView), true, BindingMode.OneWay);

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Gets or sets a value indicating whether it is bounce.
        /// </summary>
        /// <value>
        /// <c>true</c> if bounce; otherwise, <c>false</c>.
        /// </value>
        public bool Bounce
        {
            // This reads IsBounce, which is registered under the name Bounce and defaults to true,
            // so bouncing stays on unless it is set to false.
            get
            {
                return (bool)GetValue(IsBounce);
            }

            set
            {
                SetValue(IsBounce, value);
            }
        } 

        #endregion
    }

    #endregion
}
