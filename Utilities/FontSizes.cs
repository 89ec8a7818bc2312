using Xamarin.Forms;

namespace DraveRel.Utilities
{
    /// <summary>
    /// Contains various font sizes used in Unite
    /// </summary>
    public class FontSizes
    {
        /// <summary>
        /// Gets the main heading label fontsize.
        /// </summary>
        /// <value>The main heading label fontsize.</value>
        public static double MainHeadingLabelFontsize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
        /// <summary>
        /// Gets the sub heading label fontsize.
        /// </summary>
        /// <value>The sub heading label fontsize.</value>
        public static double SubHeadingLabelFontsize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

        /// <summary>
        /// Gets the main heading font size.
        /// </summary>
        /// <value>The main heading font size.</value>
        public static double MainHeadingFontsize = 18;

        /// <summary>
        /// Main Heading Font Size for Walkthroughs Page
        /// </summary>
        public static double VeryLargeHeadingFontSize = 24;
        /// <summary>
        /// Gets the sub heading fontsize.
        /// </summary>
        /// <value>The sub heading fontsize.</value>
        public static double SubHeadingFontsize = 15;

        /// <summary>
        /// Fixed sizes in device-independent units, the same number on every platform, unlike the
        /// GetNamedSize values which each platform chooses.
        /// </summary>
        public static double BottomButtonFontsize = 14;

        /// <summary>
        /// Same value as SubHeadingFontsize, and LabelMediumFontsize matches BottomButtonFontsize;
        /// each is a separate field.
        /// </summary>
        public static double LabelLargeFontsize = 15;

        public static double LabelMediumFontsize = 14;

        public static double LabelSmallFontsize = 10;

        public static double SplashScreenLabelFontsize = 25;

        public static double CmpnyProfilePolicyFontSize = 12;

        public static double LargeHeadingFontSize = 22;

        /// <summary>
        /// Gets the general label fontsize.
        /// </summary>
        /// <value>The label fontsize.</value>
        public static double LabelFontsize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
        /// <summary>
        /// Gets the label2 fontsize.
        /// </summary>
        /// <value>The label2 fontsize.</value>
        public static double Label2Fontsize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
        /// <summary>
        /// Gets the label3 fontsize.
        /// </summary>
        /// <value>The label3 fontsize.</value>
        public static double Label3Fontsize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
		/// <summary>
		/// Named sizes are read once, when the class is first used, so later changes in what the
		/// platform returns are not picked up.
		/// </summary>
		public static double Label4Fontsize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

        /// <summary>
        /// Standard font size of any text box
        /// </summary>
        public static double EntryFontsize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));
        /// <summary>
        /// Standard font size of any text box
        /// </summary>
        public static double EntryFontsizeMedium = Device.GetNamedSize(NamedSize.Medium, typeof(Entry));
        /// <summary>
		/// Gets the editor fontsize.
		/// </summary>
		/// <value>The editor fontsize.</value>
		public static double EditorFontsize = Device.GetNamedSize(NamedSize.Small, typeof(Editor));
        /// <summary>
        /// Form controls font size of any button
        /// </summary>
        public static double ButtonFontsize = Device.GetNamedSize(NamedSize.Small, typeof(Button));
		/// <summary>
		/// Unlike the other Entry sizes, this one uses Large; all are static fields that any code
		/// can reassign.
		/// </summary>
		public static double EntryFontsizeLARGE = Device.GetNamedSize(NamedSize.Large, typeof(Entry));

		/// <summary>
		/// Fixed sizes like those above, not taken from GetNamedSize.
		/// </summary>
		public static double RoleDetailsWageDescFontSize = 11;
		public static double RoleDetailsLanguageLabelFontSize = 13;
		public static double TopBarSideLabel = 16;
    }
}
