/*
 * Builds the shift card in code: styles and two button templates go into a local resource
 * dictionary, the frame binds to ShiftCardModel, and the header and details sections are laid out
 * beneath it.
 */
using System;
using FFImageLoading.Svg.Forms;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    public partial class ShiftCard : ContentView
    {
        private SvgCachedImage Icon;
        /// <summary>
        /// Its binding context is the card itself rather than ShiftCardModel, so content placed
        /// here binds to card properties.
        /// </summary>
        private ContentView ButtonsLayout;

        private static object AppResource(string key)
        {
            return Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            Resources = resources;

            resources.Add("RateColumnSpacing", 10d);
            resources.Add("TotalPaySpacing", new Thickness(0, 4, 0, 0));
            resources.Add("BigFont", 22d);
            resources.Add("MediumFont", 20d);
            resources.Add("SpecialSmallFont", 13d);
            resources.Add("SmallFont", 12d);
            resources.Add("MicroFont", 10d);

            resources.Add("MandatoryLabel", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("RobotoFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("lynch") },
                    new Setter { Property = Label.FontSizeProperty, Value = 12d }
                }
            });

            resources.Add("AmountLabel", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("UbuntuBoldFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = Colors.LightBlueColor },
                    new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("BigFont") },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
                }
            });

            resources.Add("SubAmountLabel", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("UbuntuMediumFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = Colors.LightBlueColor },
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center }
                }
            });

            resources.Add("RoleLabel", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("UbuntuMediumFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = Colors.PrimaryGreen },
                    new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("MediumFont") },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
                }
            });

            resources.Add("EarnUpSpan", new Style(typeof(Span))
            {
                Setters =
                {
                    new Setter { Property = Span.FontFamilyProperty, Value = AppResource("RobotoMediumFamily") },
                    new Setter { Property = Span.TextColorProperty, Value = new DynamicResource("bali-hai") },
                    new Setter { Property = Span.FontSizeProperty, Value = new DynamicResource("MicroFont") }
                }
            });

            resources.Add("EarnUpValueSpan", new Style(typeof(Span))
            {
                Setters =
                {
                    new Setter { Property = Span.FontFamilyProperty, Value = AppResource("RobotoBoldFamily") },
                    new Setter { Property = Span.TextColorProperty, Value = Colors.LightBlueColor },
                    new Setter { Property = Span.FontSizeProperty, Value = new DynamicResource("SmallFont") }
                }
            });

            resources.Add("EventLabel", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("RobotoBoldFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = Colors.PrimaryGreen },
                    new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("SpecialSmallFont") },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
                }
            });

            resources.Add("ClientLabel", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("RobotoFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("bali-hai") },
                    new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("SpecialSmallFont") },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
                }
            });

            resources.Add("IconLegendLabel", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("RobotoMediumFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = Colors.PrimaryGreen },
                    new Setter { Property = Label.FontSizeProperty, Value = new DynamicResource("MicroFont") },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.End }
                }
            });

            resources.Add("TitleLabel", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("RobotoBoldFamily") },
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                    new Setter { Property = Label.TextColorProperty, Value = Colors.PrimaryDarkGreen }
                }
            });

            resources.Add("DescriptionLabel", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("RobotoFamily") },
                    new Setter { Property = Label.FontSizeProperty, Value = 12d },
                    new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("lynch") }
                }
            });

            resources.Add("LeftButton", new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White },
                    new Setter { Property = Button.FontFamilyProperty, Value = AppResource("RobotoMediumFamily") },
                    new Setter { Property = Button.TextColorProperty, Value = new DynamicResource("niagara") },
                    new Setter { Property = Button.CornerRadiusProperty, Value = 4 },
                    new Setter { Property = Button.BorderColorProperty, Value = new DynamicResource("niagara") },
                    new Setter { Property = Button.BorderWidthProperty, Value = 1d },
                    new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) },
                    new Setter { Property = Button.FontSizeProperty, Value = 18d }
                }
            });

            resources.Add("biColorButtonStyle", new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = Button.BorderColorProperty, Value = new Binding("ActionColor.MainColor", source: this) },
                    new Setter { Property = Button.BorderWidthProperty, Value = 1d },
                    new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) },
                    new Setter { Property = Button.CornerRadiusProperty, Value = 4 }
                }
            });

            resources.Add("biColorLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = Color.White },
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("RobotoMediumFamily") },
                    new Setter { Property = Label.FontSizeProperty, Value = 18d }
                }
            });

            resources.Add(TwoButtonsLayoutTemplateName, CreateCalendarAndActionButtonsTemplate());
            resources.Add(OneButtonLayoutTemplateName, CreateActionButtonTemplate());

            var cardFrame = new Frame
            {
                BackgroundColor = Color.White,
                CornerRadius = 6,
                HasShadow = false,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 10, 0)
            };
            cardFrame.SetBinding(BindableObject.BindingContextProperty, new Binding("ShiftCardModel", source: this));

            var cardLayout = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.Start
            };

            var headerLayout = new AbsoluteLayout();

            var headerGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(10, 13, 13, 13)
            };
            AbsoluteLayout.SetLayoutBounds(headerGrid, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(headerGrid, AbsoluteLayoutFlags.SizeProportional);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.1, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });

            var rateLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 8
            };

            var amountLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 3
            };

            var hourlyRateLabel = new Label { HorizontalOptions = LayoutOptions.Center };
            hourlyRateLabel.SetBinding(Label.TextProperty, new Binding("HourlyRate", stringFormat: "${0:0.00}"));
            hourlyRateLabel.SetDynamicResource(VisualElement.StyleProperty, "AmountLabel");
            amountLayout.Children.Add(hourlyRateLabel);

            var perHourLabel = new Label
            {
                Text = "per hour",
                HorizontalOptions = LayoutOptions.Center
            };
            perHourLabel.SetDynamicResource(VisualElement.StyleProperty, "SubAmountLabel");
            amountLayout.Children.Add(perHourLabel);

            rateLayout.Children.Add(amountLayout);
            rateLayout.Children.Add(new VerticalDashedLine
            {
                WidthRequest = 2,
                Margin = new Thickness(0, 1)
            });
            headerGrid.Children.Add(rateLayout);

            var roleLayout = new StackLayout
            {
                Margin = new Thickness(5, 0, 0, 0),
                Spacing = 0
            };
            Grid.SetColumn(roleLayout, 1);

            var roleLabel = new Label();
            roleLabel.SetBinding(Label.TextProperty, new Binding("RoleName"));
            roleLabel.SetDynamicResource(VisualElement.StyleProperty, "RoleLabel");
            roleLayout.Children.Add(roleLabel);

            var eventLayout = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.EndAndExpand
            };

            var eventLabel = new Label();
            eventLabel.SetBinding(Label.TextProperty, new Binding("EventName"));
            eventLabel.SetDynamicResource(VisualElement.StyleProperty, "EventLabel");
            eventLayout.Children.Add(eventLabel);

            var clientLabel = new Label();
            clientLabel.SetBinding(Label.TextProperty, new Binding("ClientName"));
            clientLabel.SetDynamicResource(VisualElement.StyleProperty, "ClientLabel");
            eventLayout.Children.Add(clientLabel);

            roleLayout.Children.Add(eventLayout);
            headerGrid.Children.Add(roleLayout);

            Icon = new SvgCachedImage
            {
                WidthRequest = 30,
                HeightRequest = 30,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0, 6, 0, 0),
                StyleId = "Icon"
            };
            Icon.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding("IconSource", source: this));
            Grid.SetColumn(Icon, 2);
            headerGrid.Children.Add(Icon);

            headerLayout.Children.Add(headerGrid);

            var backgroundImage = new Image
            {
                Source = "JobMatchTileBg.png",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Aspect = Aspect.Fill
            };
            AbsoluteLayout.SetLayoutBounds(backgroundImage, new Rectangle(1, 0, 0.4, 85));
            AbsoluteLayout.SetLayoutFlags(backgroundImage, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);
            headerLayout.Children.Add(backgroundImage);

            cardLayout.Children.Add(headerLayout);

            var detailsLayout = new StackLayout
            {
                Padding = new Thickness(13, 0, 13, 13),
                Spacing = 3
            };

            detailsLayout.Children.Add(new Label
            {
                Text = Translate("res_cand_job_matches_card_label_mandatory_shifts"),
                Style = (Style)resources["TitleLabel"]
            });

            var shiftDateListView = new ShiftDateListView();
            shiftDateListView.SetBinding(ShiftDateListView.ShiftListProperty, new Binding("Shifts", source: this));
            shiftDateListView.SetBinding(ShiftDateListView.SelectedShiftProperty, new Binding("ThisShift", source: this));
            shiftDateListView.SetBinding(ShiftDateListView.ScheduleColorProperty, new Binding("ActionColor.MainColor", source: this));
            shiftDateListView.ScheduleText = Translate("res_cand_job_matches_card_label_schedule_myshiftpage");
            shiftDateListView.OnShiftTapped += ShiftDateListView_OnShiftTapped;
            detailsLayout.Children.Add(shiftDateListView);

            var descriptionLayout = new StackLayout
            {
                Spacing = 3,
                Margin = new Thickness(0, 14, 0, 0)
            };
            descriptionLayout.Children.Add(new Label
            {
                Text = Translate("res_cand_jobmatches_jobdescription_text"),
                Style = (Style)resources["TitleLabel"]
            });
            var jobDescriptionLabel = new Label { Style = (Style)resources["DescriptionLabel"] };
            jobDescriptionLabel.SetBinding(Label.TextProperty, new Binding("JobDescription"));
            descriptionLayout.Children.Add(jobDescriptionLabel);
            detailsLayout.Children.Add(descriptionLayout);

            var dressCodeLayout = new StackLayout
            {
                Spacing = 3,
                Margin = new Thickness(0, 13, 0, 0)
            };
            dressCodeLayout.Children.Add(new Label
            {
                Text = Translate("res_cand_my_shift_card_label_dress_code"),
                Style = (Style)resources["TitleLabel"]
            });
            var dressCodeLabel = new Label { Style = (Style)resources["DescriptionLabel"] };
            dressCodeLabel.SetBinding(Label.TextProperty, new Binding("Dresscode"));
            dressCodeLayout.Children.Add(dressCodeLabel);
            detailsLayout.Children.Add(dressCodeLayout);

            var venueGrid = new Grid { Margin = new Thickness(0, 13, 0, 0) };
            venueGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            venueGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var venueLayout = new StackLayout();

            var distanceLabel = new Label { Style = (Style)resources["TitleLabel"] };
            distanceLabel.SetBinding(Label.TextProperty, new Binding("DistanceToVenue", stringFormat: Translate("res_cand_job_match_awayFrom_home2_interpolated")));
            venueLayout.Children.Add(distanceLabel);

            var venueAddressLabel = new Label { Style = (Style)resources["DescriptionLabel"] };
            venueAddressLabel.SetBinding(Label.TextProperty, new Binding("VenueAdress"));
            venueLayout.Children.Add(venueAddressLabel);

            venueGrid.Children.Add(venueLayout);

            var directionFrame = new MaterialFrame
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(0),
                CornerRadius = 30
            };
            Grid.SetColumn(directionFrame, 1);

            var directionButton = new BiColorIconButton();
            directionButton.SetValue(BiColorIconButton.IconProperty, "car_icon.png");
            directionButton.SetValue(BiColorIconButton.TopColorProperty, Colors.PrimaryGreen);
            directionButton.SetValue(BiColorIconButton.BottomColorProperty, Colors.ButtomGradientBottonGreen);
            directionButton.SetValue(BiColorIconButton.SizeProperty, 45d);
            directionButton.Clicked += GetDirectionButton_Clicked;
            directionFrame.Content = directionButton;

            venueGrid.Children.Add(directionFrame);
            detailsLayout.Children.Add(venueGrid);

            ButtonsLayout = new ContentView
            {
                Margin = new Thickness(0, 21, 0, 0),
                StyleId = "ButtonsLayout"
            };
            ButtonsLayout.SetBinding(BindableObject.BindingContextProperty, new Binding(".", source: this));
            detailsLayout.Children.Add(ButtonsLayout);

            cardLayout.Children.Add(detailsLayout);
            cardFrame.Content = cardLayout;
            Content = cardFrame;
        }
    }
}
