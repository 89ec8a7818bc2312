/*
 * Builds the candidate job compliance page in code rather than XAML, as a three-row grid whose
 * star heights .16, .12 and .72 split the height into status bar, progress strip and content area.
 * The content row layers a background image, the compliance list and a warning panel, and later
 * children draw on top. Headings, list items, visibility and the busy state come from bindings to
 * the BindingContext, such as PageHeading, ComplianceListSource, IsNationalFailed and IsBusy.
 * Clicks and taps go to the class's skip, info and issue handlers.
 */
using System;
using Core.Base;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Extensions;
using DraveRel.Core.CustomControls;
using Syncfusion.SfPdfViewer.XForms;
using Xamarin.Essentials;
using Syncfusion.Licensing;
using FFImageLoading.Forms;
using Plugin.Media;
using Utilities;
using Plugin.Media.Abstractions;
using DraveRel.Converter;
using ImageCircle.Forms.Plugin.Abstractions;
using FFImageLoading.Svg.Forms;
using Color = Xamarin.Forms.Color;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CandidateJobCompliance : BaseView
    {
        private JobSelectionTemplate CallbackJob { get; set; }

        private Grid can_applycomplete_parentgrid;
        private Grid can_applycomplete_statusbar;
        private IconView can_applycomplete_pagestatus_image;
        private CustomLabelBold cand_applycomplete_successapplied_heading;
        private AndroidButton can_consent_form_issuebtn;
        private Grid can_applycomplete_progressbar;
        private CustomLabel res_cand_candjobcompliance_profilereachedlbl;
        private Grid circleimagegrid;
        private CircleImage can_applycompletetemp_img;
        private Xamarin.Forms.Image can_applycomplete_img1;
        private Xamarin.Forms.Image can_applycomplete_img2;
        private Xamarin.Forms.Image can_applycomplete_img3;
        private CollectionView cand_profile_compliance_list;
        private CustomLabel can_applycomplete_list_subheading_label;
        private StackLayout FooterWrapper;
        private AndroidButton can_applycomplete_gotitbtn;
        private CustomLabel cand_candjobcompliance_profilereachedlbl_list_footer;
        private CustomLabel can_applycomplete_list_subheading_warninglabel;
        private IconView can_CandidateJobCompliance_InfoDetail;
        private SvgCachedImage can_applycomplete_progressimage;
        private CustomLabelBold can_applycomplete_compliance_warningheading;
        private CustomLabel can_applycomplete_compliance_status_warninglabel;
        private CustomLabel can_applycomplete_compliance_status_warningcontact;
        private AndroidButton can_applycomplete_gotitbtn_warning;

        public CandidateJobCompliance()
        {
                       
            InitializeComponent();

        }

        private static string Translate(string key)
        {
            // Resolves a localisation key through TranslateExtension.ProvideValue with no service
            // provider and casts the result to string.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        /// <summary>
        /// The compliance template is built and registered in Resources before the list is created,
        /// so the list can use it as its ItemTemplate. The busy indicator is added last and spans
        /// all three rows, so it sits above every other child.
        /// </summary>
        private void InitializeComponent()
        {
            var automationConverter = new AutomationConverter();
            Resources = new ResourceDictionary();
            Resources.Add("Automation", automationConverter);

            var complianceTemplateLoader = new ComplianceTemplateLoader { root = this };
            var complianceTemplate = new DataTemplate(complianceTemplateLoader.LoadDataTemplate);
            complianceTemplateLoader.parentValues = new object[] { complianceTemplate, Resources, this };
            Resources.Add("JobComplianceTemplate", complianceTemplate);

            this.SetBinding(AutomationIdProperty, new Binding("PageHeading", converter: automationConverter));

            // Page root
            can_applycomplete_parentgrid = new Grid
            {
                StyleId = "can_applycomplete_parentgrid",
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            can_applycomplete_parentgrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.16, GridUnitType.Star) });
            can_applycomplete_parentgrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.12, GridUnitType.Star) });
            can_applycomplete_parentgrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.72, GridUnitType.Star) });

            // Status bar
            can_applycomplete_statusbar = new Grid
            {
                StyleId = "can_applycomplete_statusbar",
                RowSpacing = 0,
                ColumnSpacing = 0,
                BackgroundColor = Color.White
            };
            Grid.SetRow(can_applycomplete_statusbar, 0);
            can_applycomplete_statusbar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.055, GridUnitType.Star) });
            can_applycomplete_statusbar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.885, GridUnitType.Star) });
            can_applycomplete_statusbar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.27, GridUnitType.Star) });

            var headingStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(headingStack, 1);

            can_applycomplete_pagestatus_image = new IconView
            {
                AutomationId = "img_CandidateJobCompliance_Status",
                HeightRequest = 47,
                WidthRequest = 47,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                StyleId = "uit_can_applycomplete_pagestatus_image"
            };
            Grid.SetColumn(can_applycomplete_pagestatus_image, 0);
            can_applycomplete_pagestatus_image.SetBinding(IconView.SourceProperty, "ComplianceStatusImage");
            can_applycomplete_pagestatus_image.SetBinding(IconView.ColorProperty, "ComplianceStatusImageColor");
            can_applycomplete_pagestatus_image.SetValue(IconView.SizeProperty, 47d);
            headingStack.Children.Add(can_applycomplete_pagestatus_image);

            cand_applycomplete_successapplied_heading = new CustomLabelBold
            {
                AutomationId = "lbl_CandidateJobCompliance_Header",
                FontFamily = "AvenirNext-DemiBold",
                FontSize = 21,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                StyleId = "uit_cand_applycomplete_successapplied_heading"
            };
            cand_applycomplete_successapplied_heading.SetBinding(Label.TextProperty, "PageHeading");
            cand_applycomplete_successapplied_heading.SetDynamicResource(Label.TextColorProperty, "off-black");
            headingStack.Children.Add(cand_applycomplete_successapplied_heading);
            can_applycomplete_statusbar.Children.Add(headingStack);

            var helpIcon = new IconView
            {
                WidthRequest = 60,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End
            };
            helpIcon.SetValue(IconView.SourceProperty, "navbar_help.svg");
            helpIcon.SetDynamicResource(IconView.ColorProperty, "off-black");
            helpIcon.SetValue(IconView.SizeProperty, 30d);
            Grid.SetColumn(helpIcon, 2);
            can_applycomplete_statusbar.Children.Add(helpIcon);

            can_consent_form_issuebtn = new AndroidButton
            {
                AutomationId = "btn_CandidateJobCompliance_help",
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 60,
                StyleId = "uit_consent_form_issuebtn"
            };
            Grid.SetColumn(can_consent_form_issuebtn, 2);
            can_consent_form_issuebtn.Clicked += CandidateComplianceIssueButtonClicked;
            can_applycomplete_statusbar.Children.Add(can_consent_form_issuebtn);
            can_applycomplete_parentgrid.Children.Add(can_applycomplete_statusbar);

            // Progress bar
            can_applycomplete_progressbar = new Grid
            {
                StyleId = "can_applycomplete_progressbar",
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            Grid.SetRow(can_applycomplete_progressbar, 1);
            can_applycomplete_progressbar.SetDynamicResource(VisualElement.BackgroundColorProperty, "big-stone");
            can_applycomplete_progressbar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.5, GridUnitType.Star) });
            can_applycomplete_progressbar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.5, GridUnitType.Star) });

            var subHeadingGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 3
            };
            Grid.SetColumn(subHeadingGrid, 1);

            res_cand_candjobcompliance_profilereachedlbl = new CustomLabel
            {
                StyleId = "res_cand_candjobcompliance_profilereachedlbl",
                AutomationId = "lbl_CandidateJobCompliance_SubHeader",
                FontFamily = "Avenir Next",
                FontSize = 15,
                Margin = new Thickness(10, 0),
                LineBreakMode = LineBreakMode.WordWrap,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(res_cand_candjobcompliance_profilereachedlbl, 0);
            res_cand_candjobcompliance_profilereachedlbl.SetBinding(Label.TextProperty, "PageSubHeading");
            subHeadingGrid.Children.Add(res_cand_candjobcompliance_profilereachedlbl);
            can_applycomplete_progressbar.Children.Add(subHeadingGrid);

            circleimagegrid = new Grid
            {
                StyleId = "circleimagegrid",
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            Grid.SetColumn(circleimagegrid, 0);
            circleimagegrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.14, GridUnitType.Star) });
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
                StyleId = "can_applycompletetemp_img",
                Aspect = Aspect.AspectFit,
                AutomationId = "img_CandidateJobCompliance_ProfileImage",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 48
            };
            Grid.SetColumn(can_applycompletetemp_img, 0);
            Grid.SetColumnSpan(can_applycompletetemp_img, 3);
            can_applycompletetemp_img.SetBinding(Xamarin.Forms.Image.SourceProperty, "ProfileImage");
            circleimagegrid.Children.Add(can_applycompletetemp_img);

            can_applycomplete_img1 = new Xamarin.Forms.Image { StyleId = "can_applycomplete_img1", HeightRequest = 10 };
            Grid.SetColumn(can_applycomplete_img1, 3);
            circleimagegrid.Children.Add(can_applycomplete_img1);

            can_applycomplete_img2 = new Xamarin.Forms.Image { StyleId = "can_applycomplete_img2", HeightRequest = 10 };
            Grid.SetColumn(can_applycomplete_img2, 5);
            circleimagegrid.Children.Add(can_applycomplete_img2);

            can_applycomplete_img3 = new Xamarin.Forms.Image { StyleId = "can_applycomplete_img3", HeightRequest = 10 };
            Grid.SetColumn(can_applycomplete_img3, 7);
            circleimagegrid.Children.Add(can_applycomplete_img3);
            can_applycomplete_progressbar.Children.Add(circleimagegrid);
            can_applycomplete_parentgrid.Children.Add(can_applycomplete_progressbar);

            // Background
            var backgroundImage = new Xamarin.Forms.Image
            {
                Source = "orderconfirmationbg.png",
                Aspect = Aspect.Fill
            };
            Grid.SetRow(backgroundImage, 2);
            can_applycomplete_parentgrid.Children.Add(backgroundImage);

            // Compliance list
            cand_profile_compliance_list = new CollectionView
            {
                StyleId = "cand_profile_compliance_list",
                AutomationId = "lvw_CandidateJobComplaince_ComplainceList",
                BackgroundColor = Color.Transparent,
                ItemTemplate = complianceTemplate
            };
            Grid.SetRow(cand_profile_compliance_list, 2);
            cand_profile_compliance_list.SetBinding(VisualElement.IsVisibleProperty, "ComplianceListVisibility");
            cand_profile_compliance_list.SetBinding(ItemsView.ItemsSourceProperty, "ComplianceListSource");

            var listHeaderGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                HeightRequest = 100,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center
            };
            listHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.055, GridUnitType.Star) });
            listHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.88, GridUnitType.Star) });
            listHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.045, GridUnitType.Star) });

            var listHeaderStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Spacing = 0
            };
            Grid.SetColumn(listHeaderStack, 1);
            listHeaderStack.Children.Add(new BoxView { BackgroundColor = Color.Transparent, HeightRequest = 8 });

            var listHeaderRow = new Grid
            {
                BackgroundColor = Color.Transparent,
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            listHeaderRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.9, GridUnitType.Star) });
            listHeaderRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.1, GridUnitType.Star) });

            can_applycomplete_list_subheading_label = new CustomLabel
            {
                AutomationId = "lbl_CandidateJobCompliance_listHeader",
                Text = Translate("res_cand_candjobcompliance_profilereachedlbl_list_header"),
                StyleId = "uit_can_applycomplete_list_subheading_label",
                TextColor = Color.White,
                FontSize = 15
            };
            Grid.SetColumn(can_applycomplete_list_subheading_label, 0);
            listHeaderRow.Children.Add(can_applycomplete_list_subheading_label);

            var listHeaderInfoIcon = new IconView
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                AutomationId = "img_CandidateJobCompliance_listHeader"
            };
            listHeaderInfoIcon.SetValue(IconView.SizeProperty, 25d);
            listHeaderInfoIcon.SetValue(IconView.ColorProperty, Color.White);
            listHeaderInfoIcon.SetValue(IconView.SourceProperty, "Info.svg");
            Grid.SetColumn(listHeaderInfoIcon, 1);
            listHeaderRow.Children.Add(listHeaderInfoIcon);

            var listHeaderInfoButton = new AndroidButton
            {
                AutomationId = "btn_CandidateJobCompliance_listHeaderInfo",
                BackgroundColor = Color.Transparent,
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = 70
            };
            Grid.SetColumn(listHeaderInfoButton, 0);
            Grid.SetColumnSpan(listHeaderInfoButton, 2);
            listHeaderInfoButton.Clicked += Handle_InfoTapped;
            listHeaderInfoButton.SetBinding(Button.CommandParameterProperty, ".");
            listHeaderRow.Children.Add(listHeaderInfoButton);

            listHeaderStack.Children.Add(listHeaderRow);
            listHeaderGrid.Children.Add(listHeaderStack);
            cand_profile_compliance_list.Header = listHeaderGrid;

            FooterWrapper = new StackLayout
            {
                StyleId = "FooterWrapper",
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent
            };

            var footerGrid = new Grid();
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.045, GridUnitType.Star) });
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.90, GridUnitType.Star) });
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.045, GridUnitType.Star) });
            footerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.40, GridUnitType.Star) });
            footerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            can_applycomplete_gotitbtn = new AndroidButton
            {
                AutomationId = "btn_CandidateJobComplaince_Skip",
                FontFamily = "Avenir Next",
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                StyleId = "uit_can_applycomplete_gotitbtn",
                TextColor = Color.Black
            };
            Grid.SetRow(can_applycomplete_gotitbtn, 0);
            Grid.SetColumn(can_applycomplete_gotitbtn, 1);
            can_applycomplete_gotitbtn.Clicked += Handle_SkipClicked;
            can_applycomplete_gotitbtn.SetBinding(Button.TextProperty, "SkipButtonText");
            footerGrid.Children.Add(can_applycomplete_gotitbtn);

            cand_candjobcompliance_profilereachedlbl_list_footer = new CustomLabel
            {
                AutomationId = "lbl_CandidateJobComplaince_ListFooter",
                FontSize = 13,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                Margin = new Thickness(0, 5, 0, 5),
                StyleId = "uit_cand_candjobcompliance_profilereachedlbl_list_footer",
                Text = Translate("res_cand_candjobcompliance_profilereachedlbl_list_footer"),
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(cand_candjobcompliance_profilereachedlbl_list_footer, 1);
            Grid.SetColumn(cand_candjobcompliance_profilereachedlbl_list_footer, 1);
            cand_candjobcompliance_profilereachedlbl_list_footer.SetBinding(VisualElement.IsVisibleProperty, "IsFooterVisible");
            footerGrid.Children.Add(cand_candjobcompliance_profilereachedlbl_list_footer);

            FooterWrapper.Children.Add(footerGrid);
            cand_profile_compliance_list.Footer = FooterWrapper;
            can_applycomplete_parentgrid.Children.Add(cand_profile_compliance_list);

            // Warning shown when the national check failed
            var warningGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            Grid.SetRow(warningGrid, 2);
            warningGrid.SetBinding(VisualElement.IsVisibleProperty, "IsNationalFailed");
            warningGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.07, GridUnitType.Star) });
            warningGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.86, GridUnitType.Star) });
            warningGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.07, GridUnitType.Star) });
            warningGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.88, GridUnitType.Star) });
            warningGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.10, GridUnitType.Star) });
            warningGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.02, GridUnitType.Star) });

            var warningStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(warningStack, 1);
            Grid.SetRow(warningStack, 0);

            var warningHeaderStack = new StackLayout { Orientation = StackOrientation.Vertical };
            warningHeaderStack.Children.Add(new BoxView { BackgroundColor = Color.Transparent, HeightRequest = 15 });

            var warningHeaderRow = new StackLayout { Orientation = StackOrientation.Horizontal };

            can_applycomplete_list_subheading_warninglabel = new CustomLabel
            {
                AutomationId = "lbl_CandidateJobCompliance_SubheadingWarning",
                FontSize = 15,
                StyleId = "uit_can_applycomplete_list_subheading_warninglabel",
                Text = Translate("res_cand_candjobcompliance_profilereachedlbl_list_header"),
                TextColor = Color.White
            };
            warningHeaderRow.Children.Add(can_applycomplete_list_subheading_warninglabel);

            can_CandidateJobCompliance_InfoDetail = new IconView
            {
                StyleId = "can_CandidateJobCompliance_InfoDetail",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                AutomationId = "img_CandidateJobCompliance_InfoDetail"
            };
            can_CandidateJobCompliance_InfoDetail.SetValue(IconView.SizeProperty, 25d);
            can_CandidateJobCompliance_InfoDetail.SetValue(IconView.ColorProperty, DraveRel.Utilities.Colors.WhiteColor);
            can_CandidateJobCompliance_InfoDetail.SetValue(IconView.SourceProperty, "Info.svg");
            var infoTapGesture = new TapGestureRecognizer();
            infoTapGesture.Tapped += Handle_InfoTapped;
            infoTapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            can_CandidateJobCompliance_InfoDetail.GestureRecognizers.Add(infoTapGesture);
            warningHeaderRow.Children.Add(can_CandidateJobCompliance_InfoDetail);

            warningHeaderStack.Children.Add(warningHeaderRow);
            warningHeaderStack.Children.Add(new BoxView { BackgroundColor = Color.Transparent, HeightRequest = 21 });
            warningStack.Children.Add(warningHeaderStack);

            var warningDetailGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Start
            };
            warningDetailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.2, GridUnitType.Star) });
            warningDetailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.8, GridUnitType.Star) });

            can_applycomplete_progressimage = new SvgCachedImage
            {
                AutomationId = "img_CandidateJobCompliance_Progress",
                BackgroundColor = Color.Transparent,
                HeightRequest = 40,
                WidthRequest = 40,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Start,
                StyleId = "uit_can_applycomplete_progressimage"
            };
            Grid.SetColumn(can_applycomplete_progressimage, 0);
            can_applycomplete_progressimage.SetValue(CachedImage.SourceProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("error.svg"));
            warningDetailGrid.Children.Add(can_applycomplete_progressimage);

            var warningTextStack = new StackLayout
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(warningTextStack, 1);

            can_applycomplete_compliance_warningheading = new CustomLabelBold
            {
                StyleId = "uit_can_applycomplete_compliance_warningheading",
                AutomationId = "lbl_CandidateJobComplaince_WarningHeader",
                Text = Translate("res_can_applycomplete_compliance_warningheading"),
                TextColor = Color.White,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "AvenirNext-DemiBold",
                FontSize = 15
            };
            warningTextStack.Children.Add(can_applycomplete_compliance_warningheading);

            can_applycomplete_compliance_status_warninglabel = new CustomLabel
            {
                AutomationId = "lbl_CandidateJobComplaince_NotSuccess",
                FontFamily = "AvenirNext",
                FontSize = 13,
                StyleId = "uit_can_applycomplete_compliance_status_warninglabel",
                Text = Translate("res_can_applycomplete_compliance_status_warninglabel"),
                TextColor = Color.White
            };
            warningTextStack.Children.Add(can_applycomplete_compliance_status_warninglabel);

            warningDetailGrid.Children.Add(warningTextStack);
            warningStack.Children.Add(warningDetailGrid);
            warningStack.Children.Add(new BoxView { BackgroundColor = Color.Transparent, HeightRequest = 21 });

            can_applycomplete_compliance_status_warningcontact = new CustomLabel
            {
                AutomationId = "lbl_CandidateJobComplaince_ContactAdmin",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                StyleId = "uit_can_applycomplete_compliance_status_warningcontact",
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Start,
                Text = Translate("res_can_applycomplete_compliance_status_warningcontact"),
                TextColor = Color.White,
                FontFamily = "AvenirNext",
                FontSize = 13
            };
            warningStack.Children.Add(can_applycomplete_compliance_status_warningcontact);
            warningGrid.Children.Add(warningStack);

            can_applycomplete_gotitbtn_warning = new AndroidButton
            {
                AutomationId = "btn_CandidateJobComplaince_SkipWarning",
                BackgroundColor = Color.White,
                FontFamily = "Avenir Next",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                StyleId = "uit_can_applycomplete_gotitbtn_warning",
                TextColor = Color.Black
            };
            Grid.SetRow(can_applycomplete_gotitbtn_warning, 1);
            Grid.SetColumn(can_applycomplete_gotitbtn_warning, 1);
            can_applycomplete_gotitbtn_warning.Clicked += Handle_SkipClicked;
            can_applycomplete_gotitbtn_warning.SetBinding(Button.TextProperty, "SkipButtonText");
            warningGrid.Children.Add(can_applycomplete_gotitbtn_warning);
            can_applycomplete_parentgrid.Children.Add(warningGrid);

            // Busy indicator
            var busyIndicator = new ActivityIndicator
            {
                AutomationId = "indicator_CandidateJobCompliance",
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(busyIndicator, 0);
            Grid.SetRowSpan(busyIndicator, 3);
            busyIndicator.SetBinding(VisualElement.IsEnabledProperty, "IsBusy");
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            busyIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            can_applycomplete_parentgrid.Children.Add(busyIndicator);

            Content = can_applycomplete_parentgrid;
        }

    }


}
