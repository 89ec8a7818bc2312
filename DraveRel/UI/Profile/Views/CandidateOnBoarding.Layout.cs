/*
 * Builds the candidate onboarding screen entirely in code: a disclaimer, a heading, two password
 * fields with validators, error and progress areas, terms and privacy links, and a submit button
 * inside a scroll view. A hidden language picker sits on top of the scroll view. Most text comes
 * from bindings against the page's binding context. Each password entry's underline colour and
 * error label bind directly to that entry's own validator behavior.
 */
using Core;
using Core.Base;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views
{
    public partial class CandidateOnBoarding : BaseView
    {
        #region Layout
        /// <summary>
        /// Root layout whose seven star rows (.25, 0, .20, .25, .10, .10, .10) sum to 1.0, so row 0
        /// takes a quarter of the height.
        /// </summary>
        private Grid maingrid;
        private IconView candi_jobOffers_SettingAlert_backBtnImage;
        private Grid cand_profile_resetPassword_newPswdGrid;
        private CustomLabel cand_profile_resetPassword_PswdLabel;
        private MyEntryNoBorder cand_profile_resetPassword_PswdEntry;
        /// <summary>
        /// Also the binding source for the new-password underline colour and error label, so it
        /// must exist before those bindings are created.
        /// </summary>
        private PasswordValidatorBehavior newPasswordValidator;
        private BoxView cand_profile_resetPassword_PswdBoxView;
        private BoxView cand_profile_newPassword_PswdBoxView;
        private Grid cand_profile_resetPassword_confirmNewPswdGrid;
        private CustomLabel cand_profile_resetPassword_confirmPswdLabel;
        private MyEntryNoBorder cand_profile_resetPassword_confirmPswdEntry;
        private PasswordValidatorBehavior confirmPasswordValidator;
        private BoxView cand_profile_resetPassword_confirmPswdBoxView;
        private BoxView cand_profile_resetPassword_confirmPswdBoxView1;
        private ActivityIndicator cand_profile_resetPassword_activityInd;
        private CustomLabel cand_profile_resetPassword_errorLabel;
        private CustomLabel cand_profile_newPassword_errorLabel;
        private CustomLabel cand_profile_confirmPassword_errorLabel;
        private Image cand_profile_resetPassword_errorImage;
        private CustomLabel cand_profile_resetPassword_errorMsg;
        private Grid cand_profile_uploadPhoto_childGrid;
        private Grid cand_profile_uploadPhoto_TC_grid_otherThan_De;
        private AndroidButton can_profile_SignUpOptions_labelBottomPart_TermsButton1;
        private CustomLabel can_profile_SignUpOptions_labelBottomPart1;
        private CustomLabel can_profile_SignUpOptions_labelBottomPart2;
        private CustomLabel can_profile_SignUpOptions_labelBottomPart3;
        private StackLayout res_can_candidate_onboarding_bottompart;
        private CustomLabel can_profile_SignUpOptions_labelBottomPart6;
        private CustomLabel can_profile_SignUpOptions_labelBottomPart5;
        private CustomLabel can_profile_SignUpOptions_labelBottomPart7;
        private AndroidButton can_profile_SignUpOptions_labelBottomPart_PrivacyButton1;
        private ActivityIndicator cand_profile_uploadPhoto_accInd;
        private AndroidButton cand_profile_onBoardPassword_btnGrid;
        private MyPicker cand_supportLanguages;
        #endregion

        /// <summary>
        /// Builds the whole view tree and assigns it to Contents at the end. The activity grid and
        /// the error grid both use maingrid row 4, so they overlap.
        /// </summary>
        private void InitializeComponent()
        {
            HeadingValue = Translate("res_can_login_welcome_screen_msg_new");

            var rootGrid = new Grid { RowSpacing = 0 };

            var scrollView = new ScrollView { BackgroundColor = Color.Transparent };
            Grid.SetRow(scrollView, 0);

            maingrid = new Grid
            {
                StyleId = "maingrid",
                RowSpacing = 0,
                BackgroundColor = Color.White
            };
            maingrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.25, GridUnitType.Star) });
            maingrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0) });
            maingrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.20, GridUnitType.Star) });
            maingrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.25, GridUnitType.Star) });
            maingrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.10, GridUnitType.Star) });
            maingrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.10, GridUnitType.Star) });
            maingrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.10, GridUnitType.Star) });

            // Client disclaimer
            var disclaimerGrid = new Grid { ColumnSpacing = 0, HeightRequest = 25 };
            Grid.SetRow(disclaimerGrid, 0);
            disclaimerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            disclaimerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.86, GridUnitType.Star) });
            disclaimerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            disclaimerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) });
            disclaimerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.85, GridUnitType.Star) });
            disclaimerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });

            var disclaimerStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetRow(disclaimerStack, 1);
            Grid.SetColumn(disclaimerStack, 1);

            candi_jobOffers_SettingAlert_backBtnImage = new IconView
            {
                StyleId = "candi_jobOffers_SettingAlert_backBtnImage",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                IsVisible = true,
                AutomationId = "img_CandidateJobCompliance_listHeader"
            };
            candi_jobOffers_SettingAlert_backBtnImage.SetValue(IconView.SizeProperty, 20d);
            candi_jobOffers_SettingAlert_backBtnImage.SetValue(IconView.ColorProperty, Colors.GrayColor);
            candi_jobOffers_SettingAlert_backBtnImage.SetValue(IconView.SourceProperty, "Info.svg");
            disclaimerStack.Children.Add(candi_jobOffers_SettingAlert_backBtnImage);

            var disclaimerLabel = new CustomLabel
            {
                StyleId = "uit_cand_dashboard_profile_aboutClientInfoDescription",
                FontFamily = "Avenir Next",
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalTextAlignment = TextAlignment.Start,
                FontSize = 15
            };
            disclaimerLabel.SetBinding(Label.TextProperty, "ClientDisclaimer");
            disclaimerLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
            disclaimerStack.Children.Add(disclaimerLabel);

            disclaimerGrid.Children.Add(disclaimerStack);
            maingrid.Children.Add(disclaimerGrid);

            // Client info heading
            var headingGrid = new Grid { BackgroundColor = Color.Transparent, HeightRequest = 20 };
            Grid.SetRow(headingGrid, 2);
            headingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            headingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.86, GridUnitType.Star) });
            headingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });

            var headingLabel = new CustomLabelBold
            {
                StyleId = "uit_cand_dashboard_profile_aboutClientInfoDescription",
                FontFamily = "AvenirNext-DemiBold",
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalTextAlignment = TextAlignment.Start,
                FontSize = 20
            };
            Grid.SetColumn(headingLabel, 1);
            headingLabel.SetBinding(Label.TextProperty, "ClientInfoHeading");
            headingLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
            headingGrid.Children.Add(headingLabel);
            maingrid.Children.Add(headingGrid);

            // Password entries
            var passwordGrid = new Grid { HeightRequest = 25 };
            Grid.SetRow(passwordGrid, 3);
            passwordGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });
            passwordGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.45, GridUnitType.Star) });
            passwordGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.45, GridUnitType.Star) });
            passwordGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });

            cand_profile_resetPassword_newPswdGrid = new Grid
            {
                StyleId = "cand_profile_resetPassword_newPswdGrid",
                BackgroundColor = Color.White
            };
            Grid.SetRow(cand_profile_resetPassword_newPswdGrid, 1);
            AddEntryRowsAndColumns(cand_profile_resetPassword_newPswdGrid);

            cand_profile_resetPassword_PswdLabel = new CustomLabel
            {
                TextColor = Colors.BlackColor,
                FontFamily = "Avenir Next",
                FontSize = FontSizes.LabelFontsize,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.End,
                StyleId = "uit_cand_profile_resetPasswrd_newPswrdLbl"
            };
            Grid.SetRow(cand_profile_resetPassword_PswdLabel, 0);
            Grid.SetColumn(cand_profile_resetPassword_PswdLabel, 1);
            cand_profile_resetPassword_PswdLabel.SetBinding(Label.TextProperty, "NewpasswordLabelText");
            cand_profile_resetPassword_newPswdGrid.Children.Add(cand_profile_resetPassword_PswdLabel);

            cand_profile_resetPassword_PswdEntry = new MyEntryNoBorder
            {
                WidthRequest = 300,
                TextColor = Colors.BlackColor,
                FontSize = FontSizes.EntryFontsizeMedium,
                IsPassword = true,
                StyleId = "uit_cand_profile_resetPassword_newPswdEntry",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(cand_profile_resetPassword_PswdEntry, 1);
            Grid.SetColumn(cand_profile_resetPassword_PswdEntry, 1);
            cand_profile_resetPassword_PswdEntry.SetBinding(Entry.TextProperty, "NewPassword");

            newPasswordValidator = new PasswordValidatorBehavior();
            newPasswordValidator.SetValue(PasswordValidatorBehavior.MinLengthProperty, 6);
            newPasswordValidator.BoxViewColor1 = FindColorResource("zircon");
            newPasswordValidator.SetValue(PasswordValidatorBehavior.BoxViewColor2Property, Colors.LabelColorErrorMessage);
            newPasswordValidator.ErrorMessageText1 = Translate("res_cand_profile_invalidpwdlen");
            newPasswordValidator.ErrorMessageText2 = Translate("res_cand_profile_invalidpwd");
            cand_profile_resetPassword_PswdEntry.Behaviors.Add(newPasswordValidator);
            cand_profile_resetPassword_newPswdGrid.Children.Add(cand_profile_resetPassword_PswdEntry);

            cand_profile_resetPassword_PswdBoxView = CreateUnderline("uit_cand_profile_resetPassword_PswdBoxView");
            cand_profile_resetPassword_PswdBoxView.SetBinding(BoxView.ColorProperty, new Binding("BoxViewColor", source: newPasswordValidator));
            cand_profile_resetPassword_newPswdGrid.Children.Add(cand_profile_resetPassword_PswdBoxView);

            cand_profile_newPassword_PswdBoxView = CreateUnderline("uit_cand_profile_resetPassword_PswdBoxView");
            cand_profile_newPassword_PswdBoxView.SetDynamicResource(BoxView.ColorProperty, "zircon");
            cand_profile_resetPassword_newPswdGrid.Children.Add(cand_profile_newPassword_PswdBoxView);

            passwordGrid.Children.Add(cand_profile_resetPassword_newPswdGrid);

            cand_profile_resetPassword_confirmNewPswdGrid = new Grid
            {
                StyleId = "cand_profile_resetPassword_confirmNewPswdGrid",
                BackgroundColor = Colors.WhiteColor
            };
            Grid.SetRow(cand_profile_resetPassword_confirmNewPswdGrid, 2);
            AddEntryRowsAndColumns(cand_profile_resetPassword_confirmNewPswdGrid);

            cand_profile_resetPassword_confirmPswdLabel = new CustomLabel
            {
                TextColor = Colors.BlackColor,
                FontFamily = "Avenir Next",
                FontSize = FontSizes.LabelFontsize,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.End,
                StyleId = "uit_cand_profile_changePasswrd_confirmPswrdLbl"
            };
            Grid.SetRow(cand_profile_resetPassword_confirmPswdLabel, 0);
            Grid.SetColumn(cand_profile_resetPassword_confirmPswdLabel, 1);
            cand_profile_resetPassword_confirmPswdLabel.SetBinding(Label.TextProperty, "ConfirmPasswordLabel");
            cand_profile_resetPassword_confirmNewPswdGrid.Children.Add(cand_profile_resetPassword_confirmPswdLabel);

            cand_profile_resetPassword_confirmPswdEntry = new MyEntryNoBorder
            {
                WidthRequest = 300,
                TextColor = Colors.BlackColor,
                FontSize = FontSizes.EntryFontsizeMedium,
                IsPassword = true,
                StyleId = "uit_cand_profile_resetPassword_confirmPswdEntry",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(cand_profile_resetPassword_confirmPswdEntry, 1);
            Grid.SetColumn(cand_profile_resetPassword_confirmPswdEntry, 1);
            cand_profile_resetPassword_confirmPswdEntry.SetBinding(Entry.TextProperty, "ConfirmNewPassword");

            confirmPasswordValidator = new PasswordValidatorBehavior();
            confirmPasswordValidator.SetValue(PasswordValidatorBehavior.MinLengthProperty, 6);
            confirmPasswordValidator.BoxViewColor1 = FindColorResource("zircon");
            confirmPasswordValidator.SetValue(PasswordValidatorBehavior.BoxViewColor2Property, Colors.LabelColorErrorMessage);
            confirmPasswordValidator.ErrorMessageText1 = Translate("res_cand_profile_invalidpwdlen");
            confirmPasswordValidator.ErrorMessageText2 = Translate("res_cand_profile_invalidpwd");
            cand_profile_resetPassword_confirmPswdEntry.Behaviors.Add(confirmPasswordValidator);
            cand_profile_resetPassword_confirmNewPswdGrid.Children.Add(cand_profile_resetPassword_confirmPswdEntry);

            cand_profile_resetPassword_confirmPswdBoxView = CreateUnderline("uit_cand_profile_resetPassword_confirmPswdBoxView");
            cand_profile_resetPassword_confirmPswdBoxView.SetBinding(BoxView.ColorProperty, new Binding("BoxViewColor", source: confirmPasswordValidator));
            cand_profile_resetPassword_confirmNewPswdGrid.Children.Add(cand_profile_resetPassword_confirmPswdBoxView);

            cand_profile_resetPassword_confirmPswdBoxView1 = CreateUnderline("uit_cand_profile_resetPassword_confirmPswdBoxView1");
            cand_profile_resetPassword_confirmPswdBoxView1.SetDynamicResource(BoxView.ColorProperty, "zircon");
            cand_profile_resetPassword_confirmNewPswdGrid.Children.Add(cand_profile_resetPassword_confirmPswdBoxView1);

            passwordGrid.Children.Add(cand_profile_resetPassword_confirmNewPswdGrid);
            maingrid.Children.Add(passwordGrid);

            // Activity indicator
            var activityGrid = new Grid { BackgroundColor = Colors.WhiteColor, HeightRequest = 10 };
            Grid.SetRow(activityGrid, 4);
            cand_profile_resetPassword_activityInd = new ActivityIndicator
            {
                StyleId = "cand_profile_resetPassword_activityInd",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            activityGrid.Children.Add(cand_profile_resetPassword_activityInd);
            maingrid.Children.Add(activityGrid);

            // Error messages
            var errorGrid = new Grid { BackgroundColor = Colors.WhiteColor, HeightRequest = 10 };
            Grid.SetRow(errorGrid, 4);
            errorGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.1, GridUnitType.Star) });
            errorGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.6, GridUnitType.Star) });
            errorGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.2, GridUnitType.Star) });
            errorGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.1, GridUnitType.Star) });
            errorGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.1, GridUnitType.Star) });
            errorGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.8, GridUnitType.Star) });
            errorGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.1, GridUnitType.Star) });

            cand_profile_resetPassword_errorLabel = new CustomLabel
            {
                StyleId = "cand_profile_resetPassword_errorLabel",
                FontSize = FontSizes.LabelFontsize,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Colors.LabelColorErrorMessage,
                LineBreakMode = LineBreakMode.WordWrap
            };
            Grid.SetRow(cand_profile_resetPassword_errorLabel, 1);
            Grid.SetColumn(cand_profile_resetPassword_errorLabel, 1);
            errorGrid.Children.Add(cand_profile_resetPassword_errorLabel);

            cand_profile_newPassword_errorLabel = new CustomLabel
            {
                FontSize = FontSizes.LabelFontsize,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Colors.RedColor,
                StyleId = "uit_cand_profile_changePassword_errorLabel"
            };
            Grid.SetRow(cand_profile_newPassword_errorLabel, 1);
            Grid.SetColumn(cand_profile_newPassword_errorLabel, 1);
            cand_profile_newPassword_errorLabel.SetBinding(Label.TextProperty, new Binding("ErrorMessage", source: newPasswordValidator));
            errorGrid.Children.Add(cand_profile_newPassword_errorLabel);

            cand_profile_confirmPassword_errorLabel = new CustomLabel
            {
                FontSize = FontSizes.LabelFontsize,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Colors.RedColor,
                StyleId = "uit_cand_profile_changePassword_errorLabel1"
            };
            Grid.SetRow(cand_profile_confirmPassword_errorLabel, 1);
            Grid.SetColumn(cand_profile_confirmPassword_errorLabel, 1);
            cand_profile_confirmPassword_errorLabel.SetBinding(Label.TextProperty, new Binding("ErrorMessage", source: confirmPasswordValidator));
            errorGrid.Children.Add(cand_profile_confirmPassword_errorLabel);

            cand_profile_resetPassword_errorImage = new Image
            {
                HorizontalOptions = LayoutOptions.End,
                StyleId = "uit_profile_changePasswrd_erroImg"
            };
            errorGrid.Children.Add(cand_profile_resetPassword_errorImage);

            cand_profile_resetPassword_errorMsg = new CustomLabel
            {
                StyleId = "cand_profile_resetPassword_errorMsg",
                FontSize = FontSizes.LabelFontsize,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Colors.LabelColorErrorMessage,
                LineBreakMode = LineBreakMode.WordWrap
            };
            Grid.SetRow(cand_profile_resetPassword_errorMsg, 2);
            Grid.SetColumn(cand_profile_resetPassword_errorMsg, 1);
            Grid.SetRowSpan(cand_profile_resetPassword_errorMsg, 2);
            errorGrid.Children.Add(cand_profile_resetPassword_errorMsg);

            maingrid.Children.Add(errorGrid);

            // Terms and privacy policy
            cand_profile_uploadPhoto_childGrid = new Grid
            {
                StyleId = "cand_profile_uploadPhoto_childGrid",
                BackgroundColor = Color.White,
                HeightRequest = 10
            };
            Grid.SetRow(cand_profile_uploadPhoto_childGrid, 5);
            cand_profile_uploadPhoto_childGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.15, GridUnitType.Star) });
            cand_profile_uploadPhoto_childGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });
            cand_profile_uploadPhoto_childGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
            cand_profile_uploadPhoto_childGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.9, GridUnitType.Star) });
            cand_profile_uploadPhoto_childGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });

            cand_profile_uploadPhoto_TC_grid_otherThan_De = new Grid
            {
                StyleId = "cand_profile_uploadPhoto_TC_grid_otherThan_De",
                RowSpacing = 0
            };
            Grid.SetRow(cand_profile_uploadPhoto_TC_grid_otherThan_De, 0);
            Grid.SetColumnSpan(cand_profile_uploadPhoto_TC_grid_otherThan_De, 3);
            cand_profile_uploadPhoto_TC_grid_otherThan_De.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Star) });
            cand_profile_uploadPhoto_TC_grid_otherThan_De.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45, GridUnitType.Star) });
            cand_profile_uploadPhoto_TC_grid_otherThan_De.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Star) });

            can_profile_SignUpOptions_labelBottomPart_TermsButton1 = new AndroidButton
            {
                StyleId = "can_profile_SignUpOptions_labelBottomPart_TermsButton1",
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(70, 0, 0, 0)
            };
            Grid.SetRow(can_profile_SignUpOptions_labelBottomPart_TermsButton1, 0);
            Grid.SetColumnSpan(can_profile_SignUpOptions_labelBottomPart_TermsButton1, 4);
            can_profile_SignUpOptions_labelBottomPart_TermsButton1.Clicked += GoToTermsAndConditions;
            cand_profile_uploadPhoto_TC_grid_otherThan_De.Children.Add(can_profile_SignUpOptions_labelBottomPart_TermsButton1);

            var termsStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Spacing = 2
            };
            Grid.SetRow(termsStack, 1);
            Grid.SetColumn(termsStack, 0);
            Grid.SetColumnSpan(termsStack, 4);

            can_profile_SignUpOptions_labelBottomPart1 = new CustomLabel
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = FontSizes.Label2Fontsize,
                FontFamily = "Avenir Next",
                StyleId = "uit_profile_signupOptions_lblBottompart1",
                Margin = new Thickness(0, 2, 0, 0)
            };
            can_profile_SignUpOptions_labelBottomPart1.SetBinding(Label.TextProperty, "SignUpOptions_LabelBottomPart1");
            can_profile_SignUpOptions_labelBottomPart1.SetDynamicResource(Label.TextColorProperty, "off-black");
            termsStack.Children.Add(can_profile_SignUpOptions_labelBottomPart1);

            can_profile_SignUpOptions_labelBottomPart2 = new CustomLabel
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = FontSizes.Label2Fontsize,
                FontFamily = "Avenir Next",
                StyleId = "uit_profile_signupOptions_lblBottompert2",
                Margin = new Thickness(0, 2, 0, 0)
            };
            can_profile_SignUpOptions_labelBottomPart2.SetBinding(Label.TextProperty, "SignUpOptions_LabelBottomPart2");
            can_profile_SignUpOptions_labelBottomPart2.SetDynamicResource(Label.TextColorProperty, "off-black");
            termsStack.Children.Add(can_profile_SignUpOptions_labelBottomPart2);

            can_profile_SignUpOptions_labelBottomPart3 = new CustomLabel
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Colors.SignUpOptionsBottomLabelHighLightColor,
                FontSize = FontSizes.Label2Fontsize,
                FontFamily = "Avenir Next",
                StyleId = "uit_profile_signupOptions_lblBottompart3",
                Margin = new Thickness(0, 2, 0, 0)
            };
            can_profile_SignUpOptions_labelBottomPart3.SetBinding(Label.TextProperty, "SignUpOptions_LabelBottomPart3");
            termsStack.Children.Add(can_profile_SignUpOptions_labelBottomPart3);

            cand_profile_uploadPhoto_TC_grid_otherThan_De.Children.Add(termsStack);

            res_can_candidate_onboarding_bottompart = new StackLayout
            {
                StyleId = "res_can_candidate_onboarding_bottompart",
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 2
            };
            Grid.SetRow(res_can_candidate_onboarding_bottompart, 2);
            Grid.SetColumn(res_can_candidate_onboarding_bottompart, 0);
            Grid.SetColumnSpan(res_can_candidate_onboarding_bottompart, 4);

            can_profile_SignUpOptions_labelBottomPart6 = new CustomLabel
            {
                FontSize = FontSizes.Label2Fontsize,
                FontFamily = "Avenir Next",
                StyleId = "uit_profile_signupOptions_lblBottompart6",
                Margin = new Thickness(0, 0, 0, -2)
            };
            can_profile_SignUpOptions_labelBottomPart6.SetBinding(Label.TextProperty, "SignUpOptions_LabelBottomPart6");
            can_profile_SignUpOptions_labelBottomPart6.SetDynamicResource(Label.TextColorProperty, "off-black");
            res_can_candidate_onboarding_bottompart.Children.Add(can_profile_SignUpOptions_labelBottomPart6);

            can_profile_SignUpOptions_labelBottomPart5 = new CustomLabel
            {
                TextColor = Colors.SignUpOptionsBottomLabelHighLightColor,
                FontSize = FontSizes.Label2Fontsize,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                StyleId = "uit_profile_signupOptions_lblBottompart5",
                Margin = new Thickness(0, 0, 0, -2)
            };
            can_profile_SignUpOptions_labelBottomPart5.SetBinding(Label.TextProperty, "SignUpOptions_LabelBottomPart5");
            res_can_candidate_onboarding_bottompart.Children.Add(can_profile_SignUpOptions_labelBottomPart5);

            can_profile_SignUpOptions_labelBottomPart7 = new CustomLabel
            {
                FontSize = FontSizes.Label2Fontsize,
                FontFamily = "Avenir Next",
                StyleId = "uit_profile_signupOptions_lblBottompart7",
                Margin = new Thickness(0, 0, 0, -2)
            };
            can_profile_SignUpOptions_labelBottomPart7.SetBinding(Label.TextProperty, "SignUpOptions_LabelBottomPart7");
            can_profile_SignUpOptions_labelBottomPart7.SetDynamicResource(Label.TextColorProperty, "off-black");
            res_can_candidate_onboarding_bottompart.Children.Add(can_profile_SignUpOptions_labelBottomPart7);

            cand_profile_uploadPhoto_TC_grid_otherThan_De.Children.Add(res_can_candidate_onboarding_bottompart);

            can_profile_SignUpOptions_labelBottomPart_PrivacyButton1 = new AndroidButton
            {
                StyleId = "can_profile_SignUpOptions_labelBottomPart_PrivacyButton1",
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(70, 0, 0, 0)
            };
            Grid.SetRow(can_profile_SignUpOptions_labelBottomPart_PrivacyButton1, 2);
            Grid.SetColumnSpan(can_profile_SignUpOptions_labelBottomPart_PrivacyButton1, 4);
            can_profile_SignUpOptions_labelBottomPart_PrivacyButton1.Clicked += GoToPrivacyPolicy;
            cand_profile_uploadPhoto_TC_grid_otherThan_De.Children.Add(can_profile_SignUpOptions_labelBottomPart_PrivacyButton1);

            cand_profile_uploadPhoto_childGrid.Children.Add(cand_profile_uploadPhoto_TC_grid_otherThan_De);

            var indicatorStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 1
            };
            Grid.SetColumn(indicatorStack, 1);
            Grid.SetRow(indicatorStack, 1);

            cand_profile_uploadPhoto_accInd = new ActivityIndicator
            {
                StyleId = "cand_profile_uploadPhoto_accInd",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                IsEnabled = false
            };
            indicatorStack.Children.Add(cand_profile_uploadPhoto_accInd);
            cand_profile_uploadPhoto_childGrid.Children.Add(indicatorStack);

            maingrid.Children.Add(cand_profile_uploadPhoto_childGrid);

            // Submit button
            cand_profile_onBoardPassword_btnGrid = new AndroidButton
            {
                HeightRequest = 10,
                FontSize = 14,
                TextColor = Color.White,
                BorderRadius = 0,
                FontAttributes = FontAttributes.Bold,
                StyleId = "uit_cand_profile_uploadPhoto_submitBtn"
            };
            Grid.SetRow(cand_profile_onBoardPassword_btnGrid, 6);
            cand_profile_onBoardPassword_btnGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "verditer");
            cand_profile_onBoardPassword_btnGrid.SetBinding(Button.TextProperty, "UploadPhotoSubmitBtnlabel");
            maingrid.Children.Add(cand_profile_onBoardPassword_btnGrid);

            scrollView.Content = maingrid;
            rootGrid.Children.Add(scrollView);

            // Language picker
            cand_supportLanguages = new MyPicker
            {
                IsVisible = false,
                BackgroundColor = Color.Red,
                TextColor = Color.Transparent,
                StyleId = "uit_can_profile_billingAddress_State"
            };
            cand_supportLanguages.Unfocused += UnfocusedItem;
            rootGrid.Children.Add(cand_supportLanguages);

            Contents = rootGrid;
        }

        /// <summary>
        /// Lays out a label, entry and underline in rows 0, 1 and 2, with 7% side margins: a
        /// 300-unit-wide grid gives about 21, 258 and 21.
        /// </summary>
        private static void AddEntryRowsAndColumns(Grid grid)
        {
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.4, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.5, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.86, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
        }

        /// <summary>
        /// Places the underline in row 2, column 1, which exists only after AddEntryRowsAndColumns
        /// has run on the target grid.
        /// </summary>
        private static BoxView CreateUnderline(string styleId)
        {
            var underline = new BoxView
            {
                HeightRequest = 1,
                WidthRequest = 300,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                StyleId = styleId
            };
            Grid.SetRow(underline, 2);
            Grid.SetColumn(underline, 1);
            return underline;
        }

        /// <summary>
        /// Calls the markup extension directly with no service provider.
        /// </summary>
        private static string Translate(string key)
        {
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        /// <summary>
        /// Looks up the page's resources first, then the application's. A key found in neither
        /// throws, as does a value that is not a Color.
        /// </summary>
        private Color FindColorResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (Color)value;
            return (Color)Application.Current.Resources[key];
        }
    }
}
