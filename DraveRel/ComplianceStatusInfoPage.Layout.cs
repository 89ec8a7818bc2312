/*
 * Builds the compliance status page in code as a five-row grid, where several panels share row
 * three and bound visibility flags choose which one shows.
 */
using System.Collections.Generic;
using Core.Base;
using ImageCircle.Forms.Plugin.Abstractions;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DraveRel
{
    public partial class ComplianceStatusInfoPage : BaseView
    {
        public ComplianceStatusInfoPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Row star weights sum to 1, so the steps row gets 59% of the page height.
        /// </summary>
        private void InitializeComponent()
        {
            AutomationId = (string)((IMarkupExtension)new AutomationExtension { Text = "res_cand_compliance_main_heading" }).ProvideValue(null);

            mainGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.16, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.12, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.03, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.59, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.1, GridUnitType.Star) });

            // Page header
            var headerGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            Grid.SetRow(headerGrid, 0);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.05, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.75, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.2, GridUnitType.Star) });

            var headingStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 8,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(headingStack, 1);

            var statusImage = new Image
            {
                AutomationId = "img_ComplianceStatusInfoPage_Status",
                HeightRequest = 47,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 47
            };
            Grid.SetColumn(statusImage, 1);
            statusImage.SetBinding(Image.SourceProperty, "ComplianceStatusImage");
            headingStack.Children.Add(statusImage);

            cand_applycomplete_successapplied = new CustomLabelBold
            {
                AutomationId = "lbl_ComplianceStatusInfoPage_Heading",
                FontFamily = "AvenirNext-DemiBold",
                FontSize = 21,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.Center
            };
            cand_applycomplete_successapplied.SetBinding(Label.TextProperty, "PageHeading");
            cand_applycomplete_successapplied.SetDynamicResource(Label.TextColorProperty, "off-black");
            headingStack.Children.Add(cand_applycomplete_successapplied);
            headerGrid.Children.Add(headingStack);

            var helpIcon = new IconView
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 70
            };
            helpIcon.SetValue(IconView.SourceProperty, "navbar_help.svg");
            helpIcon.SetDynamicResource(IconView.ColorProperty, "emerald");
            helpIcon.SetValue(IconView.SizeProperty, 30d);
            Grid.SetColumn(helpIcon, 2);
            headerGrid.Children.Add(helpIcon);

            can_compliance_statusinfo_issuebtn = new AndroidButton
            {
                AutomationId = "btn_ComplianceStatusInfoPage_Help",
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.End,
                StyleId = "uit_compliance_statusinfo_issuebtn",
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 70
            };
            Grid.SetColumn(can_compliance_statusinfo_issuebtn, 2);
            can_compliance_statusinfo_issuebtn.Clicked += CandidateStatusInfoIssueButtonClicked;
            headerGrid.Children.Add(can_compliance_statusinfo_issuebtn);
            mainGrid.Children.Add(headerGrid);

            // Sub heading with profile image and progress indicators
            var subHeaderGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            Grid.SetRow(subHeaderGrid, 1);
            subHeaderGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "off-black");
            subHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.07, GridUnitType.Star) });
            subHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.07, GridUnitType.Star) });

            var subHeadingGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(subHeadingGrid, 1);
            subHeadingGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.7, GridUnitType.Star) });
            subHeadingGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.7, GridUnitType.Star) });
            subHeadingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.86, GridUnitType.Star) });
            subHeadingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.11, GridUnitType.Star) });

            res_cand_candjobcompliance_profilereachedlbl = new CustomLabel
            {
                AutomationId = "lbl_ComplianceStatusInfoPage_SubHeading",
                FontFamily = "Avenir Next",
                FontSize = 15,
                HorizontalOptions = LayoutOptions.End,
                LineBreakMode = LineBreakMode.WordWrap,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(res_cand_candjobcompliance_profilereachedlbl, 0);
            Grid.SetRowSpan(res_cand_candjobcompliance_profilereachedlbl, 2);
            Grid.SetColumn(res_cand_candjobcompliance_profilereachedlbl, 0);
            res_cand_candjobcompliance_profilereachedlbl.SetBinding(Label.TextProperty, "SubHeading");
            subHeadingGrid.Children.Add(res_cand_candjobcompliance_profilereachedlbl);
            subHeaderGrid.Children.Add(subHeadingGrid);

            circleimagegrid = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
            Grid.SetColumn(circleimagegrid, 0);
            circleimagegrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.06, GridUnitType.Star) });
            circleimagegrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.27, GridUnitType.Star) });
            circleimagegrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.09, GridUnitType.Star) });
            circleimagegrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.1, GridUnitType.Star) });
            circleimagegrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.05, GridUnitType.Star) });
            circleimagegrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.1, GridUnitType.Star) });
            circleimagegrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.05, GridUnitType.Star) });
            circleimagegrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.1, GridUnitType.Star) });
            circleimagegrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.1, GridUnitType.Star) });

            can_applycompletetemp_img = new CircleImage
            {
                Aspect = Aspect.AspectFit,
                AutomationId = "img_ComplianceStatusInfoPage_ProfileImage",
                HeightRequest = 47,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(can_applycompletetemp_img, 0);
            Grid.SetColumnSpan(can_applycompletetemp_img, 3);
            can_applycompletetemp_img.SetBinding(Image.SourceProperty, "ProfileImage");
            circleimagegrid.Children.Add(can_applycompletetemp_img);

            can_applycomplete_img1 = new Image
            {
                AutomationId = "img_ComplianceStatusInfoPage_Indicator1",
                HeightRequest = 10,
                Source = "applyindicatoryellow.png"
            };
            Grid.SetColumn(can_applycomplete_img1, 3);
            circleimagegrid.Children.Add(can_applycomplete_img1);

            can_applycomplete_img2 = new Image
            {
                AutomationId = "img_ComplianceStatusInfoPage_Indicator2",
                HeightRequest = 10,
                Source = "applyindicatoryellow.png"
            };
            Grid.SetColumn(can_applycomplete_img2, 5);
            circleimagegrid.Children.Add(can_applycomplete_img2);

            can_applycomplete_img3 = new Image
            {
                AutomationId = "img_ComplianceStatusInfoPage_Indicator3",
                HeightRequest = 10,
                Source = "applyindicatoryellow.png"
            };
            Grid.SetColumn(can_applycomplete_img3, 7);
            circleimagegrid.Children.Add(can_applycomplete_img3);
            subHeaderGrid.Children.Add(circleimagegrid);
            mainGrid.Children.Add(subHeaderGrid);

            // Background
            var backgroundImage = new Image
            {
                Aspect = Aspect.Fill,
                AutomationId = "img_ComplianceStatusInfoPage_OrderConfirmation",
                Source = "orderconfirmationbg.png"
            };
            Grid.SetRow(backgroundImage, 2);
            Grid.SetRowSpan(backgroundImage, 3);
            mainGrid.Children.Add(backgroundImage);

            var spacerGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(spacerGrid, 2);
            spacerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.10, GridUnitType.Star) });
            spacerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.90, GridUnitType.Star) });
            mainGrid.Children.Add(spacerGrid);

            // Steps list
            var stepsGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(15, 0, 15, 0)
            };
            Grid.SetRow(stepsGrid, 3);
            Grid.SetRowSpan(stepsGrid, 2);
            stepsGrid.SetBinding(VisualElement.IsVisibleProperty, "IsStepsVisible");

            var listStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent
            };

            listView = new MyListView
            {
                AutomationId = "listVw_ComplianceStatusInfoPage_Steps",
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsPullToRefreshEnabled = false
            };
            listView.SetBinding(MyListView.ItemsSourceProperty, "ListData");
            listView.IsScrollable = true;
            listView.SeparatorVisibility = SeparatorVisibility.None;
            listView.SelctionEnable = false;
            listView.VerticalOptions = LayoutOptions.FillAndExpand;

            var listHeaderGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = false
            };
            listHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.015, GridUnitType.Star) });
            listHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.97, GridUnitType.Star) });
            listHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.015, GridUnitType.Star) });

            var hiddenHeaderTrigger = new Trigger(typeof(Grid))
            {
                Property = VisualElement.IsVisibleProperty,
                Value = "False"
            };
            hiddenHeaderTrigger.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 0d });
            listHeaderGrid.Triggers.Add(hiddenHeaderTrigger);

            var listHeaderStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Spacing = 0
            };
            Grid.SetColumn(listHeaderStack, 1);

            var listHeaderSpacer = new BoxView
            {
                BackgroundColor = Color.Transparent,
                HeightRequest = 8
            };
            listHeaderStack.Children.Add(listHeaderSpacer);

            var statusHeadGrid = new Grid
            {
                BackgroundColor = Color.Transparent,
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            statusHeadGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.9, GridUnitType.Star) });
            statusHeadGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.1, GridUnitType.Star) });

            var statusHeadLabel = new CustomLabel
            {
                AutomationId = "lbl_ComplianceStatusInfoPage_StatusHeadText",
                FontSize = 13
            };
            Grid.SetColumn(statusHeadLabel, 0);
            statusHeadLabel.Text = (string)((IMarkupExtension)new TranslateExtension { Text = "res_cand_compliance_i9statusheadText" }).ProvideValue(null);
            statusHeadLabel.TextColor = Color.White;
            statusHeadGrid.Children.Add(statusHeadLabel);

            can_applycomplete_list_info_image = new IconView
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                AutomationId = "img_ComplianceStatusInfoPage_Info"
            };
            can_applycomplete_list_info_image.SetValue(IconView.SizeProperty, 25d);
            Grid.SetColumn(can_applycomplete_list_info_image, 1);
            can_applycomplete_list_info_image.SetValue(IconView.ColorProperty, Colors.WhiteColor);
            can_applycomplete_list_info_image.SetValue(IconView.SourceProperty, "Info.svg");
            statusHeadGrid.Children.Add(can_applycomplete_list_info_image);

            var infoButton = new AndroidButton
            {
                HorizontalOptions = LayoutOptions.End,
                AutomationId = "btn_ComplianceStatusInfoPage_Info",
                BackgroundColor = Color.Transparent,
                HeightRequest = 40,
                WidthRequest = 70
            };
            Grid.SetColumn(infoButton, 0);
            Grid.SetColumnSpan(infoButton, 2);
            infoButton.Clicked += Handle_InfoBtn_Clicked;
            infoButton.SetBinding(Button.CommandParameterProperty, ".");
            statusHeadGrid.Children.Add(infoButton);
            listHeaderStack.Children.Add(statusHeadGrid);
            listHeaderGrid.Children.Add(listHeaderStack);
            listView.Header = listHeaderGrid;

            var stepTemplate = new DataTemplate();
            var stepTemplateLoader = new ComplianceStepTemplate
            {
                parentValues = new object[] { stepTemplate, listView, listStack, stepsGrid, mainGrid, this },
                root = this
            };
            ((IDataTemplate)stepTemplate).LoadTemplate = stepTemplateLoader.LoadDataTemplate;
            listView.ItemTemplate = stepTemplate;

            // List footer
            FooterWrapper = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent
            };

            var moreInfoGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 20),
                BackgroundColor = Color.Transparent
            };
            moreInfoGrid.SetBinding(VisualElement.IsVisibleProperty, "IsStepsVisible");
            moreInfoGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.30, GridUnitType.Star) });
            moreInfoGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.60, GridUnitType.Star) });
            moreInfoGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.10, GridUnitType.Star) });
            moreInfoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.23, GridUnitType.Star) });
            moreInfoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.79, GridUnitType.Star) });
            moreInfoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.06, GridUnitType.Star) });

            var moreInfoPlaceholder = new Grid
            {
                BackgroundColor = Color.Transparent,
                IsVisible = true,
                HeightRequest = 20,
                WidthRequest = 150,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(moreInfoPlaceholder, 1);
            Grid.SetColumn(moreInfoPlaceholder, 1);
            moreInfoGrid.Children.Add(moreInfoPlaceholder);

            more_infoButton = new CustomLabel
            {
                AutomationId = "lbl_ComplianceStatusInfoPage_MoreInfo",
                BackgroundColor = Color.Transparent,
                FontFamily = "Avenir Next",
                FontSize = 14,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetRow(more_infoButton, 1);
            Grid.SetColumn(more_infoButton, 1);
            more_infoButton.SetValue(CustomLabel.IsUnderlinedProperty, true);
            more_infoButton.SetBinding(VisualElement.IsVisibleProperty, "MoreButtonVisible");
            more_infoButton.Margin = new Thickness(-5, 0, 0, 0);
            more_infoButton.Text = (string)((IMarkupExtension)new TranslateExtension { Text = "res_cand_i9Form_tap_more_info" }).ProvideValue(null);
            more_infoButton.TextColor = Color.White;
            more_infoButton.VerticalOptions = LayoutOptions.Start;
            more_infoButton.WidthRequest = 150;
            var moreInfoTap = new TapGestureRecognizer();
            moreInfoTap.Tapped += MoreInfo_clicked;
            moreInfoTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            more_infoButton.GestureRecognizers.Add(moreInfoTap);
            moreInfoGrid.Children.Add(more_infoButton);
            FooterWrapper.Children.Add(moreInfoGrid);

            var actionButtonGrid = new Grid();
            actionButtonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.045, GridUnitType.Star) });
            actionButtonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.90, GridUnitType.Star) });
            actionButtonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.045, GridUnitType.Star) });
            actionButtonGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.250, GridUnitType.Star) });
            actionButtonGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            can_applycomplete_gotitbtn = new AndroidButton
            {
                AutomationId = "btn_ComplianceStatusInfoPage_ActionText",
                BackgroundColor = Color.White,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StyleId = "uit_can_applycomplete_gotitbtn",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(can_applycomplete_gotitbtn, 1);
            Grid.SetRow(can_applycomplete_gotitbtn, 0);
            can_applycomplete_gotitbtn.Clicked += Handle_GotitClicked;
            can_applycomplete_gotitbtn.SetBinding(Button.TextProperty, "ActionBtnText");
            actionButtonGrid.Children.Add(can_applycomplete_gotitbtn);
            FooterWrapper.Children.Add(actionButtonGrid);

            var backGrid = new Grid { BackgroundColor = Color.Transparent };
            backGrid.SetBinding(VisualElement.IsVisibleProperty, "IsStepsVisible");
            backGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.30, GridUnitType.Star) });
            backGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.60, GridUnitType.Star) });
            backGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.10, GridUnitType.Star) });

            var backPlaceholder = new Grid
            {
                BackgroundColor = Color.Transparent,
                HeightRequest = 20,
                WidthRequest = 150,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(-5, 0, 0, 0)
            };
            Grid.SetRow(backPlaceholder, 1);
            backGrid.Children.Add(backPlaceholder);

            backButton = new CustomLabel
            {
                AutomationId = "lbl_ComplianceStatusInfoPage_Back",
                BackgroundColor = Color.Transparent,
                FontFamily = "Avenir Next",
                FontSize = 15,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(backButton, 1);
            backButton.SetValue(CustomLabel.IsUnderlinedProperty, false);
            backButton.IsVisible = true;
            backButton.SetBinding(Label.TextProperty, "BackToDashBoardText");
            backButton.TextColor = Color.White;
            backButton.VerticalOptions = LayoutOptions.Center;
            backButton.WidthRequest = 150;
            var backTap = new TapGestureRecognizer();
            backTap.Tapped += Back_clicked;
            backTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            backButton.GestureRecognizers.Add(backTap);
            backGrid.Children.Add(backButton);
            FooterWrapper.Children.Add(backGrid);

            listView.Footer = FooterWrapper;
            listStack.Children.Add(listView);
            stepsGrid.Children.Add(listStack);
            mainGrid.Children.Add(stepsGrid);

            // Compliance steps
            var complianceStepsGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            Grid.SetRow(complianceStepsGrid, 3);
            complianceStepsGrid.SetBinding(VisualElement.IsVisibleProperty, "ComplianceInfoStepsVisible");
            complianceStepsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.333, GridUnitType.Star) });
            complianceStepsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.333, GridUnitType.Star) });
            complianceStepsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.333, GridUnitType.Star) });
            complianceStepsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.25, GridUnitType.Star) });
            complianceStepsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.7, GridUnitType.Star) });
            complianceStepsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.05, GridUnitType.Star) });

            var complianceStepsBackground = new Grid
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(complianceStepsBackground, 0);
            Grid.SetColumn(complianceStepsBackground, 0);
            complianceStepsGrid.Children.Add(complianceStepsBackground);

            var firstStepGrid = new Grid { RowSpacing = 0 };
            Grid.SetRow(firstStepGrid, 0);
            Grid.SetColumn(firstStepGrid, 0);
            firstStepGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.275, GridUnitType.Star) });
            firstStepGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.45, GridUnitType.Star) });
            firstStepGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.275, GridUnitType.Star) });

            var firstStepButton = new AndroidButton
            {
                AutomationId = "btn_ComplianceStatusInfoPage_First",
                BackgroundColor = Color.White,
                BorderRadius = 23,
                BorderColor = Color.White,
                BorderWidth = 1,
                FontSize = 18,
                HeightRequest = 46,
                HorizontalOptions = LayoutOptions.Center,
                Text = "1",
                TextColor = Color.Green,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 46
            };
            Grid.SetRow(firstStepButton, 1);
            firstStepGrid.Children.Add(firstStepButton);

            var firstStepDivider = new BoxView
            {
                AutomationId = "boxVw_ComplianceStatusInfoPage_DividerFirstStep",
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 1
            };
            Grid.SetRow(firstStepDivider, 2);
            firstStepGrid.Children.Add(firstStepDivider);
            complianceStepsGrid.Children.Add(firstStepGrid);

            var appointmentSlotLabel = new CustomLabel
            {
                AutomationId = "lbl_ComplianceStatusInfoPage_AppointmentSlot",
                FontFamily = "Avenir Next",
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.WordWrap,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Start
            };
            Grid.SetColumn(appointmentSlotLabel, 1);
            Grid.SetRow(appointmentSlotLabel, 0);
            appointmentSlotLabel.SetBinding(Label.TextProperty, "AppointmentSlotLbl");
            var appointmentSlotTap = new TapGestureRecognizer();
            appointmentSlotTap.Tapped += Handle_URLClicked;
            appointmentSlotTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            appointmentSlotLabel.GestureRecognizers.Add(appointmentSlotTap);
            complianceStepsGrid.Children.Add(appointmentSlotLabel);

            var secondStepGrid = new Grid { RowSpacing = 0 };
            Grid.SetRow(secondStepGrid, 1);
            Grid.SetColumn(secondStepGrid, 0);
            secondStepGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.275, GridUnitType.Star) });
            secondStepGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.45, GridUnitType.Star) });
            secondStepGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.275, GridUnitType.Star) });

            var secondStepTopDivider = new BoxView
            {
                AutomationId = "boxVw_ComplianceStatusInfoPage_TopDividerSecondStep",
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 1
            };
            Grid.SetRow(secondStepTopDivider, 0);
            secondStepGrid.Children.Add(secondStepTopDivider);

            var secondStepButton = new AndroidButton
            {
                AutomationId = "btn_ComplianceStatusInfoPage_Second",
                BackgroundColor = Color.Transparent,
                BorderColor = Color.White,
                BorderRadius = 23,
                BorderWidth = 1,
                FontSize = 18,
                HeightRequest = 46,
                HorizontalOptions = LayoutOptions.Center,
                Text = "2",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 46
            };
            Grid.SetRow(secondStepButton, 1);
            Grid.SetColumn(secondStepButton, 0);
            secondStepGrid.Children.Add(secondStepButton);

            var secondStepFooterDivider = new BoxView
            {
                AutomationId = "boxVw_ComplianceStatusInfoPage_FooterDividerSecondStep",
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 1
            };
            Grid.SetRow(secondStepFooterDivider, 2);
            secondStepGrid.Children.Add(secondStepFooterDivider);
            complianceStepsGrid.Children.Add(secondStepGrid);

            var interviewLabel = new CustomLabel
            {
                AutomationId = "lbl_ComplianceStatusInfoPage_Interview",
                FontFamily = "Avenir Next",
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.WordWrap,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Start
            };
            Grid.SetRow(interviewLabel, 1);
            Grid.SetColumn(interviewLabel, 1);
            interviewLabel.SetBinding(Label.TextProperty, "InterviewLbl");
            complianceStepsGrid.Children.Add(interviewLabel);

            var thirdStepGrid = new Grid { RowSpacing = 0 };
            Grid.SetRow(thirdStepGrid, 2);
            Grid.SetColumn(thirdStepGrid, 0);
            thirdStepGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.275, GridUnitType.Star) });
            thirdStepGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.45, GridUnitType.Star) });
            thirdStepGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.275, GridUnitType.Star) });

            var thirdStepTopDivider = new BoxView
            {
                AutomationId = "boxVw_ComplianceStatusInfoPage_TopDividerThirdStep",
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 1
            };
            Grid.SetRow(thirdStepTopDivider, 0);
            thirdStepGrid.Children.Add(thirdStepTopDivider);

            var thirdStepButton = new AndroidButton
            {
                AutomationId = "btn_ComplianceStatusInfoPage_Third",
                BackgroundColor = Color.Transparent,
                BorderColor = Color.White,
                BorderRadius = 23,
                BorderWidth = 1,
                FontSize = 18,
                HeightRequest = 46,
                HorizontalOptions = LayoutOptions.Center,
                Text = "3",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 46
            };
            Grid.SetRow(thirdStepButton, 1);
            Grid.SetColumn(thirdStepButton, 0);
            thirdStepGrid.Children.Add(thirdStepButton);
            complianceStepsGrid.Children.Add(thirdStepGrid);

            var verificationStepLabel = new CustomLabel
            {
                AutomationId = "lbl_ComplianceStatusInfoPage_VerificationStep",
                FontFamily = "Avenir Next",
                TextColor = Color.White,
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Start,
                LineBreakMode = LineBreakMode.WordWrap
            };
            Grid.SetColumn(verificationStepLabel, 1);
            Grid.SetRow(verificationStepLabel, 2);
            verificationStepLabel.SetBinding(Label.TextProperty, "VerificationStepLbl");
            complianceStepsGrid.Children.Add(verificationStepLabel);
            mainGrid.Children.Add(complianceStepsGrid);

            // Background check step
            var checkrStepGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            Grid.SetRow(checkrStepGrid, 3);
            checkrStepGrid.SetBinding(VisualElement.IsVisibleProperty, "CheckrStepVisible");
            checkrStepGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.333, GridUnitType.Star) });
            checkrStepGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.333, GridUnitType.Star) });
            checkrStepGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.333, GridUnitType.Star) });
            checkrStepGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.25, GridUnitType.Star) });
            checkrStepGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.7, GridUnitType.Star) });
            checkrStepGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.05, GridUnitType.Star) });

            var checkrStepNumberGrid = new Grid { RowSpacing = 0 };
            Grid.SetRow(checkrStepNumberGrid, 0);
            Grid.SetColumn(checkrStepNumberGrid, 0);
            checkrStepNumberGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.275, GridUnitType.Star) });
            checkrStepNumberGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.45, GridUnitType.Star) });
            checkrStepNumberGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.275, GridUnitType.Star) });

            var checkrStepButton = new AndroidButton
            {
                AutomationId = "btn_ComplianceStatusInfoPage_CheckerMainOne",
                BackgroundColor = Color.White,
                BorderColor = Color.White,
                BorderRadius = 23,
                BorderWidth = 1,
                FontSize = 18,
                HeightRequest = 46,
                HorizontalOptions = LayoutOptions.Center,
                Text = "1",
                TextColor = Color.Green,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 46
            };
            Grid.SetRow(checkrStepButton, 1);
            checkrStepNumberGrid.Children.Add(checkrStepButton);
            checkrStepGrid.Children.Add(checkrStepNumberGrid);

            var checkrTextGrid = new Grid { RowSpacing = 0 };
            Grid.SetRow(checkrTextGrid, 0);
            Grid.SetColumn(checkrTextGrid, 1);
            checkrTextGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.66, GridUnitType.Star) });
            checkrTextGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.34, GridUnitType.Star) });

            var checkrTextStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(checkrTextStack, 0);
            Grid.SetRowSpan(checkrTextStack, 2);

            var checkrInstructionLabel = new CustomLabel
            {
                AutomationId = "lbl_ComplianceStatusInfoPage_CheckerInstruction",
                FontFamily = "Avenir Next",
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.WordWrap,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Start
            };
            checkrInstructionLabel.SetBinding(Label.TextProperty, "CheckrInstructionLbl");
            checkrTextStack.Children.Add(checkrInstructionLabel);

            res_cand_checker_external_url_lbl = new CustomLabel
            {
                AutomationId = "lbl_ComplianceStatusInfoPage_CheckerExternalURL",
                FontFamily = "Avenir Next",
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start
            };
            res_cand_checker_external_url_lbl.SetValue(CustomLabel.IsUnderlinedProperty, true);
            res_cand_checker_external_url_lbl.LineBreakMode = LineBreakMode.WordWrap;
            res_cand_checker_external_url_lbl.TextColor = Color.White;
            res_cand_checker_external_url_lbl.VerticalOptions = LayoutOptions.Center;
            res_cand_checker_external_url_lbl.VerticalTextAlignment = TextAlignment.Start;
            var externalUrlTap = new TapGestureRecognizer();
            externalUrlTap.Tapped += Handle_URLClicked;
            externalUrlTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            res_cand_checker_external_url_lbl.GestureRecognizers.Add(externalUrlTap);
            checkrTextStack.Children.Add(res_cand_checker_external_url_lbl);
            checkrTextGrid.Children.Add(checkrTextStack);
            checkrStepGrid.Children.Add(checkrTextGrid);
            mainGrid.Children.Add(checkrStepGrid);

            // Got it button
            var gotItGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            Grid.SetRow(gotItGrid, 4);
            gotItGrid.SetBinding(VisualElement.IsVisibleProperty, "IsGotItVisible");
            gotItGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.70, GridUnitType.Star) });
            gotItGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.30, GridUnitType.Star) });
            gotItGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.06, GridUnitType.Star) });
            gotItGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.79, GridUnitType.Star) });
            gotItGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.06, GridUnitType.Star) });

            var gotItButton = new AndroidButton
            {
                AutomationId = "btn_ComplianceStatusInfoPage_GotIt",
                BackgroundColor = Color.White,
                BorderRadius = 4,
                FontFamily = "Avenir Next",
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Fill,
                StyleId = "cli_applycomplete_gotitbtn"
            };
            Grid.SetColumn(gotItButton, 1);
            Grid.SetRow(gotItButton, 0);
            gotItButton.Clicked += Handle_GotitClicked;
            gotItButton.Text = (string)((IMarkupExtension)new TranslateExtension { Text = "res_cand_applycomplete_gotit" }).ProvideValue(null);
            gotItButton.TextColor = Color.Black;
            gotItButton.VerticalOptions = LayoutOptions.Fill;
            gotItGrid.Children.Add(gotItButton);
            mainGrid.Children.Add(gotItGrid);

            // Loading indicator
            can_i9_loadingGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                StyleId = "uit_can_jobListing_jobContract_grid"
            };
            can_i9_loadingGrid.SetBinding(VisualElement.IsVisibleProperty, "IsLoading");
            Grid.SetRow(can_i9_loadingGrid, 0);
            Grid.SetRowSpan(can_i9_loadingGrid, 5);

            can_joboffer_joblisting_loading = new ActivityIndicator
            {
                AutomationId = "indicator_ComplianceStatusInfoPage"
            };
            can_joboffer_joblisting_loading.SetBinding(VisualElement.IsEnabledProperty, "IsLoading");
            can_joboffer_joblisting_loading.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");
            can_joboffer_joblisting_loading.SetBinding(VisualElement.IsVisibleProperty, "IsLoading");
            can_i9_loadingGrid.Children.Add(can_joboffer_joblisting_loading);
            mainGrid.Children.Add(can_i9_loadingGrid);

            Content = mainGrid;
        }
    }
}
