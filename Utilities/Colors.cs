using Xamarin.Forms;

namespace DraveRel.Utilities
{
    /// <summary>
    /// Contains all colors used in Unite
    /// </summary>
    public class Colors
    {
        /// <summary>
        /// Gets the red color.
        /// </summary>
        /// <value>The red color.</value>
        public static Color RedColor = Color.Red;
        /// <summary>
        /// Gets the UI theme color.
        /// </summary>
        /// <value>The UI theme color.</value>
        public static Color UIThemeColor = Color.Green;
        /// <summary>
        /// Gets the white color.
        /// </summary>
        /// <value>The white color.</value>
        public static Color WhiteColor = Color.White;
        /// <summary>
        /// Gets the black color.
        /// </summary>
        /// <value>The black color.</value>
        public static Color BlackColor = Color.Black;
        public static Color MaroonColor = Color.FromHex("#800000");
        /// <summary>
        /// Gets the color of the heading text.
        /// </summary>
        /// <value>The color of the heading text.</value>
        public static Color HeadingText = Color.White;
        /// <summary>
        /// Gets the sub head background.
        /// </summary>
        /// <value>The sub head background.</value>
        public static Color SubHeadingBackground = Color.White;
        /// <summary>
        /// Gets the next button text.
        /// </summary>
        /// <value>The next button text.</value>
        public static Color NextButtonText = Color.Black;
        /// <summary>
        /// Gets the next button background.
        /// </summary>
        /// <value>The next button background.</value>
        public static Color NextButtonBackground = Color.White;
        /// <summary>
        /// Gets the log in background.
        /// </summary>
        /// <value>The log in background.</value>
        public static Color LogInButtonBackground = Color.FromHex("#54D356");
        /// <summary>
        /// Gets the color of the gray.
        /// </summary>
        /// <value>The color of the gray.</value>
        public static Color GrayColor = Color.Gray;
        /// <summary>
        /// Gets the gray of the brand's banners.
        /// </summary>
        public static Color EvvatraGray = Color.FromHex("#4a4a4a");
        /// <summary>
        /// Gets the color of the menu gray.
        /// </summary>
        /// <value>The color of the menu gray.</value>
        public static Color MenuGrayColor = Color.FromHex("#94949c");
        /// <summary>
        /// Gets the color of the calander gray.
        /// </summary>
        /// <value>The color of the calander gray.</value>
        public static Color CalanderGrayColor = Color.FromHex("E4E8E4");
        /// <summary>
        /// Gets the color of the aqua.
        /// </summary>
        /// <value>The color of the aqua.</value>
        public static Color AquaColor = Color.Aqua;
        /// <summary>
        /// Gets the disabled text color.
        /// </summary>
        /// <value>The disabled text color.</value>
        public static Color DisabledTextColor = Color.FromHex("#748189");
        /// <summary>
        /// Gets the color of the border gray.
        /// </summary>
        /// <value>The color of the border gray.</value>
        public static Color BorderGrayColor = Color.FromHex("#C4C7C9");
        /// <summary>
        /// Gets the color of the background grey.
        /// </summary>
        /// <value>The color of the background grey.</value>
        public static Color BackgroundGrey = Color.FromHex("#f5f9fc");
        /// <summary>
        /// Gets the color of the adia gray.
        /// </summary>
        /// <value>The color of the adia gray.</value>
        public static Color AdiaGray = Color.FromHex("#3f494d");
        /// <summary>
        /// Gets the label error message.
        /// </summary>
        /// <value>The label error message.</value>
        public static Color LabelColorErrorMessage = Color.FromHex("#ff6e6e");
        /// <summary>
        /// Gets the color of the left nav separator.
        /// </summary>
        /// <value>The color of the left nav separator.</value>
        public static Color SeperatorGreenColor = Color.FromHex("#19caa7");
        /// <summary>
        /// Gets the color of the sign up options bottom label.
        /// </summary>
        /// <value>The color of the sign up options bottom label.</value>
        public static Color SignUpOptionsBottomLabelColor = Color.FromHex("#4a4a4a");
        /// <summary>
        /// Gets the color of the sign up options bottom label high light.
        /// </summary>
        /// <value>The color of the sign up options bottom label high light.</value>
        public static Color SignUpOptionsBottomLabelHighLightColor = Color.FromHex("#35d486");
        /// <summary>
        /// Gets the color for text.
        /// </summary>
        /// <value>The color for text.</value>
        public static Color ColorForText = Color.FromHex("#3f494e");
        /// <summary>
        /// Gets the separator in success login.
        /// </summary>
        /// <value>The separator in success login.</value>
        public static Color SeparatorInSuccessLogin = Color.FromHex("#00C36A");
        /// <summary>
        /// Gets the transparent.
        /// </summary>
        /// <value>The transparent.</value>
        public static Color Transparent = Color.Transparent;
        /// <summary>
        /// Gets the error label color.
        /// </summary>
        /// <value>The error label color.</value>
        public static Color ErrorLabelColor = Color.Red;
        /// <summary>
        /// Gets the color of the radial progress.
        /// </summary>
        /// <value>The color of the radial progress.</value>
        public static Color RadialProgressColor = Color.FromHex("#ffd0f5");
        /// <summary>
        /// Gets the color of the radial.
        /// </summary>
        /// <value>The color of the radial.</value>
        public static Color RadialColor = Color.FromHex("#e0dfe0");
        /// <summary>
        /// Gets the signup options button color.
        /// </summary>
        /// <value>The signup options button color.</value>
        public static Color SignUpOptionsButtonColor = Color.FromHex("#0b8bae");
        /// <summary>
        /// Gets the color of the dark gray.
        /// </summary>
        /// <value>The color of the dark gray.</value>
        public static Color DarkGrayColor = Color.FromHex("#696969");
        /// <summary>
        /// Gets the color of the slide out bg.
        /// </summary>
        /// <value>The color of the slide out bg.</value>
        public static Color SlideOutBackground = Color.FromHex("#2A2D33");
        /// <summary>
        /// Gets the color of the orange background.
        /// </summary>
        /// <value>The color of the orange background.</value>
        public static Color OrangeBackground = Color.FromHex("#ffd05f");
        /// <summary>
        /// Gets the color of the tabs bottom.
        /// </summary>
        /// <value>The color of the tabs bottom.</value>
        public static Color TabsBottomColor = Color.FromHex("#FFCF60");
        /// <summary>
        /// Gets the color of the gray greenish text.
        /// </summary>
        /// <value>The color of the gray greenish text.</value>
        public static Color GrayGreenishTextColor = Color.FromHex("#71818A");
        /// <summary>
        /// Gets the color of the band.
        /// </summary>
        /// <value>The color of the band.</value>
        public static Color GrayBandColor = Color.FromHex("#526D7B");
        /// <summary>
        /// Gets the color of the tab selected.
        /// </summary>
        /// <value>The color of the tab selected.</value>
        public static Color TabSelected = Color.FromHex("#526D7B");
        /// <summary>
        /// Gets the color of the tab un selected.
        /// </summary>
        /// <value>The color of the tab un selected.</value>
        public static Color TabUnSelected = Color.FromHex("#7F949F");
        /// <summary>
        /// Gets the color of the progress bar red.
        /// </summary>
        /// <value>The color of the progress bar red.</value>
        public static Color ProgressBarRed = Color.FromHex("#ee4f50");
        /// <summary>
        /// Gets the color of the cost bar gray.
        /// </summary>
        /// <value>The color of the cost bar gray.</value>
        public static Color CostBarGray = Color.FromHex("#576C79");
        /// <summary>
        /// Gets the color of the progress bar yellow.
        /// </summary>
        /// <value>The color of the progress bar yellow.</value>
        public static Color ProgressBarYellow = Color.FromHex("#F2DF11");
        /// <summary>
        /// Gets the color of the my jobs template background pale yellow.
        /// </summary>
        /// <value>The color of the my jobs template background pale yellow.</value>
        public static Color MyJobsTemplateBackgroundPaleYellow = Color.FromHex("#FEFAF0");
        /// <summary>
        /// Gets the color of the facebook blue.
        /// </summary>
        /// <value>The color of the facebook blue.</value>
        public static Color FacebookBlue = Color.FromHex("#4967A8");
        /// <summary>
        /// Gets the color of the linked in blue.
        /// </summary>
        /// <value>The color of the linked in blue.</value>
        public static Color LinkedInBlue = Color.FromHex("#2186BC");
        /// <summary>
        /// Gets the color of the google blue.
        /// </summary>
        /// <value>The color of the google blue.</value>
        public static Color GoogleBlue = Color.FromHex("#4885ed");
        /// <summary>
        /// Gets the color of the log in green.
        /// </summary>
        /// <value>The color of the log in green.</value>
        public static Color LoginGreen = Color.FromHex("#68ce89");
        /// <summary>
        /// Gets the color of the loading background.
        /// </summary>
        /// <value>The color of the loading background.</value>
        public static Color LoadingBackground = Color.FromHex("#D3D3D3");
        /// <summary>
        /// Gets the color of the languages black.
        /// </summary>
        /// <value>The color of the languages black.</value>
        public static Color LanguagesBlackColor = Color.FromHex("#141a1d");
        /// <summary>
        /// These are static fields, not readonly, so any code can reassign them; FromHex runs once,
        /// when the class is first used.
        /// </summary>
        public static Color ShiftMonitorApprovedBackgroundGreen = Color.FromHex("#f4fdf9");
        public static Color ShiftMonitorWarningBackgroundRed = Color.FromHex("#fcf4f4");
        public static Color ShiftMonitorCalenderSelectedColor = Color.FromHex("#02C46D");
        public static Color ShiftMonitorCalenderDaySelectedTextColor = Color.FromHex("#DFDCDB");
        public static Color PlaceholderTextColor = Color.FromHex("#a9a9a9");
        public static Color EmptyMessage = Color.FromHex("#7e8c95");
        public static Color WalkthroughPageMainHeadingColor = Color.FromHex("#666666");
        public static Color WalkthroughPageSubHeadingColor = Color.FromHex("#080808");
        public static Color LightGreenColor = Color.FromHex("#ceecca");
        public static Color VeryLightGrayColor = Color.FromHex("#ececec");
        /// <summary>
        /// A property with a body, not a field: it builds a new Color on each read and cannot be
        /// reassigned.
        /// </summary>
        public static Color RewardsListAlternateBackgroundColor => Color.FromHex("#f9f9f9");

