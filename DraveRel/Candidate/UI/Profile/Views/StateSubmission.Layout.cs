/*
 * Builds the state tax submission page in code as a three-row main grid. The rows hold a scrolling
 * form, an error label and a submit button. A loading spinner and a transparent overlay cover the
 * first two rows while IsLoadingVisible is true. The form shows either exempted payroll info or
 * marital-status and allowance inputs, switched by the TaxExempted and TaxNotExempted bindings.
 * Values travel through bindings on the binding context, and taps, toggles and clicks call this
 * class's handlers.
 */
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Models;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.Profile.Views
{
    public partial class StateSubmission : global::Core.Base.BaseView
    {
        private Grid mainGrid;
        private Grid can_profile_state_submission_MainGrid;
        private CustomLabel res_cand_instructions;
        private Switch can_state_submission_switch;
        private CustomLabel res_cand_state_payroll_info_main;
        private CustomLabel res_cand_StateCredits;
        private Grid maritalStatusGrid;
        private Image cand_state_submission_maritalStatus_checkBtn1;
        private Image cand_state_submission_maritalStatus_checkBtn2;
        private Image cand_state_submission_maritalStatus_checkBtn3;
        private EntryWithLabelAndBorder cand_state_submission_allowance_entry;
        private CustomLabel cand_profile_stateSubmission_ErrorLabel;
        private Grid cand_profile_stateSubmission_approveButtonGrid;
        private AndroidButton cand_profile_stateSubmission_approveButton;

        private static readonly Color PageBackground = Color.FromHex("#F5F9FC");

        private static string Translate(string key)
        {
            // Resolves a resource key by invoking TranslateExtension directly with a null service
            // provider, then casts the result to string.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        private static GridLength Star(double value)
        {
            return new GridLength(value, GridUnitType.Star);
        }

        private static BoxView CreateSeparator()
        {
            var separator = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1d
            };
            // A dynamic resource, so the separator follows later changes to the "zircon" entry.
            separator.SetDynamicResource(VisualElement.BackgroundColorProperty, "zircon");
            return separator;
        }

        private static Grid CreateMarginColumnsGrid()
        {
            // Produces 5%/90%/5% star columns with content meant for column 1; on a 400-wide grid
            // that is 20, 360 and 20.
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.05) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.9) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.05) });
            return grid;
        }

        /// <summary>
        /// Builds one tappable option row with a check image and a translated label. The caller
        /// supplies the image so its field refers to the instance placed on screen.
        /// </summary>
        private StackLayout CreateMaritalStatusOption(Image checkImage, string imageSourcePath, string checkStyleId,
            string gestureStyleId, EventHandler tapped, string textKey)
        {
            var option = new StackLayout { Orientation = StackOrientation.Horizontal };

            var tap = new TapGestureRecognizer { StyleId = gestureStyleId };
            // Binding to "." sends the row's own binding context as the tap's command parameter.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            tap.Tapped += tapped;
            option.GestureRecognizers.Add(tap);

            checkImage.SetBinding(Image.SourceProperty, imageSourcePath);
            checkImage.BackgroundColor = Color.Transparent;
            checkImage.WidthRequest = 16d;
            checkImage.HeightRequest = 16d;
            checkImage.StyleId = checkStyleId;
            checkImage.HorizontalOptions = LayoutOptions.Center;
            checkImage.VerticalOptions = LayoutOptions.Center;
            option.Children.Add(checkImage);

            var label = new CustomLabel
            {
                FontFamily = "Avenir Next",
                FontSize = 13d,
                Text = Translate(textKey),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            label.SetDynamicResource(Label.TextColorProperty, "off-black");
            option.Children.Add(label);

            return option;
        }

        /// <summary>
        /// Creates every field before building the tree, and assigns Contents only after all
        /// children are attached.
        /// </summary>
        private void InitializeComponent()
        {
            mainGrid = new Grid();
            can_profile_state_submission_MainGrid = new Grid();
            res_cand_instructions = new CustomLabel();
            can_state_submission_switch = new Switch();
            res_cand_state_payroll_info_main = new CustomLabel();
            res_cand_StateCredits = new CustomLabel();
            maritalStatusGrid = CreateMarginColumnsGrid();
            cand_state_submission_maritalStatus_checkBtn1 = new Image();
            cand_state_submission_maritalStatus_checkBtn2 = new Image();
            cand_state_submission_maritalStatus_checkBtn3 = new Image();
            cand_state_submission_allowance_entry = new EntryWithLabelAndBorder();
            cand_profile_stateSubmission_ErrorLabel = new CustomLabel();
            cand_profile_stateSubmission_approveButtonGrid = new Grid();
            cand_profile_stateSubmission_approveButton = new AndroidButton();

            mainGrid.StyleId = "mainGrid";
            can_profile_state_submission_MainGrid.StyleId = "can_profile_state_submission_MainGrid";
            res_cand_instructions.StyleId = "res_cand_instructions";
            res_cand_state_payroll_info_main.StyleId = "res_cand_state_payroll_info_main";
            maritalStatusGrid.StyleId = "maritalStatusGrid";
            cand_state_submission_allowance_entry.StyleId = "cand_state_submission_allowance_entry";
            cand_profile_stateSubmission_ErrorLabel.StyleId = "cand_profile_stateSubmission_ErrorLabel";

            // Page header
            HeadingValue = Translate("res_cand_profile_state_submission_heading");
            SetValue(global::Core.Base.BaseView.IsLeftBarButtonVisibleProperty, true);
            SetValue(global::Core.Base.BaseView.IsRightBarButtonVisibleProperty, false);
            var backIcon = new IconView();
            backIcon.SetValue(IconView.SourceProperty, "chevron_left_black.svg");
            backIcon.SetValue(IconView.SizeProperty, 16d);
            SetValue(global::Core.Base.BaseView.LeftNavBarIconProperty, backIcon);

            mainGrid.RowSpacing = 0d;
            mainGrid.BackgroundColor = Color.White;
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = Star(0.91) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = Star(0.09) });

            var scrollView = new ScrollView { VerticalOptions = LayoutOptions.Fill };
            Grid.SetRow(scrollView, 0);

            var contentGrid = can_profile_state_submission_MainGrid;
            contentGrid.BackgroundColor = PageBackground;
            contentGrid.RowSpacing = 0d;
            contentGrid.VerticalOptions = LayoutOptions.Fill;
            for (int row = 0; row < 6; row++)
            {
                contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            // Instructions
            var instructionsGrid = new Grid
            {
                HeightRequest = 80d,
                HorizontalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(instructionsGrid, 0);
            instructionsGrid.RowDefinitions.Add(new RowDefinition { Height = Star(0.99) });
            instructionsGrid.RowDefinitions.Add(new RowDefinition { Height = Star(0.01) });
            instructionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.05) });
            instructionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.9) });
            instructionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.05) });

            res_cand_instructions.FontFamily = "Avenir Next";
            res_cand_instructions.FontSize = 14d;
            Grid.SetColumn(res_cand_instructions, 1);
            Grid.SetRow(res_cand_instructions, 0);
            res_cand_instructions.HorizontalOptions = LayoutOptions.Center;
            res_cand_instructions.VerticalOptions = LayoutOptions.Center;
            res_cand_instructions.HorizontalTextAlignment = TextAlignment.Center;
            var infoTap = new TapGestureRecognizer();
            infoTap.Tapped += Handle_InfoTapped;
            res_cand_instructions.GestureRecognizers.Add(infoTap);
            instructionsGrid.Children.Add(res_cand_instructions);

            var instructionsSeparator = CreateSeparator();
            Grid.SetColumn(instructionsSeparator, 0);
            Grid.SetColumnSpan(instructionsSeparator, 3);
            Grid.SetRow(instructionsSeparator, 1);
            instructionsGrid.Children.Add(instructionsSeparator);
            contentGrid.Children.Add(instructionsGrid);

            // State name
            var stateLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HeightRequest = 60d,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0d,
                BackgroundColor = Color.White
            };
            Grid.SetRow(stateLayout, 1);

            var stateGrid = new Grid
            {
                HeightRequest = 70d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0d,
                ColumnSpacing = 0d
            };
            Grid.SetRow(stateGrid, 0);
            stateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.05) });
            stateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.45) });
            stateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.45) });
            stateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.05) });

            var stateCaption = new CustomLabelBold
            {
                FontFamily = "AvenirNext-Medium",
                FontSize = 15d,
                Text = Translate("res_cli_profile_billingAddress_stateNameLabel"),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };
            Grid.SetColumn(stateCaption, 1);
            stateGrid.Children.Add(stateCaption);

            var stateValue = new CustomLabelBold
            {
                FontFamily = "AvenirNext-Medium",
                FontSize = 15d,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };
            Grid.SetColumn(stateValue, 2);
            stateValue.SetBinding(Label.TextProperty, "StateText");
            stateGrid.Children.Add(stateValue);

            stateLayout.Children.Add(stateGrid);
            stateLayout.Children.Add(CreateSeparator());
            contentGrid.Children.Add(stateLayout);

            // Tax exemption switch
            var exemptLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HeightRequest = 60d,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0d,
                BackgroundColor = Color.White
            };
            Grid.SetRow(exemptLayout, 2);

            var exemptGrid = new Grid
            {
                HeightRequest = 70d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0d,
                ColumnSpacing = 0d
            };
            Grid.SetRow(exemptGrid, 0);
            exemptGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.05) });
            exemptGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.75) });
            exemptGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.15) });
            exemptGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.05) });

            var exemptCaption = new CustomLabelBold
            {
                FontFamily = "AvenirNext-Medium",
                FontSize = 15d,
                Text = Translate("res_cand_profile_state_exempt"),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };
            Grid.SetColumn(exemptCaption, 1);
            exemptGrid.Children.Add(exemptCaption);

            Grid.SetColumn(can_state_submission_switch, 2);
            can_state_submission_switch.Toggled += TaxSwitch_Toggled;
            can_state_submission_switch.HorizontalOptions = LayoutOptions.End;
            can_state_submission_switch.VerticalOptions = LayoutOptions.Center;
            can_state_submission_switch.Scale = 1d;
            can_state_submission_switch.StyleId = "uit_candidate_state_submission_switch";
            exemptGrid.Children.Add(can_state_submission_switch);

            exemptLayout.Children.Add(exemptGrid);
            exemptLayout.Children.Add(CreateSeparator());
            contentGrid.Children.Add(exemptLayout);

            // Exempted payroll info
            var exemptedGrid = CreateMarginColumnsGrid();
            Grid.SetRow(exemptedGrid, 3);
            exemptedGrid.BackgroundColor = PageBackground;
            exemptedGrid.SetBinding(VisualElement.IsVisibleProperty, "TaxExempted");
            exemptedGrid.Margin = new Thickness(0d, 0d, 0d, 50d);

            var exemptedLayout = new StackLayout { Orientation = StackOrientation.Vertical };
            Grid.SetColumn(exemptedLayout, 1);
            res_cand_state_payroll_info_main.FontFamily = "Avenir Next";
            res_cand_state_payroll_info_main.FontSize = 14d;
            res_cand_state_payroll_info_main.Margin = new Thickness(0d, 10d, 0d, 0d);
            exemptedLayout.Children.Add(res_cand_state_payroll_info_main);
            exemptedGrid.Children.Add(exemptedLayout);
            contentGrid.Children.Add(exemptedGrid);

            // Signature
            var signatureGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                RowSpacing = 0d,
                ColumnSpacing = 0d,
                HeightRequest = 150d
            };
            Grid.SetRow(signatureGrid, 5);
            signatureGrid.RowDefinitions.Add(new RowDefinition { Height = Star(0.05) });
            signatureGrid.RowDefinitions.Add(new RowDefinition { Height = Star(0.9) });
            signatureGrid.RowDefinitions.Add(new RowDefinition { Height = Star(0.05) });
            signatureGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.05) });
            signatureGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.9) });
            signatureGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(0.05) });

            var signature = new SignatureControl();
            signature.SetBinding(SignatureControl.ESignatureProperty, "ESignature");
            Grid.SetRow(signature, 1);
            Grid.SetColumn(signature, 1);
            signatureGrid.Children.Add(signature);
            contentGrid.Children.Add(signatureGrid);

            // Not exempted details
            var detailsGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0d,
                ColumnSpacing = 0d,
                BackgroundColor = Color.White
            };
            Grid.SetRow(detailsGrid, 4);
            detailsGrid.SetBinding(VisualElement.IsVisibleProperty, "TaxNotExempted");
            for (int row = 0; row < 5; row++)
            {
                detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            var maritalHeadingGrid = CreateMarginColumnsGrid();
            Grid.SetRow(maritalHeadingGrid, 0);
            maritalHeadingGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            maritalHeadingGrid.VerticalOptions = LayoutOptions.FillAndExpand;
            maritalHeadingGrid.RowSpacing = 0d;
            maritalHeadingGrid.ColumnSpacing = 0d;
            maritalHeadingGrid.BackgroundColor = PageBackground;
            maritalHeadingGrid.RowDefinitions.Add(new RowDefinition { Height = Star(0.3) });
            maritalHeadingGrid.RowDefinitions.Add(new RowDefinition { Height = Star(0.4) });
            maritalHeadingGrid.RowDefinitions.Add(new RowDefinition { Height = Star(0.3) });

            Grid.SetRow(res_cand_StateCredits, 1);
            Grid.SetColumn(res_cand_StateCredits, 1);
            res_cand_StateCredits.HorizontalTextAlignment = TextAlignment.Center;
            res_cand_StateCredits.HorizontalOptions = LayoutOptions.Start;
            res_cand_StateCredits.VerticalOptions = LayoutOptions.Center;
            res_cand_StateCredits.VerticalTextAlignment = TextAlignment.Center;
            res_cand_StateCredits.FontFamily = "Avenir Next";
            res_cand_StateCredits.FontSize = 15d;
            res_cand_StateCredits.Text = Translate("res_cand_FedaralW4MaritalStatusHeadingText");
            res_cand_StateCredits.StyleId = "uit_cand_state_submission_maritalStatus_headingLabel";
            maritalHeadingGrid.Children.Add(res_cand_StateCredits);

            var maritalHeadingSeparator = CreateSeparator();
            Grid.SetRow(maritalHeadingSeparator, 2);
            Grid.SetColumn(maritalHeadingSeparator, 0);
            Grid.SetColumnSpan(maritalHeadingSeparator, 3);
            maritalHeadingSeparator.VerticalOptions = LayoutOptions.End;
            maritalHeadingGrid.Children.Add(maritalHeadingSeparator);
            detailsGrid.Children.Add(maritalHeadingGrid);

            Grid.SetRow(maritalStatusGrid, 2);
            maritalStatusGrid.RowSpacing = 0d;
            maritalStatusGrid.ColumnSpacing = 0d;
            maritalStatusGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            maritalStatusGrid.VerticalOptions = LayoutOptions.FillAndExpand;

            var maritalOptions = new StackLayout
            {
                Spacing = 10d,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(maritalOptions, 1);

            var singleOption = CreateMaritalStatusOption(cand_state_submission_maritalStatus_checkBtn1, "ImageSource",
                "uit_cand_state_submission_maritalStatus_checkBtn1",
                "uit_cand_state_submission_maritalStatus_checkBtn1_gestures", CheckBoxTapped,
                "res_cand_profile_bankAccountDetails_civilStatus_single");
            singleOption.Margin = new Thickness(0d, 10d, 0d, 0d);
            maritalOptions.Children.Add(singleOption);

            var singleSeparator = CreateSeparator();
            singleSeparator.VerticalOptions = LayoutOptions.End;
            maritalOptions.Children.Add(singleSeparator);

            maritalOptions.Children.Add(CreateMaritalStatusOption(cand_state_submission_maritalStatus_checkBtn2, "ImageSource1",
                "uit_cand_state_submission_maritalStatus_checkBtn2",
                "uit_cand_state_submission_maritalStatus_checkBtn2_gestures", CheckBoxTapped1,
                "res_cand_profile_bankAccountDetails_civilStatus_married"));

            var marriedSeparator = CreateSeparator();
            marriedSeparator.VerticalOptions = LayoutOptions.End;
            maritalOptions.Children.Add(marriedSeparator);

            maritalOptions.Children.Add(CreateMaritalStatusOption(cand_state_submission_maritalStatus_checkBtn3, "ImageSource2",
                "uit_cand_state_submission_maritalStatus_checkBtn3",
                "uit_cand_state_submission_maritalStatus_checkBtn3_gestures", CheckBoxTapped2,
                "res_cand_profile_bankAccountDetails_civilStatus_marriedFilingSeparately"));

            maritalStatusGrid.Children.Add(maritalOptions);
            detailsGrid.Children.Add(maritalStatusGrid);

            var maritalSeparator = CreateSeparator();
            maritalSeparator.Margin = new Thickness(0d, 10d, 0d, 0d);
            Grid.SetRow(maritalSeparator, 3);
            maritalSeparator.VerticalOptions = LayoutOptions.End;
            detailsGrid.Children.Add(maritalSeparator);

            Grid.SetRow(cand_state_submission_allowance_entry, 4);
            cand_state_submission_allowance_entry.EnableCurrencyFormatting = false;
            cand_state_submission_allowance_entry.LabelText = Translate("res_cand_stateSubmissionAllowanceText");
            cand_state_submission_allowance_entry.SetBinding(EntryWithLabelAndBorder.EntryTextValueProperty, "Allowance");
            cand_state_submission_allowance_entry.SetBinding(EntryWithLabelAndBorder.IsValidValueProperty, "IsValidAllowance");
            detailsGrid.Children.Add(cand_state_submission_allowance_entry);

            var additionalAmountEntry = new EntryWithLabelAndBorder { EnableCurrencyFormatting = true };
            Grid.SetRow(additionalAmountEntry, 5);
            additionalAmountEntry.LabelText = Translate("res_cand_FedaralW4AdditionalAmountText");
            additionalAmountEntry.SetBinding(EntryWithLabelAndBorder.CurrencyProperty, "DisplayCurrency");
            additionalAmountEntry.SetBinding(EntryWithLabelAndBorder.EntryTextValueProperty, "AdditionalAllowances");
            additionalAmountEntry.SetBinding(EntryWithLabelAndBorder.IsValidValueProperty, "IsValidAdditionalAllowances");
            detailsGrid.Children.Add(additionalAmountEntry);

            contentGrid.Children.Add(detailsGrid);

            scrollView.Content = contentGrid;
            mainGrid.Children.Add(scrollView);

            // Error label
            cand_profile_stateSubmission_ErrorLabel.TextColor = Color.Red;
            cand_profile_stateSubmission_ErrorLabel.Text = Translate("res_cand_AllowanceErrorText");
            Grid.SetRow(cand_profile_stateSubmission_ErrorLabel, 1);
            cand_profile_stateSubmission_ErrorLabel.BackgroundColor = PageBackground;
            cand_profile_stateSubmission_ErrorLabel.FontSize = global::DraveRel.Utilities.FontSizes.Label2Fontsize;
            cand_profile_stateSubmission_ErrorLabel.SetBinding(VisualElement.IsVisibleProperty, "IsErrorLabelVisible");
            mainGrid.Children.Add(cand_profile_stateSubmission_ErrorLabel);

            // Submit button
            Grid.SetRow(cand_profile_stateSubmission_approveButtonGrid, 2);
            cand_profile_stateSubmission_approveButtonGrid.BackgroundColor = global::DraveRel.Utilities.Colors.Transparent;
            cand_profile_stateSubmission_approveButtonGrid.ColumnSpacing = 0d;
            cand_profile_stateSubmission_approveButtonGrid.StyleId = "uit_can_state_submission_approve_btn_grid";

            var approveButton = cand_profile_stateSubmission_approveButton;
            approveButton.TextColor = global::DraveRel.Utilities.Colors.WhiteColor;
            approveButton.VerticalOptions = LayoutOptions.Fill;
            approveButton.HorizontalOptions = LayoutOptions.Fill;
            approveButton.FontSize = global::DraveRel.Utilities.FontSizes.ButtonFontsize;
            approveButton.FontAttributes = FontAttributes.Bold;
            approveButton.FontFamily = "Avenir Next";
            approveButton.SetDynamicResource(VisualElement.BackgroundColorProperty, "verditer");
            approveButton.StyleId = "uit_cand_profile_stateSubmission_approveButton";
#pragma warning disable CS0618
            approveButton.SetValue(Button.BorderRadiusProperty, 0);
#pragma warning restore CS0618
            approveButton.Text = Translate("res_cd_jobcontract_Submitbtn");
            approveButton.Clicked += NextButtonTapped;
            approveButton.SetBinding(VisualElement.IsEnabledProperty, "IsSubmitButtonEnabled");
            cand_profile_stateSubmission_approveButtonGrid.Children.Add(approveButton);
            mainGrid.Children.Add(cand_profile_stateSubmission_approveButtonGrid);

            // Loading indicator
            var loadingIndicator = new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent
            };
            Grid.SetRow(loadingIndicator, 0);
            Grid.SetRowSpan(loadingIndicator, 2);
            loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsLoadingVisible");
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoadingVisible");
            loadingIndicator.SetBinding(VisualElement.IsEnabledProperty, "IsLoadingVisible");
            mainGrid.Children.Add(loadingIndicator);

            var loadingOverlay = new Grid
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            loadingOverlay.SetBinding(VisualElement.IsVisibleProperty, "IsLoadingVisible");
            Grid.SetRow(loadingOverlay, 0);
            Grid.SetRowSpan(loadingOverlay, 2);
            mainGrid.Children.Add(loadingOverlay);

            Contents = mainGrid;
        }
    }
}
