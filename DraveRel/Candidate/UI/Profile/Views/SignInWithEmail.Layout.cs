/*
 * Builds the e-mail sign-in page in code and reacts to focus on its e-mail and password entries.
 * InitializeComponent fills parentGrid's nine star-sized rows with a gradient header holding back
 * and language buttons, a status line, e-mail, password and confirm-password sections, a shared
 * message area and the login buttons, with an activity indicator spanning every row. Most texts,
 * visibility and enabled states are bound by property name to the page's binding context. Each
 * password entry's underline colour and error label instead bind to that entry's own
 * PasswordValidatorBehavior. The control fields stay null until InitializeComponent runs, so
 * FocusedItem and the other handlers need it to have been called first.
 */
using Core.Base;
using DraveRel.Core.CustomControls;
using Core;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using DraveRel.Helpers;
using Xamarin.Essentials;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class SignInWithEmail : BaseView
    {
        #region Constructor


       
        /// <summary>
        /// Focus handler that thickens the focused field's underline from the height of 1 set by
        /// CreateUnderline to 2, and may recolour its label.
        /// </summary>
        public void FocusedItem(object sender, FocusEventArgs e)
        {
            // The sender is matched against the email and password entries (an element's Id is a
            // Guid, not an Entries number); any other entry matches no case.
            switch (sender == can_profile_login_emailEntry ? (int)Entries.Email : sender == can_profile_login_pswdEntry ? (int)Entries.Password : -1)
            {
                case (int)Entries.Email:
                    can_profile_login_emailBoxView.HeightRequest = 2;
                    // A red label marks a validation error and is left red. Otherwise the label
                    // turns maroon only while the field is still empty.
                    if (can_profile_login_emailEntry.Text == null && can_profile_login_emailLabel.TextColor != Color.Red)
                    {
                        can_profile_login_emailLabel.TextColor = Utilities.Colors.MaroonColor;
                    }
                    break;
                case (int)Entries.Password:
                    can_profile_login_pswdBoxView.HeightRequest = 2;

                    if (can_profile_login_pswdEntry.Text == null && can_profile_login_pswdLabel.TextColor != Color.Red)
                    {
                        can_profile_login_pswdLabel.TextColor = Utilities.Colors.MaroonColor;
                    }
                    break;
            }
        }

        /// <summary>
        /// The values 0 and 1 are only compared with the number FocusedItem picks for the sender,
        /// where -1 means no match.
        /// </summary>
        public enum Entries
        {
            Email, Password
        }
        #endregion

        #region Layout
        private Grid parentGrid;
        private GradientView backgroundNavigation;
        private Grid TopNavigationGrid;
        private IconView can_profile_login_backBtnImage;
        private AndroidButton can_profile_login_backBtn;
        private CustomLabelBold can_profile_login_signupLabel;
        private LSImage cand_profile_signup_rightBtnImage;
        private AndroidButton cand_profile_signup_rightBtn;
        private CustomLabel can_profile_SignInOptions_topLabelPart2;
        private Grid can_profile_login_emailGrid;
        private CustomLabel can_profile_login_emailLabel;
        private MyEntryNoBorder can_profile_login_emailEntry;
        private BoxView can_profile_login_emailBoxView;
        private Grid can_profile_login_pswdGrid;
        private CustomLabel can_profile_login_pswdLabel;
        private MyEntryNoBorder can_profile_login_pswdEntry;
        /// <summary>
        /// Kept as fields because the password underline and error label bindings use these exact
        /// instances as their source.
        /// </summary>
        private global::Core.PasswordValidatorBehavior newPasswordValidator;
        private BoxView can_profile_login_pswdBoxView;
        /// <summary>
        /// A second underline for the same cell as pswdBoxView, placed after it with the same size,
        /// so its zircon colour draws over the validator-coloured line.
        /// </summary>
        private BoxView can_profile_login_pswdBoxView1;
        private Grid can_profile_login_confirmpswdGrid;
        private CustomLabel can_profile_login_confirmpswdLabel;
        private MyEntryNoBorder can_profile_login_confirmpswdEntry;
        private global::Core.PasswordValidatorBehavior confirmPasswordValidator;
        private BoxView can_profile_login_confirmpswdBoxView;
        /// <summary>
        /// Same layering as pswdBoxView1, here covering the confirm-password validator's underline.
        /// </summary>
        private BoxView can_profile_login_confirmpswdBoxView1;
        private CustomLabel can_profile_login_errorMsg;
        private CustomLabel cand_profile_newPassword_errorLabel;
        private CustomLabel cand_profile_confirmPassword_errorLabel;
        private Grid can_profile_redirectionGrid;
        private CustomLabel can_profile_login_redirectionLabel;
        private Grid can_profile_login_btnGrid;
        private AndroidButton can_profile_login_logInBtn;
        private AndroidButtonText can_profile_login_forgotPswdBtn;
        private ActivityIndicator can_profile_login_activityIndc;
        /// <summary>
        /// Hidden picker that is added without a row or column, so it sits at row 0, column 0. Its
        /// Unfocused event is handled by UnfocusedItem.
        /// </summary>
        private MyPicker cand_supportLanguages;

        private static GridLength Star(double value)
        {
            return new GridLength(value, GridUnitType.Star);
        }

        /// <summary>
        /// Star heights are proportions of the grid's height. For example, .4, .5 and .1 give 40,
        /// 50 and 10 percent. The parent grid's nine values sum to 1, and its row 2 (0.05) holds no
        /// child, so it acts as a gap.
        /// </summary>
        private static void AddRows(Grid grid, params double[] heights)
        {
            foreach (var height in heights)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = Star(height) });
            }
        }

        /// <summary>
        /// With .05, .9 and .05, content placed in column 1 takes the middle 90 percent, leaving a
        /// 5 percent margin on each side.
        /// </summary>
        private static void AddColumns(Grid grid, params double[] widths)
        {
            foreach (var width in widths)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(width) });
            }
        }

        /// <summary>
        /// Row and column are set before the view is added, so the child is laid out in its final
        /// cell from the start.
        /// </summary>
        private static void Place(Grid grid, View view, int row, int column)
        {
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            grid.Children.Add(view);
        }

        /// <summary>
        /// Page-level resources win over application ones with the same key.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // Uses TranslateExtension outside XAML, so null is passed as the service provider. The
            // result is cast to string.
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        /// <summary>
        /// Each password entry gets its own validator, because its underline colour and error label
        /// bind to that instance's BoxViewColor and ErrorMessage. Sharing one would mirror one
        /// entry's state on the other.
        /// </summary>
        private global::Core.PasswordValidatorBehavior CreatePasswordValidator()
        {
            var validator = new global::Core.PasswordValidatorBehavior();
            // Passwords shorter than six characters get the length message (ErrorMessageText1).
            validator.SetValue(global::Core.PasswordValidatorBehavior.MinLengthProperty, 6);
            // Both colours must exist in the page or application resources; FindResource falls
            // back to the application dictionary, whose indexer throws when the key is absent.
            validator.BoxViewColor1 = (Color)FindResource("zircon");
            validator.BoxViewColor2 = (Color)FindResource("salmon");
            validator.ErrorMessageText1 = Translate("res_cand_profile_invalidpwdlen");
            validator.ErrorMessageText2 = Translate("res_cand_profile_invalidpwd");
            return validator;
        }

        /// <summary>
        /// Callers set the colour either from a dynamic resource or from a validator binding, and
        /// they set the StyleId after creation.
        /// </summary>
        private static BoxView CreateUnderline()
        {
            // VerticalOptions Start keeps the line at the top of its 10 percent row, directly
            // under the entry.
            return new BoxView
            {
                HeightRequest = 1,
                WidthRequest = 300,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
        }

        /// <summary>
        /// Builds the whole page in code. Grid children added later draw over earlier ones in the
        /// same cell, so the order of the Place calls sets what is on top.
        /// </summary>
        private void InitializeComponent()
        {
            parentGrid = new Grid
            {
                StyleId = "parentGrid",
                RowSpacing = 0,
                BackgroundColor = Color.FromRgb(245, 249, 252)
            };
            AddRows(parentGrid, 0.1, 0.1, 0.05, 0.1, 0.1, 0.1, 0.2, 0.12, 0.13);

            backgroundNavigation = new GradientView
            {
                StyleId = "backgroundNavigation",
                EndColor = Utilities.Colors.BackgroundEndColor,
                Horizontal = true,
                StartColor = (Color)FindResource("emerald"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                AutomationId = "img_SignInWithEmail_backgroundNavigation"
            };
            Place(parentGrid, backgroundNavigation, 0, 0);

            TopNavigationGrid = new Grid
            {
                BackgroundColor = Utilities.Colors.Transparent,
                StyleId = "uit_profile_signin_topNavGrid"
            };
            TopNavigationGrid.RowDefinitions.Add(new RowDefinition { Height = Star(.3) });
            TopNavigationGrid.RowDefinitions.Add(new RowDefinition { Height = Star(.7) });

            can_profile_login_backBtnImage = new IconView
            {
                Margin = new Thickness(21, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                StyleId = "uit_cand_profile_signin_backBtnImage",
                IsVisible = true,
                AutomationId = "img_SignInWithEmail_backBtnImage"
            };
            can_profile_login_backBtnImage.SetValue(IconView.SourceProperty, "chevron_left_black.svg");
            can_profile_login_backBtnImage.SetValue(IconView.SizeProperty, 16d);
            Place(TopNavigationGrid, can_profile_login_backBtnImage, 1, 0);

            can_profile_login_backBtn = new AndroidButton
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = Color.Transparent,
                WidthRequest = 50,
                StyleId = "uit_cand_profile_signin_backBtn",
                AutomationId = "btn_SignInWithEmail_backNavigation"
            };
            Place(TopNavigationGrid, can_profile_login_backBtn, 1, 0);

            can_profile_login_signupLabel = new CustomLabelBold
            {
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                FontSize = Utilities.FontSizes.MainHeadingFontsize,
                FontFamily = "AvenirNext-DemiBold",
                HorizontalOptions = LayoutOptions.Center,
                StyleId = "uit_can_profile_login_signupLabel",
                AutomationId = "lbl_SignInWithEmail_Header"
            };
            can_profile_login_signupLabel.SetBinding(Label.TextProperty, "HeadingValue");
            Place(TopNavigationGrid, can_profile_login_signupLabel, 1, 0);

            cand_profile_signup_rightBtnImage = new LSImage
            {
                Margin = new Thickness(0, 0, 21, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                HeightRequest = 16,
                Source = ImageSource.FromFile("Language_icon.png"),
                StyleId = "uit_cand_profile_signup_backBtnImage",
                AutomationId = "img_SignUp_backBtnImage"
            };
            cand_profile_signup_rightBtnImage.SetBinding(VisualElement.IsVisibleProperty, "IsLanguageButtonVisible");
            Place(TopNavigationGrid, cand_profile_signup_rightBtnImage, 1, 0);

            cand_profile_signup_rightBtn = new AndroidButton
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.End,
                BackgroundColor = Color.Transparent,
                WidthRequest = 50,
                StyleId = "uit_cand_profile_signup_backBtn",
                AutomationId = "btn_SgnUp_backNavigation"
            };
            cand_profile_signup_rightBtn.SetBinding(VisualElement.IsVisibleProperty, "IsLanguageButtonVisible");
            Place(TopNavigationGrid, cand_profile_signup_rightBtn, 1, 0);

            Place(parentGrid, TopNavigationGrid, 0, 0);

            var statusLayout = new StackLayout { BackgroundColor = Color.White };

            can_profile_SignInOptions_topLabelPart2 = new CustomLabel
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 14,
                FontFamily = "Avenir Next",
                StyleId = "uit_profile_signInOptions_topLblbl",
                AutomationId = "lbl_SigInWithEmail_Status"
            };
            can_profile_SignInOptions_topLabelPart2.SetDynamicResource(Label.TextColorProperty, "off-black");
            can_profile_SignInOptions_topLabelPart2.SetBinding(Label.TextProperty, "Status");
            Grid.SetRow(can_profile_SignInOptions_topLabelPart2, 1);
            statusLayout.Children.Add(can_profile_SignInOptions_topLabelPart2);

            var statusSeparator = new BoxView
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = 0.5
            };
            statusSeparator.SetDynamicResource(VisualElement.BackgroundColorProperty, "zircon");
            statusLayout.Children.Add(statusSeparator);

            Place(parentGrid, statusLayout, 1, 0);

            can_profile_login_emailGrid = new Grid
            {
                StyleId = "can_profile_login_emailGrid",
                RowSpacing = 0
            };
            AddRows(can_profile_login_emailGrid, .4, .5, .1);
            AddColumns(can_profile_login_emailGrid, .05, .9, .05);

            can_profile_login_emailLabel = new CustomLabel
            {
                TextColor = Utilities.Colors.BlackColor,
                FontFamily = "Avenir Next",
                FontSize = Utilities.FontSizes.LabelFontsize,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.End,
                StyleId = "uit_profile_loginWithEmail_emailLbl",
                AutomationId = "lbl_SignIn_Email"
            };
            can_profile_login_emailLabel.SetBinding(Label.TextProperty, "EmailLabel");
            Place(can_profile_login_emailGrid, can_profile_login_emailLabel, 0, 1);

            can_profile_login_emailEntry = new MyEntryNoBorder
            {
                WidthRequest = 300,
                TextColor = Utilities.Colors.BlackColor,
                FontSize = Utilities.FontSizes.EntryFontsizeMedium,
                Keyboard = Keyboard.Email,
                StyleId = "uit_can_profile_login_emailEntry",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                AutomationId = "entry_SignIn_Email"
            };
            can_profile_login_emailEntry.SetBinding(Entry.TextProperty, "Email");
            can_profile_login_emailEntry.SetBinding(VisualElement.IsEnabledProperty, "IsEmailEnabled");
            Place(can_profile_login_emailGrid, can_profile_login_emailEntry, 1, 1);

            can_profile_login_emailBoxView = CreateUnderline();
            can_profile_login_emailBoxView.SetDynamicResource(BoxView.ColorProperty, "zircon");
            can_profile_login_emailBoxView.StyleId = "uit_can_profile_login_emailBoxView";
            Place(can_profile_login_emailGrid, can_profile_login_emailBoxView, 2, 1);

            Place(parentGrid, can_profile_login_emailGrid, 3, 0);

            can_profile_login_pswdGrid = new Grid { StyleId = "can_profile_login_pswdGrid" };
            can_profile_login_pswdGrid.SetBinding(VisualElement.IsVisibleProperty, "IsPasswordVisible");
            AddRows(can_profile_login_pswdGrid, .4, .5, .1);
            AddColumns(can_profile_login_pswdGrid, .05, .9, .05);

            can_profile_login_pswdLabel = new CustomLabel
            {
                TextColor = Utilities.Colors.BlackColor,
                FontFamily = "Avenir Next",
                FontSize = Utilities.FontSizes.LabelFontsize,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                StyleId = "uit_profile_loginWithEmail_pswrdLbl",
                AutomationId = "lbl_SignIn_Pwd"
            };
            can_profile_login_pswdLabel.SetBinding(Label.TextProperty, "PasswordLabel");
            Place(can_profile_login_pswdGrid, can_profile_login_pswdLabel, 0, 1);

            can_profile_login_pswdEntry = new MyEntryNoBorder
            {
                WidthRequest = 300,
                TextColor = Utilities.Colors.BlackColor,
                FontSize = Utilities.FontSizes.EntryFontsizeMedium,
                IsPassword = true,
                StyleId = "uit_can_profile_login_pswdEntry",
                AutomationId = "entry_SignI_Pwd"
            };
            can_profile_login_pswdEntry.SetBinding(Entry.TextProperty, "Password");
            newPasswordValidator = CreatePasswordValidator();
            can_profile_login_pswdEntry.Behaviors.Add(newPasswordValidator);
            Place(can_profile_login_pswdGrid, can_profile_login_pswdEntry, 1, 1);

            can_profile_login_pswdBoxView = CreateUnderline();
            can_profile_login_pswdBoxView.SetBinding(BoxView.ColorProperty, new Binding("BoxViewColor", source: newPasswordValidator));
            can_profile_login_pswdBoxView.StyleId = "uit_can_profile_login_pswdBoxView";
            Place(can_profile_login_pswdGrid, can_profile_login_pswdBoxView, 2, 1);

            can_profile_login_pswdBoxView1 = CreateUnderline();
            can_profile_login_pswdBoxView1.SetDynamicResource(BoxView.ColorProperty, "zircon");
            can_profile_login_pswdBoxView1.StyleId = "uit_can_profile_login_pswdBoxView";
            Place(can_profile_login_pswdGrid, can_profile_login_pswdBoxView1, 2, 1);

            Place(parentGrid, can_profile_login_pswdGrid, 4, 0);

            can_profile_login_confirmpswdGrid = new Grid { StyleId = "can_profile_login_confirmpswdGrid" };
            can_profile_login_confirmpswdGrid.SetBinding(VisualElement.IsVisibleProperty, "IsConfirmPasswordVisible");
            AddRows(can_profile_login_confirmpswdGrid, .4, .5, .1);
            AddColumns(can_profile_login_confirmpswdGrid, .05, .9, .05);

            can_profile_login_confirmpswdLabel = new CustomLabel
            {
                TextColor = Utilities.Colors.BlackColor,
                FontFamily = "Avenir Next",
                FontSize = Utilities.FontSizes.LabelFontsize,
                Text = Translate("res_cand_profile_signup_confirmPwdLabel"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                StyleId = "uit_profile_loginWithEmail_confirmpswrdLbl",
                AutomationId = "lbl_SignInWithEmail_Confirm_Pwd"
            };
            Place(can_profile_login_confirmpswdGrid, can_profile_login_confirmpswdLabel, 0, 1);

            can_profile_login_confirmpswdEntry = new MyEntryNoBorder
            {
                WidthRequest = 300,
                TextColor = Utilities.Colors.BlackColor,
                FontSize = Utilities.FontSizes.EntryFontsizeMedium,
                IsPassword = true,
                StyleId = "uit_can_profile_login_confirmpswdEntry",
                AutomationId = "entry_SignInWithEmail_Confirm_Pwd"
            };
            can_profile_login_confirmpswdEntry.SetBinding(Entry.TextProperty, "ConfirmPassword");
            confirmPasswordValidator = CreatePasswordValidator();
            can_profile_login_confirmpswdEntry.Behaviors.Add(confirmPasswordValidator);
            Place(can_profile_login_confirmpswdGrid, can_profile_login_confirmpswdEntry, 1, 1);

            can_profile_login_confirmpswdBoxView = CreateUnderline();
            can_profile_login_confirmpswdBoxView.SetBinding(BoxView.ColorProperty, new Binding("BoxViewColor", source: confirmPasswordValidator));
            can_profile_login_confirmpswdBoxView.StyleId = "uit_can_profile_login_confirmpswdBoxView";
            Place(can_profile_login_confirmpswdGrid, can_profile_login_confirmpswdBoxView, 2, 1);

            can_profile_login_confirmpswdBoxView1 = CreateUnderline();
            can_profile_login_confirmpswdBoxView1.SetDynamicResource(BoxView.ColorProperty, "zircon");
            can_profile_login_confirmpswdBoxView1.StyleId = "uit_can_profile_login_confirmpswdBoxView";
            Place(can_profile_login_confirmpswdGrid, can_profile_login_confirmpswdBoxView1, 2, 1);

            Place(parentGrid, can_profile_login_confirmpswdGrid, 5, 0);

            var messageGrid = new Grid();
            AddRows(messageGrid, .1, .6, .3);
            AddColumns(messageGrid, .05, .9, .05);

            can_profile_login_errorMsg = new CustomLabel
            {
                FontSize = Utilities.FontSizes.LabelFontsize,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                StyleId = "uit_profile_loginWithEmail_errorMsgLbl",
                AutomationId = "lbl_SignInWithEmail_InvalidEmail_Error"
            };
            can_profile_login_errorMsg.SetDynamicResource(Label.TextColorProperty, "red");
            Place(messageGrid, can_profile_login_errorMsg, 1, 1);

            cand_profile_newPassword_errorLabel = new CustomLabel
            {
                FontSize = Utilities.FontSizes.LabelFontsize,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand,
                StyleId = "uit_cand_profile_changePassword_errorLabel",
                AutomationId = "lbl_SignInWithEmail_InvalidPwd_Error"
            };
            cand_profile_newPassword_errorLabel.SetDynamicResource(Label.TextColorProperty, "red");
            cand_profile_newPassword_errorLabel.SetBinding(Label.TextProperty, new Binding("ErrorMessage", source: newPasswordValidator));
            Place(messageGrid, cand_profile_newPassword_errorLabel, 1, 1);

            cand_profile_confirmPassword_errorLabel = new CustomLabel
            {
                FontSize = Utilities.FontSizes.LabelFontsize,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand,
                StyleId = "uit_cand_profile_changePassword_errorLabel1",
                AutomationId = "lbl_SignInWithEmail_InvalidConfirmPwd_Error"
            };
            cand_profile_confirmPassword_errorLabel.SetDynamicResource(Label.TextColorProperty, "red");
            cand_profile_confirmPassword_errorLabel.SetBinding(Label.TextProperty, new Binding("ErrorMessage", source: confirmPasswordValidator));
            Place(messageGrid, cand_profile_confirmPassword_errorLabel, 1, 1);

            can_profile_redirectionGrid = new Grid
            {
                StyleId = "can_profile_redirectionGrid",
                BackgroundColor = Color.Transparent,
                IsVisible = false
            };
            Grid.SetRowSpan(can_profile_redirectionGrid, 3);
            AddRows(can_profile_redirectionGrid, .03, .62, .35);
            AddColumns(can_profile_redirectionGrid, 0.05, 0.9, 0.05);

            can_profile_login_redirectionLabel = new CustomLabel
            {
                StyleId = "can_profile_login_redirectionLabel",
                FontSize = Utilities.FontSizes.LabelFontsize,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Utilities.Colors.BlackColor,
                Text = Translate("res_can_profile_loginRedirectionMessage"),
                AutomationId = "lbl_SignInWithEmail_PleaseWatWhileRedirect"
            };
            Place(can_profile_redirectionGrid, can_profile_login_redirectionLabel, 1, 1);

            Place(messageGrid, can_profile_redirectionGrid, 0, 1);

            Place(parentGrid, messageGrid, 6, 0);

            can_profile_login_btnGrid = new Grid { StyleId = "can_profile_login_btnGrid" };
            can_profile_login_btnGrid.SetBinding(VisualElement.IsEnabledProperty, "isLoginEnabled");
            AddRows(can_profile_login_btnGrid, .7, .3);
            AddColumns(can_profile_login_btnGrid, 0.1, 0.8, 0.1);

            can_profile_login_logInBtn = new AndroidButton
            {
                TextColor = Utilities.Colors.WhiteColor,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                FontSize = Utilities.FontSizes.ButtonFontsize,
                WidthRequest = 200,
                HeightRequest = 100,
                StyleId = "uit_can_profile_login_logInBtn",
                AutomationId = "btn_SignInWithEmail_Login"
            };
            can_profile_login_logInBtn.SetDynamicResource(VisualElement.BackgroundColorProperty, "verditer");
            can_profile_login_logInBtn.SetBinding(Button.TextProperty, "LoginButtonText");
            Place(can_profile_login_btnGrid, can_profile_login_logInBtn, 0, 1);

            can_profile_login_forgotPswdBtn = new AndroidButtonText
            {
                HorizontalOptions = LayoutOptions.Center,
                FontSize = Utilities.FontSizes.ButtonFontsize,
                VerticalOptions = LayoutOptions.Start,
                StyleId = "uit_can_profile_login_forgotPswdBtn",
                BackgroundColor = Utilities.Colors.Transparent,
                FontFamily = "Avenir Next",
                AutomationId = "btn_SignInWithEmail_ForgotPwd"
            };
            can_profile_login_forgotPswdBtn.SetDynamicResource(Button.TextColorProperty, "off-black");
            can_profile_login_forgotPswdBtn.SetBinding(Button.TextProperty, "ForgotPasswordLabel");
            can_profile_login_forgotPswdBtn.SetBinding(VisualElement.IsVisibleProperty, "IsForgotPasswordVisible");
            Place(can_profile_login_btnGrid, can_profile_login_forgotPswdBtn, 1, 1);

            Place(parentGrid, can_profile_login_btnGrid, 7, 0);

            can_profile_login_activityIndc = new ActivityIndicator
            {
                StyleId = "can_profile_login_activityIndc",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                AutomationId = "indicator_SignInWithEmail_login"
            };
            Grid.SetRowSpan(can_profile_login_activityIndc, 9);
            can_profile_login_activityIndc.SetBinding(VisualElement.IsEnabledProperty, "IsLoadingVisible");
            can_profile_login_activityIndc.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoadingVisible");
            can_profile_login_activityIndc.SetBinding(VisualElement.IsVisibleProperty, "IsLoadingVisible");
            Place(parentGrid, can_profile_login_activityIndc, 0, 0);

            cand_supportLanguages = new MyPicker
            {
                IsVisible = false,
                BackgroundColor = Color.Red,
                TextColor = Color.Transparent,
                StyleId = "uit_can_profile_billingAddress_State",
                AutomationId = "picker_SignInWithEmail_languages"
            };
            cand_supportLanguages.Unfocused += UnfocusedItem;
            parentGrid.Children.Add(cand_supportLanguages);

            Content = parentGrid;
        }
        #endregion

    }
}
