namespace DraveRel.Core.CustomControls
{
    #region Packages

    using Xamarin.Forms;

    #endregion

    #region class

    /// <summary>
    /// Custom image.
    /// </summary>
    public class CustomImage : Image
    {
        #region Variables   

        /// <summary>
        /// The is privileged visibility.
        /// </summary>
        private bool isPrivilegedVisibility = true;

        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomImage" /> class.
        /// </summary>
        public CustomImage()
        {
        }

        #endregion

        #region Property

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        public new bool IsVisible
        {
            // Only assignments made through a CustomImage reference pass this guard; setting
            // IsVisibleProperty or going through a base-type reference does not.
            get
            {
                return base.IsVisible;
            }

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
                // This runs while the previous flag still applies, so the previous flag decides
                // whether it takes effect. After a denied key, a later granted key leaves the
                // image hidden until IsVisible is assigned again.
                this.IsVisible = global::Core.ScreenLevelPrivilegeMgr.Instance().GetIfUserHasPrivilege(value);
                this.isPrivilegedVisibility = isPrivileged;
            }
        }
        #endregion
    }

    #endregion
}