        public static Color MyShiftCalenderDaySelectedTextBavkgroundColor = Color.FromHex("#60C5B3");

        public static Color I9PageStatusBackgroundColor = Color.FromHex("#41494D");
        public static Color ConsentFormGray = Color.FromHex("#D7DBDF");

        /// <summary>
        /// Like the rewards colour above, these two are rebuilt on every read and cannot be
        /// reassigned.
        /// </summary>
        public static Color SupportPageSubHeading => Color.FromHex("#191D1F");
        public static Color SupportChildContentColor => Color.FromHex("#0A0D0F");
        public static Color PrimaryGreen = Color.FromHex("#01A893");
		public static Color PrimaryGreenLight = Color.FromHex("#DFF2EE");
		public static Color DisabledBackgroundGray = Color.FromHex("#D8D8D8");
		public static Color StatusButtonColor = Color.FromHex("#00D63E"); // just a reference
        public static Color GreenSliderTrack = Color.FromHex("#43C845");
		public static Color LightBlueColor = Color.FromHex("#769AFF");
		public static Color LighterBlueColor = Color.FromHex("#7E9FFE");
		public static Color PrimaryDarkGreen = Color.FromHex("#003C3A");
		public static Color ButtomGradientBottonGreen = Color.FromHex("#1EAD9B");
		public static Color ButtomGradientBottonLightBlue = Color.FromHex("#83A4FF");
		/// <summary>
		/// Same hex as WarningRed and LabelColorErrorMessage, but each is its own field, so
		/// reassigning one leaves the others unchanged.
		/// </summary>
		public static Color TopGradientButtonRose = Color.FromHex("#FF6E6E");
		public static Color BottomGradientButtonRose = Color.FromHex("#FF7675");
		public static Color ShadowGrey = Color.FromHex("#b3b3b3");
		public static Color WarningRed = Color.FromHex("#FF6E6E");
		/// <summary>
		/// Close to but not the same as JobCardShiftsBackground (#DDF2F0) and ChatMessageCyan
		/// (#DFF2F0).
		/// </summary>
		public static Color JobCardShiftsLightGreen = Color.FromHex("#E1F2F0");
		public static Color RatingLabelGreenColor = Color.FromHex("#26A58D");

