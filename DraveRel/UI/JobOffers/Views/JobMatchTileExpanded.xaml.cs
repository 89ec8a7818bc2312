/*
 * Builds the expanded job card in code. Shared label and button styles go into Resources. A white
 * frame, whose BindingContext is the card's JobCardModel, then holds the tappable header, the job
 * description body, the initially hidden pass-reason body and the action buttons.
 */
using System;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using DraveRel.Converter;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
    public partial class JobMatchTileExpanded : ContentView
    {
        /// <summary>
        /// Starts visible; the pass-reason body starts hidden, so only one body shows at a time.
        /// </summary>
        private JobMatchesTileExpandedJobDescription NormalBodyControl;
        private JobMatchesTilePassReason PassReasonsBodyControl;
        /// <summary>
        /// Its BindingContext is the card itself, so its bindings are prefixed with JobCardModel
        /// and ActionButtonCommand is read from the card.
        /// </summary>
        private MaterialFrame ReserveButton;

        public JobMatchTileExpanded()
        {
            InitializeComponent();
        }

        private static object AppResource(string key)
        {
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Builds the card in code; the two body controls and reserve frame must be created here,
        /// since the ControlTemplate resources call LoadNormalBody and LoadPassReasonsBody.
        /// </summary>
        private void InitializeComponent()
        {
            var inverseBool = new InverseBoolConverter();
            double rateColumnSpacing = 10d;
            var totalPaySpacing = new Thickness(0d, 4d, 0d, 0d);
            double bigFont = 22d;
            double mediumFont = 20d;
            double specialSmallFont = 13d;
            double smallFont = 12d;
            double microFont = 10d;

            var amountLabel = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("UbuntuBoldFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = Colors.LightBlueColor },
                    new Setter { Property = Label.FontSizeProperty, Value = bigFont },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
                }
            };

            var subAmountLabel = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("UbuntuMediumFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("bali-hai") },
                    new Setter { Property = Label.FontSizeProperty, Value = smallFont },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center }
                }
            };

            var roleLabel = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("UbuntuMediumFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = Colors.PrimaryGreen },
                    new Setter { Property = Label.FontSizeProperty, Value = mediumFont },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
                }
            };

            var earnUpSpan = new Style(typeof(Span))
            {
                Setters =
                {
                    new Setter { Property = Span.FontFamilyProperty, Value = AppResource("RobotoMediumFamily") },
                    new Setter { Property = Span.TextColorProperty, Value = new DynamicResource("bali-hai") },
                    new Setter { Property = Span.FontSizeProperty, Value = microFont }
                }
            };

            var earnUpValueSpan = new Style(typeof(Span))
            {
                Setters =
                {
                    new Setter { Property = Span.FontFamilyProperty, Value = AppResource("RobotoBoldFamily") },
                    new Setter { Property = Span.TextColorProperty, Value = Colors.LightBlueColor },
                    new Setter { Property = Span.FontSizeProperty, Value = smallFont }
                }
            };

            var eventLabel = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("RobotoBoldFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = Colors.PrimaryGreen },
                    new Setter { Property = Label.FontSizeProperty, Value = specialSmallFont },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
                }
            };

            var clientLabel = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("RobotoFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("bali-hai") },
                    new Setter { Property = Label.FontSizeProperty, Value = specialSmallFont },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
                }
            };

            var iconLegendLabel = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("RobotoMediumFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = Colors.PrimaryGreen },
                    new Setter { Property = Label.FontSizeProperty, Value = microFont },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.End }
                }
            };

            var passBtn = new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White },
                    new Setter { Property = Button.FontFamilyProperty, Value = AppResource("RobotoMediumFamily") },
                    new Setter { Property = Button.TextColorProperty, Value = new DynamicResource("niagara") },
                    new Setter { Property = Button.CornerRadiusProperty, Value = 4 },
                    new Setter { Property = Button.BorderColorProperty, Value = new DynamicResource("niagara") },
                    new Setter { Property = Button.BorderWidthProperty, Value = 1d },
                    new Setter { Property = Button.PaddingProperty, Value = new Thickness(0d) },
                    new Setter { Property = Button.FontSizeProperty, Value = 18d }
                }
            };

            var resources = new ResourceDictionary();
            resources.Add("InverseBool", inverseBool);
            resources.Add("RateColumnSpacing", rateColumnSpacing);
            resources.Add("TotalPaySpacing", totalPaySpacing);
            resources.Add("BigFont", bigFont);
            resources.Add("MediumFont", mediumFont);
            resources.Add("SpecialSmallFont", specialSmallFont);
            resources.Add("SmallFont", smallFont);
            resources.Add("MicroFont", microFont);
            resources.Add("AmountLabel", amountLabel);
            resources.Add("SubAmountLabel", subAmountLabel);
            resources.Add("RoleLabel", roleLabel);
            resources.Add("EarnUpSpan", earnUpSpan);
            resources.Add("EarnUpValueSpan", earnUpValueSpan);
            resources.Add("EventLabel", eventLabel);
            resources.Add("ClientLabel", clientLabel);
            resources.Add("IconLegendLabel", iconLegendLabel);
            resources.Add("PassBtn", passBtn);
            resources.Add("NormalBody", new ControlTemplate(LoadNormalBody));
            resources.Add("PassReasonsBody", new ControlTemplate(LoadPassReasonsBody));
            Resources = resources;

            var rootFrame = new Frame();
            rootFrame.SetBinding(MarginProperty, new Binding("InnerMargin", source: this));
            rootFrame.Padding = new Thickness(0d);
            rootFrame.BackgroundColor = Color.White;
            rootFrame.SetBinding(BindingContextProperty, new Binding("JobCardModel", source: this));
            rootFrame.CornerRadius = 6f;
            rootFrame.HasShadow = false;

            var bodyStack = new StackLayout
            {
                Spacing = 0d,
                VerticalOptions = LayoutOptions.Start
            };

            // Header tile
            var headerLayout = new AbsoluteLayout();
            var tapGesture = new TapGestureRecognizer();
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            tapGesture.Tapped += JobCardTapped;
            headerLayout.GestureRecognizers.Add(tapGesture);

            var headerGrid = new Grid
            {
                Padding = new Thickness(0d, 13d, 13d, 13d),
                VerticalOptions = LayoutOptions.Start
            };
            AbsoluteLayout.SetLayoutBounds(headerGrid, new Rectangle(0d, 0d, 1d, 1d));
            AbsoluteLayout.SetLayoutFlags(headerGrid, AbsoluteLayoutFlags.SizeProportional);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.8d, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.6d, GridUnitType.Star) });

            var rateStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0d
            };
            var rateValueStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0d,
                VerticalOptions = LayoutOptions.Center
            };
            var hourlyRateLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Style = amountLabel
            };
            hourlyRateLabel.SetBinding(Label.TextProperty, new Binding("HourlyRate", stringFormat: "${0:N2}"));
            rateValueStack.Children.Add(hourlyRateLabel);
            var perHourLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Style = subAmountLabel,
                Text = (string)((IMarkupExtension)new TranslateExtension { Text = "res_cand_jobmatches_perhour" }).ProvideValue(null)
            };
            rateValueStack.Children.Add(perHourLabel);
            rateStack.Children.Add(rateValueStack);
            rateStack.Children.Add(new VerticalDashedLine
            {
                Margin = new Thickness(0d, 1d),
                WidthRequest = 2d
            });
            headerGrid.Children.Add(rateStack);

            var roleStack = new StackLayout
            {
                Margin = new Thickness(5d, 0d, 0d, 0d),
                Spacing = 0d
            };
            Grid.SetColumn(roleStack, 1);
            var roleNameLabel = new Label { Style = roleLabel };
            roleNameLabel.SetBinding(Label.TextProperty, new Binding("RoleName"));
            roleStack.Children.Add(roleNameLabel);
            var eventStack = new StackLayout
            {
                Spacing = 0d,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            var eventNameLabel = new Label { Style = eventLabel };
            eventNameLabel.SetBinding(Label.TextProperty, new Binding("EventName"));
            eventStack.Children.Add(eventNameLabel);
            var clientNameLabel = new Label { Style = clientLabel };
            clientNameLabel.SetBinding(Label.TextProperty, new Binding("ClientName"));
            eventStack.Children.Add(clientNameLabel);
            roleStack.Children.Add(eventStack);
            headerGrid.Children.Add(roleStack);

            var iconStack = new StackLayout { Spacing = 0d };
            Grid.SetColumn(iconStack, 2);
            var roleImage = new SvgCachedImage
            {
                Margin = new Thickness(0d, -5d, 0d, 0d),
                HeightRequest = 40d,
                HorizontalOptions = LayoutOptions.End
            };
            roleImage.SetBinding(CachedImage.SourceProperty, new Binding("RoleImage"));
            iconStack.Children.Add(roleImage);
            var roleImageHintLabel = new Label { Style = iconLegendLabel };
            roleImageHintLabel.SetBinding(Label.TextProperty, new Binding("RoleImageHint"));
            iconStack.Children.Add(roleImageHintLabel);
            headerGrid.Children.Add(iconStack);

            headerLayout.Children.Add(headerGrid);

            var backgroundImage = new Image
            {
                Aspect = Aspect.Fill,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Source = "JobMatchTileBg.png"
            };
            AbsoluteLayout.SetLayoutBounds(backgroundImage, new Rectangle(1d, 0d, 0.4d, 85d));
            AbsoluteLayout.SetLayoutFlags(backgroundImage, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);
            headerLayout.Children.Add(backgroundImage);

            bodyStack.Children.Add(headerLayout);

            // Job description and pass reasons
            NormalBodyControl = new JobMatchesTileExpandedJobDescription();
            NormalBodyControl.SetBinding(JobMatchesTileExpandedJobDescription.IsTileExpandedPopUpProperty, new Binding("JobCardModel.IsPopup", source: this));
            NormalBodyControl.SetBinding(JobMatchesTileExpandedJobDescription.JobCardModelProperty, new Binding("."));
            NormalBodyControl.OnMapToggle += JobMatchesTileExpandedJobDescription_OnMapToggle;
            bodyStack.Children.Add(NormalBodyControl);

            PassReasonsBodyControl = new JobMatchesTilePassReason();
            PassReasonsBodyControl.SetBinding(JobMatchesTilePassReason.GuaranteedJobListVisibleProperty, new Binding("GuaranteedJobListVisible", source: this));
            PassReasonsBodyControl.SetBinding(JobMatchesTilePassReason.GuaranteedJobListWidthProperty, new Binding("GuarantedJobListWidth", source: this));
            PassReasonsBodyControl.IsVisible = false;
            PassReasonsBodyControl.SetBinding(JobMatchesTilePassReason.JobCardModelProperty, new Binding("."));
            PassReasonsBodyControl.PassEntryFocused += JobMatchesTilePassReason_PassEntryFocused;
            PassReasonsBodyControl.PassEntryUnfocused += JobMatchesTilePassReason_PassEntryUnfocused;
            bodyStack.Children.Add(PassReasonsBodyControl);

            // Action buttons
            var actionsStack = new StackLayout
            {
                Padding = new Thickness(13d, 0d, 13d, 13d),
                Spacing = 3d
            };
            var actionsGrid = new Grid();
            actionsGrid.SetBinding(MarginProperty, new Binding("ActionButtonsMargin", source: this));
            actionsGrid.ColumnSpacing = 13d;
            actionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
            actionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
            actionsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50d) });

            var passFrame = new MaterialFrame
            {
                Padding = new Thickness(0d),
                CornerRadius = 4f
            };
            passFrame.SetValue(MaterialFrame.ElevationProperty, 3f);
            passFrame.SetBinding(IsVisibleProperty, new Binding("IsReserved", converter: inverseBool));
            var passButton = new AndroidButtonText();
            passButton.SetBinding(Button.CommandProperty, new Binding("ActionButtonCommand", source: this));
            passButton.SetBinding(Button.CommandParameterProperty, new Binding("BottomLeftButtonAction"));
            passButton.Style = passBtn;
            passButton.SetBinding(Button.TextProperty, new Binding("BottomLeftButtonText"));
            passFrame.Content = passButton;
            actionsGrid.Children.Add(passFrame);

            ReserveButton = new MaterialFrame
            {
                Padding = new Thickness(0d),
                BackgroundColor = Color.White
            };
            Grid.SetColumn(ReserveButton, 1);
            ReserveButton.SetBinding(BindingContextProperty, new Binding(".", source: this));
            ReserveButton.CornerRadius = 4f;
            ReserveButton.SetValue(MaterialFrame.ElevationProperty, 3f);
            ReserveButton.SetBinding(IsVisibleProperty, new Binding("JobCardModel.IsReserved", converter: inverseBool));
            var reserveBiColorButton = new BiColorButton();
            reserveBiColorButton.SetBinding(BiColorButton.BottomColorProperty, new Binding("JobCardModel.ButtonLowerColor"));
            reserveBiColorButton.SetBinding(BiColorButton.ButtonAutomationIdProperty, new Binding("JobCardModel.Identifier", stringFormat: "btn_job_matches_right_action_{0}"));
            reserveBiColorButton.SetBinding(BiColorButton.CommandProperty, new Binding("ActionButtonCommand"));
            reserveBiColorButton.SetBinding(BiColorButton.CommandParameterProperty, new Binding("JobCardModel.BottomRightButtonAction"));
            reserveBiColorButton.SetBinding(BiColorButton.TextProperty, new Binding("JobCardModel.BottomRightButtonText"));
            reserveBiColorButton.SetBinding(BiColorButton.TextColorProperty, new Binding("JobCardModel.BottomRightButtonTextColor"));
            reserveBiColorButton.SetBinding(BiColorButton.TopColorProperty, new Binding("JobCardModel.ButtonUpperColor"));
            ReserveButton.Content = reserveBiColorButton;
            actionsGrid.Children.Add(ReserveButton);

            var certificationFrame = new MaterialFrame
            {
                Padding = new Thickness(0d),
                BackgroundColor = Color.White
            };
            Grid.SetColumn(certificationFrame, 1);
            certificationFrame.SetBinding(BindingContextProperty, new Binding(".", source: this));
            certificationFrame.CornerRadius = 4f;
            certificationFrame.SetValue(MaterialFrame.ElevationProperty, 3f);
            certificationFrame.SetBinding(IsVisibleProperty, new Binding("JobCardModel.IsCertificationRequired"));
            var certificationButton = new BiColorButton();
            certificationButton.SetBinding(BiColorButton.BottomColorProperty, new Binding("JobCardModel.ButtonLowerColor"));
            certificationButton.SetBinding(BiColorButton.CommandProperty, new Binding("ActionButtonCommand"));
            certificationButton.SetBinding(BiColorButton.CommandParameterProperty, new Binding("JobCardModel.BottomRightButtonAction"));
            certificationButton.SetBinding(BiColorButton.ShowIconProperty, new Binding("JobCardModel.HasPendingCerts", converter: inverseBool));
            certificationButton.SetValue(BiColorButton.SvgIconProperty, "UploadIcon.svg");
            certificationButton.SetBinding(BiColorButton.TextProperty, new Binding("JobCardModel.BottomRightButtonText"));
            certificationButton.SetBinding(BiColorButton.TextColorProperty, new Binding("JobCardModel.BottomRightButtonTextColor"));
            certificationButton.SetBinding(BiColorButton.TopColorProperty, new Binding("JobCardModel.ButtonUpperColor"));
            certificationFrame.Content = certificationButton;
            actionsGrid.Children.Add(certificationFrame);

            var topActionFrame = new MaterialFrame
            {
                Padding = new Thickness(0d)
            };
            Grid.SetColumnSpan(topActionFrame, 2);
            topActionFrame.SetBinding(BindingContextProperty, new Binding(".", source: this));
            topActionFrame.CornerRadius = 4f;
            topActionFrame.SetValue(MaterialFrame.ElevationProperty, 3f);
            topActionFrame.SetBinding(IsVisibleProperty, new Binding("JobCardModel.IsReserved"));
            var topActionButton = new BiColorButton();
            topActionButton.SetBinding(BiColorButton.BottomColorProperty, new Binding("JobCardModel.ButtonLowerColor"));
            topActionButton.SetBinding(BiColorButton.CommandProperty, new Binding("ActionButtonCommand"));
            topActionButton.SetBinding(BiColorButton.CommandParameterProperty, new Binding("JobCardModel.TopActionButtonAction"));
            topActionButton.SetBinding(BiColorButton.TextProperty, new Binding("JobCardModel.TopActionButtonText"));
            topActionButton.SetBinding(BiColorButton.TextColorProperty, new Binding("JobCardModel.BottomRightButtonTextColor"));
            topActionButton.SetBinding(BiColorButton.TopColorProperty, new Binding("JobCardModel.ButtonUpperColor"));
            topActionFrame.Content = topActionButton;
            actionsGrid.Children.Add(topActionFrame);

            actionsStack.Children.Add(actionsGrid);
            bodyStack.Children.Add(actionsStack);

            rootFrame.Content = bodyStack;
            Content = rootFrame;
        }
    }
}
