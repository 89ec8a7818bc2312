/*
 * Builds the verification-code page in code as a twelve-row proportional grid. From top to bottom
 * it holds a header bar, the bound phone number, four single-digit entries, a hidden error line,
 * the "not received" and edit-number prompts, the resend controls and a continue button. Grid
 * children added later draw above earlier ones, so the overlay grids and the loading indicator are
 * added last.
 */
using System;
using DraveRel.Candidate;
using DraveRel.Candidate.UI.Profile.ViewModels;
using Core.Base;
using DraveRel.Core.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Utilities;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]   
    public partial class OTPSingleScreen : BaseView
    {
        #region Layout
        private Grid parentGrid;
        private GradientView backgroundNavigation;
        private Grid TopNavigationGrid;
        private IconView cand_profile_otpscreen_backBtnImage;
        private AndroidButton cand_profile_otpscreen_backBtn;
        private AndroidButton cand_profile_otpscreen_continueBtn;
        private AndroidButton cand_profile_otpscreen_editnumberBtn;
        private AndroidButtonText cand_profile_otpscreen_resendBtn;
        private CustomLabelBold cand_profile_otpscreen_headingLabel;
        private CustomLabel cand_profile_otpscreen_phoneNumLabel;
        private CustomLabel cand_profile_otpscreen_errorLabel;
        private CustomLabel cand_profile_otpscreen_didnotGetLabel;
        private CustomLabel cand_profile_otpscreen_resendBtnlbl;
        /// <summary>
        /// The countdown stack and the resend button share row 9. Their visibility is bound
        /// separately to CountDownTimerVisible and ResendVisible.
        /// </summary>
        private CustomLabel cand_profile_otpscreen_resendCount;
        private BoxView cand_profile_otpscreen_otpseparator;
        private BoxView cand_profile_otpscreen_seperatorBoxView;
        /// <summary>
        /// Underlines sit in the same columns as their code boxes and are pinned to the cell bottom
        /// by EndAndExpand.
        /// </summary>
        private BoxView cand_profile_otp1separator;
        private BoxView cand_profile_otp2separator;
        private BoxView cand_profile_otp3separator;
        private BoxView cand_profile_otp4separator;
        /// <summary>
        /// The digit entries occupy the odd columns 1, 3, 5 and 7 of the nine-column code grid. The
        /// 0.015-star even columns between them act as gaps.
        /// </summary>
        private MyEntryNoBorder codeBox1;
        private MyEntryNoBorder codeBox2;
        private MyEntryNoBorder codeBox3;
        private MyEntryNoBorder codeBox4;
        private StackLayout can_otpscreen_countdown_Stack;
        /// <summary>
        /// The indicator spans rows 0 to 10. The transparent block grid added after it spans all 12
        /// rows and covers the page whenever Loading is true.
        /// </summary>
        private ActivityIndicator otpscreenloading;
        #endregion

        /// <summary>
        /// The row star heights add up to exactly 1.0, so each value is a share of the page height.
        /// For example, row 10 takes 28.1%.
        /// </summary>
        private void InitializeComponent()
        {
            AutomationId = ProvideText(new AutomationExtension { Text = "res_can_profile_otp_VerifyNumber" });

            parentGrid = new Grid
            {
                StyleId = "parentGrid",
                RowSpacing = 0,
                BackgroundColor = Colors.BackgroundGrey
            };
            foreach (var height in new[] { 0.100, 0.124, 0.002, 0.032, 0.090, 0.146, 0.031, 0.070, 0.002, 0.042, 0.281, 0.080 })
            {
                parentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(height, GridUnitType.Star) });
            }

            // Top navigation background
            backgroundNavigation = new GradientView
            {
                StyleId = "backgroundNavigation",
                EndColor = Colors.BackgroundEndColor,
                Horizontal = true,
                StartColor = (Color)Application.Current.Resources["emerald"],
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                AutomationId = "img_OTPSingleScreen_background"
            };
            Grid.SetRow(backgroundNavigation, 0);
            parentGrid.Children.Add(backgroundNavigation);

            TopNavigationGrid = new Grid { StyleId = "TopNavigationGrid" };
            Grid.SetRow(TopNavigationGrid, 0);
            TopNavigationGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.3, GridUnitType.Star) });
            TopNavigationGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.7, GridUnitType.Star) });

            cand_profile_otpscreen_backBtnImage = new IconView
            {
                Margin = new Thickness(21, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                StyleId = "uit_cand_profile_otpscreen_backBtnImage",
                AutomationId = "lbl_OTPSingleScreen_backBtn"
            };
            cand_profile_otpscreen_backBtnImage.SetValue(IconView.SourceProperty, "chevron_left_black.svg");
            cand_profile_otpscreen_backBtnImage.SetValue(IconView.SizeProperty, 16d);
            Grid.SetRow(cand_profile_otpscreen_backBtnImage, 1);
            TopNavigationGrid.Children.Add(cand_profile_otpscreen_backBtnImage);

            cand_profile_otpscreen_backBtn = new AndroidButton
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = Color.Transparent,
                WidthRequest = 50,
                StyleId = "uit_cand_profile_otpscreen_backBtn",
                AutomationId = "btn_OTPSingleScreen_backBtn"
            };
            Grid.SetRow(cand_profile_otpscreen_backBtn, 1);
            TopNavigationGrid.Children.Add(cand_profile_otpscreen_backBtn);

            cand_profile_otpscreen_headingLabel = new CustomLabelBold
            {
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                FontSize = FontSizes.MainHeadingFontsize,
                FontFamily = "AvenirNext-DemiBold",
                HorizontalOptions = LayoutOptions.Center,
                Text = Translate("res_can_profile_otp_VerifyNumber"),
                StyleId = "uit_cand_profile_otpscreen_headingLabel",
                AutomationId = "lbl_OTPSingleScreen_heading"
            };
            Grid.SetRow(cand_profile_otpscreen_headingLabel, 1);
            TopNavigationGrid.Children.Add(cand_profile_otpscreen_headingLabel);
            parentGrid.Children.Add(TopNavigationGrid);

            // Phone number
            var headingBox = new BoxView
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Color = Color.White,
                AutomationId = "boxVw_OTPSingleScreen_heading"
            };
            Grid.SetRow(headingBox, 1);
            parentGrid.Children.Add(headingBox);

            cand_profile_otpscreen_phoneNumLabel = new CustomLabel
            {
                Margin = new Thickness(21, 0),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 16,
                FontFamily = "Avenir Next",
                BackgroundColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                StyleId = "uit_profile_otpscreen_phoneNumLabel",
                LineBreakMode = LineBreakMode.WordWrap,
                AutomationId = "lbl_OTPSingleScreen_phoneNumber"
            };
            cand_profile_otpscreen_phoneNumLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
            cand_profile_otpscreen_phoneNumLabel.SetBinding(Label.TextProperty, "PhoneText");
            Grid.SetRow(cand_profile_otpscreen_phoneNumLabel, 1);
            parentGrid.Children.Add(cand_profile_otpscreen_phoneNumLabel);

            cand_profile_otpscreen_seperatorBoxView = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StyleId = "uit_profile_otpscreen_septrBox",
                AutomationId = "boxVw_OTPSingleScreen_phoneNumber"
            };
            cand_profile_otpscreen_seperatorBoxView.SetDynamicResource(BoxView.ColorProperty, "zircon");
            Grid.SetRow(cand_profile_otpscreen_seperatorBoxView, 2);
            parentGrid.Children.Add(cand_profile_otpscreen_seperatorBoxView);

            var topSpacerGrid = new Grid
            {
                BackgroundColor = Colors.BackgroundGrey,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0
            };
            Grid.SetRow(topSpacerGrid, 3);
            parentGrid.Children.Add(topSpacerGrid);

            // Code boxes
            var codeGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Colors.BackgroundGrey
            };
            Grid.SetRow(codeGrid, 4);
            foreach (var width in new[] { 0.168, 0.136, 0.015, 0.136, 0.015, 0.136, 0.015, 0.136, 0.168 })
            {
                codeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
            }

            codeBox1 = CreateCodeBox("Otp1", 1, "uit_code1", "entry_OTPSingleScreen_code1", TextChangeBoxOne);
            codeGrid.Children.Add(codeBox1);
            cand_profile_otp1separator = CreateCodeSeparator(1, "boxVw_OTPSingleScreen_otp1separator");
            codeGrid.Children.Add(cand_profile_otp1separator);

            codeBox2 = CreateCodeBox("Otp2", 3, "uit_code2", "entry_OTPSingleScreen_code2", TextChangeBoxTwo);
            codeGrid.Children.Add(codeBox2);
            cand_profile_otp2separator = CreateCodeSeparator(3, "boxVw_OTPSingleScreen_otp2separator2");
            codeGrid.Children.Add(cand_profile_otp2separator);

            codeBox3 = CreateCodeBox("Otp3", 5, "uit_code3", "entry_OTPSingleScreen_code3", TextChangeBoxThree);
            codeGrid.Children.Add(codeBox3);
            cand_profile_otp3separator = CreateCodeSeparator(5, "boxVw_OTPSingleScreen_otp3separator");
            codeGrid.Children.Add(cand_profile_otp3separator);

            codeBox4 = CreateCodeBox("Otp4", 7, "uit_code4", "entry_OTPSingleScreen_code4", TextChangeBoxFour);
            codeGrid.Children.Add(codeBox4);
            cand_profile_otp4separator = CreateCodeSeparator(7, "boxVw_OTPSingleScreen_otp4separator");
            codeGrid.Children.Add(cand_profile_otp4separator);

            parentGrid.Children.Add(codeGrid);

            // Error message
            var errorGrid = new Grid
            {
                BackgroundColor = Colors.BackgroundGrey,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0
            };
            Grid.SetRow(errorGrid, 5);

            cand_profile_otpscreen_errorLabel = new CustomLabel
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 13,
                FontFamily = "Avenir Next",
                TextColor = Color.Red,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Text = Translate("res_can_profile_otp_incorrectVerification"),
                StyleId = "uit_profile_otpscreen_errorLabel",
                IsVisible = false,
                Margin = new Thickness(10, 0),
                LineBreakMode = LineBreakMode.WordWrap,
                AutomationId = "lbl_OTPSingleScreen_errorLabel"
            };
            errorGrid.Children.Add(cand_profile_otpscreen_errorLabel);
            parentGrid.Children.Add(errorGrid);

            // Code not received
            var didNotGetGrid = new Grid
            {
                BackgroundColor = Colors.BackgroundGrey,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(didNotGetGrid, 6);

            cand_profile_otpscreen_didnotGetLabel = new CustomLabel
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 15,
                FontFamily = "Avenir Next",
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Text = Translate("res_can_profile_otp_codenotrevived"),
                StyleId = "uit_profile_otpscreen_didnotGetLabel",
                AutomationId = "lbl_OTPSingleScreen_didnotGet"
            };
            cand_profile_otpscreen_didnotGetLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
            didNotGetGrid.Children.Add(cand_profile_otpscreen_didnotGetLabel);
            parentGrid.Children.Add(didNotGetGrid);

            // Edit number
            var editNumberGrid = new Grid
            {
                BackgroundColor = Colors.BackgroundGrey,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(editNumberGrid, 7);

            cand_profile_otpscreen_editnumberBtn = new AndroidButton
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 13,
                FontFamily = "Avenir Next",
                Text = Translate("res_can_profile_otp_phoneedit"),
                BackgroundColor = Color.Transparent,
                StyleId = "uit_profile_otpscreen_editnumberBtn",
                AutomationId = "btn_OTPSingleScreen_editnumber"
            };
            cand_profile_otpscreen_editnumberBtn.SetDynamicResource(Button.TextColorProperty, "aqua-green");
            editNumberGrid.Children.Add(cand_profile_otpscreen_editnumberBtn);
            parentGrid.Children.Add(editNumberGrid);

            // Separator
            var separatorGrid = new Grid
            {
                ColumnSpacing = 0,
                BackgroundColor = Colors.BackgroundGrey
            };
            Grid.SetRow(separatorGrid, 8);
            separatorGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.067, GridUnitType.Star) });
            separatorGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.866, GridUnitType.Star) });
            separatorGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.067, GridUnitType.Star) });

            cand_profile_otpscreen_otpseparator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StyleId = "uit_profile_otpscreen_septrBox",
                AutomationId = "boxVw_OTPSingleScreen_septrBox"
            };
            cand_profile_otpscreen_otpseparator.SetDynamicResource(BoxView.ColorProperty, "zircon");
            Grid.SetColumn(cand_profile_otpscreen_otpseparator, 1);
            separatorGrid.Children.Add(cand_profile_otpscreen_otpseparator);
            parentGrid.Children.Add(separatorGrid);

            // Resend countdown
            var countdownGrid = new Grid
            {
                BackgroundColor = Colors.BackgroundGrey,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(countdownGrid, 9);

            can_otpscreen_countdown_Stack = new StackLayout
            {
                StyleId = "can_otpscreen_countdown_Stack",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0,
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Colors.BackgroundGrey
            };
            can_otpscreen_countdown_Stack.SetBinding(VisualElement.IsVisibleProperty, "CountDownTimerVisible");

            cand_profile_otpscreen_resendBtnlbl = new CustomLabel
            {
                FontFamily = "Avenir Next",
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                FontSize = 13,
                Text = Translate("res_can_profile_otp_countdowntext"),
                StyleId = "uit_profile_otpscreen_resendBtnlbl",
                TextColor = Color.Gray,
                AutomationId = "lbl_OTPSingleScreen_resend"
            };
            can_otpscreen_countdown_Stack.Children.Add(cand_profile_otpscreen_resendBtnlbl);

            cand_profile_otpscreen_resendCount = new CustomLabel
            {
                FontFamily = "Avenir Next",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 13,
                BackgroundColor = Color.Transparent,
                TextColor = Color.Gray,
                StyleId = "uit_profile_otpscreen_resendCount",
                AutomationId = "lbl_OTPSingleScreen_resendCount"
            };
            cand_profile_otpscreen_resendCount.SetBinding(Label.TextProperty, "ResendText");
            can_otpscreen_countdown_Stack.Children.Add(cand_profile_otpscreen_resendCount);

            countdownGrid.Children.Add(can_otpscreen_countdown_Stack);
            parentGrid.Children.Add(countdownGrid);

            cand_profile_otpscreen_resendBtn = new AndroidButtonText
            {
                FontFamily = "Avenir Next",
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                FontSize = 13,
                StyleId = "uit_profile_otpscreen_resendBtn",
                Text = Translate("res_can_profile_otp_resendtext"),
                AutomationId = "btn_OTPSingleScreen_resend"
            };
            cand_profile_otpscreen_resendBtn.SetDynamicResource(Button.TextColorProperty, "aqua-green");
            cand_profile_otpscreen_resendBtn.SetBinding(VisualElement.IsVisibleProperty, "ResendVisible");
            Grid.SetRow(cand_profile_otpscreen_resendBtn, 9);
            parentGrid.Children.Add(cand_profile_otpscreen_resendBtn);

            var bottomSpacerGrid = new Grid
            {
                BackgroundColor = Colors.BackgroundGrey,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0
            };
            Grid.SetRow(bottomSpacerGrid, 10);
            parentGrid.Children.Add(bottomSpacerGrid);

            // Continue
            var continueGrid = new Grid
            {
                BackgroundColor = Colors.BackgroundGrey,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(continueGrid, 11);

            cand_profile_otpscreen_continueBtn = new AndroidButton
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontFamily = "Avenir Next",
                TextColor = Colors.WhiteColor,
                FontSize = FontSizes.ButtonFontsize,
                Text = Translate("res_cand_OTPscreen2_continue"),
                StyleId = "uit_profile_otpscreen_continueBtn",
                BorderRadius = 0,
                AutomationId = "btn_OTPSingleScreen_continue"
            };
            cand_profile_otpscreen_continueBtn.SetDynamicResource(VisualElement.BackgroundColorProperty, "verditer");
            continueGrid.Children.Add(cand_profile_otpscreen_continueBtn);
            parentGrid.Children.Add(continueGrid);

            // Overlays
            var appleBlockGrid = new Grid
            {
                BackgroundColor = Colors.BackgroundGrey,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            appleBlockGrid.SetBinding(VisualElement.IsVisibleProperty, "AppleBlock");
            Grid.SetRow(appleBlockGrid, 0);
            Grid.SetRowSpan(appleBlockGrid, 12);
            parentGrid.Children.Add(appleBlockGrid);

            otpscreenloading = new ActivityIndicator
            {
                StyleId = "otpscreenloading",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                AutomationId = "indicator_OTPSingleScreen"
            };
            Grid.SetRow(otpscreenloading, 0);
            Grid.SetRowSpan(otpscreenloading, 11);
            otpscreenloading.SetBinding(ActivityIndicator.IsRunningProperty, "Loading");
            otpscreenloading.SetBinding(VisualElement.IsEnabledProperty, "Loading");
            otpscreenloading.SetBinding(VisualElement.IsVisibleProperty, "Loading");
            parentGrid.Children.Add(otpscreenloading);

            var loadingBlockGrid = new Grid
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            loadingBlockGrid.SetBinding(VisualElement.IsVisibleProperty, "Loading");
            Grid.SetRow(loadingBlockGrid, 0);
            Grid.SetRowSpan(loadingBlockGrid, 12);
            parentGrid.Children.Add(loadingBlockGrid);

            Content = parentGrid;
        }

        /// <summary>
        /// Creates one numeric digit entry in the given column. It is bound two-way to the
        /// view-model property named by path, so typing updates that property and model changes
        /// refill the box.
        /// </summary>
        private MyEntryNoBorder CreateCodeBox(string path, int column, string styleId, string automationId, EventHandler<TextChangedEventArgs> textChanged)
        {
            var codeBox = new MyEntryNoBorder
            {
                FontSize = 36,
                FontFamily = "AvenirNext-DemiBold",
                BackgroundColor = Colors.BackgroundGrey,
                HorizontalTextAlignment = TextAlignment.Center,
                Keyboard = Keyboard.Numeric,
                TextColor = Colors.BlackColor,
                Placeholder = "•",
                StyleId = styleId,
                AutomationId = automationId
            };
            Grid.SetColumn(codeBox, column);
            codeBox.SetDynamicResource(Entry.PlaceholderColorProperty, "zircon");
            codeBox.SetBinding(Entry.TextProperty, new Binding(path, BindingMode.TwoWay));
            codeBox.TextChanged += textChanged;
            // Every code box enables backspace handling and attaches the same Handle_OnBackspace
            // handler.
            codeBox.SetValue(MyEntryNoBorder.HandleBackSpacekeyProperty, true);
            codeBox.OnBackspace += Handle_OnBackspace;
            return codeBox;
        }

        private static BoxView CreateCodeSeparator(int column, string automationId)
        {
            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                StyleId = "uit_profile_otpscreen_septrBox",
                AutomationId = automationId
            };
            Grid.SetColumn(separator, column);
            separator.SetDynamicResource(BoxView.ColorProperty, "zircon");
            return separator;
        }

        private static string Translate(string key)
        {
            return ProvideText(new TranslateExtension { Text = key });
        }

        private static string ProvideText(IMarkupExtension extension)
        {
            // ProvideValue receives a null service provider, and its result is cast to string.
            return (string)extension.ProvideValue(null);
        }
    }
}