		public static Color ShadowColor = Color.FromRgba(179 / 255.0, 179 / 255.0, 179 / 255.0, 0.7);

        /// <summary>
        /// Doubles from 0 to 1 giving PrimaryGreen at quarter opacity: 0x01, 0xA8 and 0x93 over 255
        /// are about 0.004, 0.66 and 0.58.
        /// </summary>
        public static Color PrimaryGreenTransparent = Color.FromRgba(0.004, 0.66, 0.58, 0.25);

        public static Color JobCardShiftsBackground = Color.FromHex("#DDF2F0");
        public static Color IconGreen = Color.FromHex("#2fd282");
        public static Color DarkGrayDescription = Color.FromHex("#7B7B7B");

        //New colors 28/08/2019
        public static Color BackgroundEndColor = Color.FromHex("#0ec6ba");
        public static Color LightGray2 = Color.FromHex("#C2C8CD");
        /// <summary>
        /// Integer components are divided by 255; 112, 129, 137 is the same colour as #708189.
        /// </summary>
        public static Color DarkTextGray = Color.FromRgb(112, 129, 137);
        /// <summary>
        /// All four arguments are ints, so alpha is 102 / 255 = 0.4: DarkTextGray at 40 percent
        /// opacity.
        /// </summary>
        public static Color DarkTextGrayTransparent = Color.FromRgba(112, 129, 137, 102);
        public static Color NotificationBubbleRed = Color.FromHex("#FF5656");
        public static Color LightCyan = Color.FromHex("#B0E0D8");
        public static Color ChatMessageCyan = Color.FromHex("#DFF2F0");
        /// <summary>
        /// 0xD9 is 217, about 85 percent of 255 on each channel.
        /// </summary>
        public static Color Gray85 = Color.FromHex("#D9D9D9");
        public static Color DarkExitGreen = Color.FromHex("#007C68");
        /// <summary>
        /// One step from LogInButtonBackground (#54D356) in the red channel; the two are separate
        /// values.
        /// </summary>
        public static Color GreenSuccess = Color.FromHex("#53D356");
        /// <summary>
        /// Close to OrangeBackground (#ffd05f) and TabsBottomColor (#FFCF60), but a distinct value.
        /// </summary>
        public static Color YellowWarn = Color.FromHex("#FFD15F");
        public static Color PlaceHolderUnselected = Color.FromHex("#BBBBBB");
        public static Color RegisterPopupSubTitleGrayBlack = Color.FromHex("#464747");
        public static Color RegisterPopupContinueGreen = Color.FromHex("#67CF89");
        public static Color MobilePhoneBorderGreen = Color.FromHex("#7BCCBF");
        public static Color LegalGray = Color.FromHex("#A5B2BC");
		public static Color ProgressGreenBar = Color.FromHex("#00DC77");

        /// <summary>
        /// Differs from RatingLabelGreenColor (#26A58D) by one step in the green and blue channels.
        /// </summary>
        public static Color JoinRadioColors = Color.FromHex("#26A48E");
        public static Color SelectedRadioGreen = Color.FromHex("#2cd484");
    }
}
