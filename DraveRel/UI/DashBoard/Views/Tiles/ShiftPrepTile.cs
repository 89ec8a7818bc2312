/*
 * Builds the shift-prep tile in code by registering local styles, then stacking a rounded
 * background image under a column layout with bound earnings and shift details, a checklist and
 * two buttons.
 */
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    public partial class ShiftPrepTile : BaseTile
    {
        /// <summary>
        /// Builds the tile in code; styles must be registered in Resources before children
        /// reference them by key.
        /// </summary>
        private void InitializeComponent()
        {
            var appResources = Application.Current.Resources;
            var resources = new ResourceDictionary();

            var defaultLabel = new Style(typeof(Label));
            defaultLabel.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = appResources["RobotoFamily"] });
            defaultLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Colors.PrimaryGreen });
            resources.Add("DefaultLabel", defaultLabel);

            var bulletLabel = new Style(typeof(Label)) { BasedOn = defaultLabel };
            bulletLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("MediumFont") });
            resources.Add("BulletLabel", bulletLabel);

            var bulletSpan = new Style(typeof(Span));
            bulletSpan.Setters.Add(new Setter { Property = Span.FontFamilyProperty, Value = appResources["RobotoFamily"] });
            bulletSpan.Setters.Add(new Setter { Property = Span.FontSizeProperty, Value = new DynamicResource("MediumFont") });
            bulletSpan.Setters.Add(new Setter { Property = Span.TextColorProperty, Value = Colors.PrimaryGreen });
            resources.Add("BulletSpan", bulletSpan);

            var headingSpan = new Style(typeof(Span));
            headingSpan.Setters.Add(new Setter { Property = Span.FontAttributesProperty, Value = FontAttributes.Bold });
            headingSpan.Setters.Add(new Setter { Property = Span.FontFamilyProperty, Value = appResources["RobotoBoldFamily"] });
            headingSpan.Setters.Add(new Setter { Property = Span.FontSizeProperty, Value = new DynamicResource("BigFont") });
            headingSpan.Setters.Add(new Setter { Property = Span.TextColorProperty, Value = Colors.PrimaryGreen });
            resources.Add("HeadingSpan", headingSpan);

            var headingAmountSpan = new Style(typeof(Span)) { BaseResourceKey = "HeadingSpan" };
            headingAmountSpan.Setters.Add(new Setter { Property = Span.TextColorProperty, Value = Colors.LightBlueColor });
            resources.Add("HeadingAmountSpan", headingAmountSpan);

            var biColorLabelStyle = new Style(typeof(Label));
            biColorLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("SmallFont") });
            biColorLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = appResources["RobotoMediumFamily"] });
            biColorLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("SmallFont") });
            biColorLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.White });
            resources.Add("BiColorLabelStyle", biColorLabelStyle);

            var hourLabel = new Style(typeof(Label)) { BasedOn = defaultLabel };
            hourLabel.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            hourLabel.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = appResources["RobotoBoldFamily"] });
            hourLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("BigFont") });
            hourLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Colors.LightBlueColor });
            resources.Add("hourLabel", hourLabel);

            var subtitleLabel = new Style(typeof(Label)) { BasedOn = defaultLabel };
            subtitleLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("MediumFont") });
            subtitleLabel.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation });
            resources.Add("SubtitleLabel", subtitleLabel);

            var checkIcon = new Style(typeof(Label)) { BasedOn = defaultLabel };
            checkIcon.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = appResources["FontAwesomeFamily"] });
            checkIcon.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uF00C" });
            checkIcon.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            resources.Add("CheckIcon", checkIcon);

            var mainLineSpan = new Style(typeof(Span));
            mainLineSpan.Setters.Add(new Setter { Property = Span.FontFamilyProperty, Value = appResources["RobotoBoldFamily"] });
            mainLineSpan.Setters.Add(new Setter { Property = Span.FontSizeProperty, Value = new DynamicResource("SpecialBigFont") });
            mainLineSpan.Setters.Add(new Setter { Property = Span.TextColorProperty, Value = Colors.PrimaryGreen });
            resources.Add("MainLineSpan", mainLineSpan);

            Resources = resources;
            AutomationId = (string)((IMarkupExtension)new AutomationExtension { Text = "ShiftPrepTile" }).ProvideValue(null);

            var backgroundFrame = new Frame
            {
                CornerRadius = 6,
                HasShadow = false,
                IsClippedToBounds = true,
                Padding = new Thickness(0),
                Content = new Image
                {
                    Aspect = Aspect.AspectFill,
                    AutomationId = "img_ShiftPrepTile_Coin1Background",
                    Source = ImageSource.FromFile("Coin1_background.png")
                }
            };
            AbsoluteLayout.SetLayoutBounds(backgroundFrame, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(backgroundFrame, AbsoluteLayoutFlags.SizeProportional);
            Children.Add(backgroundFrame);

            var flexLayout = new FlexLayout
            {
                Direction = FlexDirection.Column,
                JustifyContent = FlexJustify.End
            };
            AbsoluteLayout.SetLayoutBounds(flexLayout, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(flexLayout, AbsoluteLayoutFlags.SizeProportional);

            // Header: earnings and shift summary
            var headerLayout = new StackLayout { VerticalOptions = LayoutOptions.StartAndExpand };
            headerLayout.SetDynamicResource(Xamarin.Forms.Layout.PaddingProperty, "HeaderPadding");

            var headerTextLayout = new StackLayout { Spacing = 0, Padding = new Thickness(0) };

            var readyToEarnLabel = new Label { AutomationId = "lbl_ShiftPrepTile_ReadyToEarn" };
            readyToEarnLabel.SetDynamicResource(VisualElement.StyleProperty, "HeadingLabel");
            var readyToEarnText = new FormattedString();
            var readyToEarnSpan = new Span { Text = TranslateResource("res_cand_activedashboard_shiftPrepReadyToEarn") };
            readyToEarnSpan.SetDynamicResource(Span.StyleProperty, "HeadingSpan");
            readyToEarnText.Spans.Add(readyToEarnSpan);
            var totalEarningSpan = new Span();
            totalEarningSpan.SetBinding(Span.TextProperty, new Binding("TotalEarning", BindingMode.TwoWay));
            totalEarningSpan.SetDynamicResource(Span.StyleProperty, "HeadingAmountSpan");
            readyToEarnText.Spans.Add(totalEarningSpan);
            var todaySpan = new Span { Text = TranslateResource("res_cand_activedashboard_shiftPrepToday") };
            todaySpan.SetDynamicResource(Span.StyleProperty, "HeadingSpan");
            readyToEarnText.Spans.Add(todaySpan);
            readyToEarnLabel.FormattedText = readyToEarnText;
            headerTextLayout.Children.Add(readyToEarnLabel);

            var roleClientLabel = new Label { AutomationId = "lbl_ShiftPrepTile_RoleClient" };
            roleClientLabel.SetDynamicResource(VisualElement.StyleProperty, "SubtitleLabel");
            var roleClientText = new FormattedString();
            var roleSpan = new Span();
            roleSpan.SetBinding(Span.TextProperty, new Binding("CurrentShift.Role", BindingMode.TwoWay));
            roleClientText.Spans.Add(roleSpan);
            roleClientText.Spans.Add(new Span { Text = TranslateResource("res_cand_activedashboard_shiftPrepAt") });
            var clientSpan = new Span();
            clientSpan.SetBinding(Span.TextProperty, new Binding("CurrentShift.ClientName", BindingMode.TwoWay));
            roleClientText.Spans.Add(clientSpan);
            roleClientLabel.FormattedText = roleClientText;
            headerTextLayout.Children.Add(roleClientLabel);

            headerLayout.Children.Add(headerTextLayout);
            flexLayout.Children.Add(headerLayout);

            flexLayout.Children.Add(new BoxView
            {
                AutomationId = "boxVw_ShiftPrepTile_Separator1",
                BackgroundColor = Colors.PrimaryGreen,
                HeightRequest = 1,
                Opacity = 0.25,
                VerticalOptions = LayoutOptions.StartAndExpand
            });

            // Body: preparation checklist and buttons
            var bodyLayout = new StackLayout();
            bodyLayout.SetDynamicResource(Xamarin.Forms.Layout.PaddingProperty, "MainPadding");
            FlexLayout.SetGrow(bodyLayout, 1);

            var checklistLayout = new StackLayout { VerticalOptions = LayoutOptions.EndAndExpand };
            checklistLayout.SetDynamicResource(StackLayout.SpacingProperty, "BodySpacing");

            var prepForLabel = new Label
            {
                AutomationId = "lbl_ShiftPrepTile_PrepFor",
                Margin = new Thickness(0, 0, 0, 3)
            };
            var prepForText = new FormattedString();
            var prepForSpan = new Span();
            prepForSpan.SetDynamicResource(Span.StyleProperty, "MainLineSpan");
            prepForSpan.Text = TranslateResource("res_cand_activedashboard_shiftPrepPrepFor");
            prepForText.Spans.Add(prepForSpan);
            var hoursLeftSpan = new Span();
            hoursLeftSpan.SetDynamicResource(Span.StyleProperty, "hourLabel");
            hoursLeftSpan.SetBinding(Span.TextProperty, new Binding("HoursLeft", BindingMode.OneWay));
            prepForText.Spans.Add(hoursLeftSpan);
            prepForLabel.FormattedText = prepForText;
            checklistLayout.Children.Add(prepForLabel);

            var dressCodeLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            dressCodeLayout.Children.Add(new Label { AutomationId = "lbl_ShiftPrepTile_CheckIcon", Style = checkIcon });
            var dressCodeLabel = new Label { AutomationId = "lbl_ShiftPrepTile_DressCode" };
            dressCodeLabel.SetDynamicResource(VisualElement.StyleProperty, "BulletLabel");
            dressCodeLabel.Text = TranslateResource("res_cand_activedashboard_shiftPrepDressCode");
            dressCodeLayout.Children.Add(dressCodeLabel);
            checklistLayout.Children.Add(dressCodeLayout);

            var mapDriveLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            mapDriveLayout.Children.Add(new Label { AutomationId = "lbl_ShiftPrepTile_CheckIcon2", Style = checkIcon });
            var mapDriveLabel = new Label { AutomationId = "lbl_ShiftPrepTile_MapDrive" };
            mapDriveLabel.SetDynamicResource(VisualElement.StyleProperty, "BulletLabel");
            mapDriveLabel.Text = TranslateResource("res_cand_activedashboard_shiftPrepMapDrive");
            mapDriveLayout.Children.Add(mapDriveLabel);
            checklistLayout.Children.Add(mapDriveLayout);

            var startTimeLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            startTimeLayout.Children.Add(new Label { AutomationId = "lbl_ShiftPrepTile_CheckIcon3", Style = checkIcon });
            var startTimeLabel = new Label { AutomationId = "lbl_ShiftPrepTile_StartTime" };
            var startTimeText = new FormattedString();
            var readyWorkSpan = new Span { Text = TranslateResource("res_cand_activedashboard_shiftPrepReadyWork") };
            readyWorkSpan.SetDynamicResource(Span.StyleProperty, "BulletSpan");
            startTimeText.Spans.Add(readyWorkSpan);
            var shiftStartSpan = new Span();
            shiftStartSpan.SetBinding(Span.TextProperty, new Binding("ShiftStartTime", BindingMode.TwoWay));
            shiftStartSpan.SetDynamicResource(Span.StyleProperty, "BulletSpan");
            startTimeText.Spans.Add(shiftStartSpan);
            startTimeLabel.FormattedText = startTimeText;
            startTimeLayout.Children.Add(startTimeLabel);
            checklistLayout.Children.Add(startTimeLayout);

            bodyLayout.Children.Add(checklistLayout);

            var buttonGrid = new Grid { VerticalOptions = LayoutOptions.EndAndExpand };
            buttonGrid.SetDynamicResource(Grid.ColumnSpacingProperty, "ButtonSpace");
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var moreDetailsFrame = new DraveRel.Core.CustomControls.MaterialFrame
            {
                Padding = new Thickness(0),
                CornerRadius = 4,
                BackgroundColor = Color.White
            };
            moreDetailsFrame.SetDynamicResource(VisualElement.HeightRequestProperty, "ButtonSize");

            var moreDetailsButton = new Button
            {
                AutomationId = "btn_ShiftPrepTile_MoreDetails",
                BorderColor = Colors.PrimaryGreen,
                BackgroundColor = Color.White,
                BorderWidth = 1,
                CornerRadius = 4
            };
            moreDetailsButton.Clicked += MoreInfoClicked;
            moreDetailsButton.FontFamily = (string)appResources["RobotoMediumFamily"];
            moreDetailsButton.SetDynamicResource(Button.FontSizeProperty, "SmallFont");
            moreDetailsButton.SetDynamicResource(VisualElement.HeightRequestProperty, "ButtonSize");
            moreDetailsButton.Text = TranslateResource("res_cand_activedashboard_shiftPrepMoreDetails");
            moreDetailsButton.TextColor = Colors.PrimaryGreen;
            moreDetailsFrame.Content = moreDetailsButton;
            buttonGrid.Children.Add(moreDetailsFrame);

            var directionsFrame = new DraveRel.Core.CustomControls.MaterialFrame { Padding = new Thickness(0) };
            directionsFrame.SetDynamicResource(VisualElement.HeightRequestProperty, "ButtonSize");
            directionsFrame.CornerRadius = 4;
            Grid.SetColumn(directionsFrame, 1);

            var directionsButton = new DraveRel.Core.CustomControls.BiColorButton();
            directionsButton.SetValue(DraveRel.Core.CustomControls.BiColorButton.TextProperty, TranslateResource("res_cand_activedashboard_shiftPrepViewDirections"));
            directionsButton.SetDynamicResource(DraveRel.Core.CustomControls.BiColorButton.LabelStyleProperty, "BiColorLabelStyle");
            directionsButton.SetBinding(DraveRel.Core.CustomControls.BiColorButton.CommandProperty, new Binding("GetDirectionsCommand"));
            directionsButton.SetDynamicResource(VisualElement.HeightRequestProperty, "ButtonSize");
            directionsFrame.Content = directionsButton;
            buttonGrid.Children.Add(directionsFrame);

            bodyLayout.Children.Add(buttonGrid);
            flexLayout.Children.Add(bodyLayout);

            Children.Add(flexLayout);
        }

        /// <summary>
        /// Returns the localized text for a resource key by casting the translation extension's
        /// result to string, so it can be assigned directly to span, label and button text.
        /// </summary>
        private static string TranslateResource(string key)
        {
            // ProvideValue is called with a null service provider.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
