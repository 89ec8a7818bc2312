/*
 * Builds the timesheet summary popup entirely in code. The page is a centred white frame holding a
 * two-row grid: a scrolling vertical stack sits on top, and a close button sits below it. The
 * stack holds a date and event header, three payment rows, three detail rows and dotted
 * separators. Value labels bind by path (TimesheetDate, EventInfo, TotalEarned, PaymentDate,
 * PaymentMethod, ConfirmedDate, CheckedIn, CheckedOut) to the page's binding context. The row
 * helpers share CreateTwoColumnGrid, and every caption goes through Translate and FontResource.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;

namespace DraveRel.Candidate.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimesheetSummary : PopupPage
    {
        /// <summary>
        /// Holds the "BreakTemplate" entry and becomes the page's Resources, so FontResource checks
        /// it before the application resources.
        /// </summary>
        private ResourceDictionary BreakListDictionary;
        private Grid can_timesheet_main_grid;
        private CustomScrollView can_timesheet_scroll_content;
        private CustomLabelBold payment_details_heading;
        private BiColorButton cand_timesheets_employeeFeedback_submitBtn;

        /// <summary>
        /// Resources is replaced first, before any FontResource call, so font lookups see
        /// BreakListDictionary and then fall back to Application.Current.Resources. The main grid
        /// gives row 0 a star height for the scroll view and row 1 an auto height for the button,
        /// so the button stays below the scrolling content.
        /// </summary>
        private void InitializeComponent()
        {
            BreakListDictionary = new ResourceDictionary();
            BreakListDictionary.Add("BreakTemplate", CreateBreakListItemTemplate());
            Resources = BreakListDictionary;

            Animation = new ScaleAnimation
            {
                HasBackgroundAnimation = true,
                PositionIn = MoveAnimationOptions.Bottom,
                PositionOut = MoveAnimationOptions.Bottom,
                DurationIn = 300,
                DurationOut = 300
            };

            var content = new StackLayout { Orientation = StackOrientation.Vertical };

            // Header with date, event information and logo
            var headerGrid = new Grid { BackgroundColor = Color.Transparent };
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var dateLabel = new CustomLabelBold
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = FontResource("RobotoBoldFamily"),
                FontSize = FontSizes.MainHeadingFontsize,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Start,
                LabelFontStyle = FontStyle.Bold,
                Margin = new Thickness(10, 10, 0, 0),
                TextColor = Colors.PrimaryGreen
            };
            dateLabel.SetBinding(Label.TextProperty, "TimesheetDate");

            var dateFrame = new Frame
            {
                BackgroundColor = Colors.PrimaryGreenLight,
                CornerRadius = 4,
                HasShadow = false,
                Padding = new Thickness(0),
                Margin = PlatformThickness(new Thickness(1, 0, 1, 0), new Thickness(0)),
                Content = dateLabel
            };
            Grid.SetColumn(dateFrame, 0);
            Grid.SetColumnSpan(dateFrame, 2);
            Grid.SetRow(dateFrame, 0);
            headerGrid.Children.Add(dateFrame);

            var eventLabel = new CustomLabel
            {
                FontFamily = FontResource("RobotoFamily"),
                FontSize = FontSizes.LabelMediumFontsize,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                Margin = new Thickness(10, 0, 0, 0),
                TextColor = Colors.PrimaryGreen,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Start
            };
            eventLabel.SetBinding(Label.TextProperty, "EventInfo");

            var eventFrame = new Frame
            {
                BackgroundColor = Colors.PrimaryGreenLight,
                CornerRadius = 0,
                HasShadow = false,
                Padding = new Thickness(0),
                Margin = PlatformThickness(new Thickness(1, -10, 1, 0), new Thickness(0, -10, 0, 0)),
                Content = eventLabel
            };
            Grid.SetColumn(eventFrame, 0);
            Grid.SetColumnSpan(eventFrame, 2);
            Grid.SetRow(eventFrame, 1);
            headerGrid.Children.Add(eventFrame);

            var logo = new Image
            {
                BackgroundColor = Colors.PrimaryGreenLight,
                Source = "new_evvatra_logo.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(0, 10, 15, 10),
                WidthRequest = 50
            };
            Grid.SetColumn(logo, 1);
            Grid.SetRow(logo, 0);
            Grid.SetRowSpan(logo, 2);
            headerGrid.Children.Add(logo);

            content.Children.Add(headerGrid);

            // Payment details
            payment_details_heading = new CustomLabelBold
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = FontResource("RobotoBoldFamily"),
                FontSize = FontSizes.LabelMediumFontsize,
                HorizontalOptions = LayoutOptions.Start,
                LabelFontStyle = FontStyle.Bold,
                Margin = new Thickness(15, 5, 0, 0),
                Text = Translate("res_cand_timesheetsummary_paymentHeader"),
                TextColor = Colors.PrimaryGreen
            };
            if (payment_details_heading.StyleId == null)
                payment_details_heading.StyleId = "payment_details_heading";
            var paymentHeadingGrid = new Grid();
            paymentHeadingGrid.Children.Add(payment_details_heading);
            content.Children.Add(paymentHeadingGrid);

            var totalEarnedCaption = new FormattedString();
            totalEarnedCaption.Spans.Add(CreateHighlightedSpan("res_cand_timesheet_TotalEarned"));
            totalEarnedCaption.Spans.Add(CreateNoteSpan("res_cand_amount_subject_to_change"));
            content.Children.Add(CreateAmountRow(totalEarnedCaption, "TotalEarned", FontSizes.VeryLargeHeadingFontSize, false));

            var paymentDateCaption = new FormattedString();
            paymentDateCaption.Spans.Add(CreateHighlightedSpan("res_cand_processing_date"));
            paymentDateCaption.Spans.Add(CreateNoteSpan("res_cand_timesheet_is_sent_to_payroll"));
            content.Children.Add(CreateAmountRow(paymentDateCaption, "PaymentDate", FontSizes.LabelMediumFontsize, false));

            var paymentMethodCaption = new FormattedString();
            paymentMethodCaption.Spans.Add(CreateHighlightedSpan("res_cand_timesheet_PaymentMethod"));
            content.Children.Add(CreateAmountRow(paymentMethodCaption, "PaymentMethod", FontSizes.LabelMediumFontsize, true));

            content.Children.Add(CreateDottedLine(new Thickness(15, 15, 15, 0)));

            // Timesheet details
            var detailHeading = new CustomLabelBold
            {
                Text = Translate("res_cand_timesheetsummary_detailHeader"),
                TextColor = Colors.PrimaryGreen,
                FontSize = FontSizes.LabelMediumFontsize,
                FontAttributes = FontAttributes.Bold,
                LabelFontStyle = FontStyle.Bold,
                FontFamily = FontResource("RobotoBoldFamily")
            };
            var detailHeadingGrid = new Grid { Margin = new Thickness(15, 10, 0, 0) };
            detailHeadingGrid.Children.Add(detailHeading);
            content.Children.Add(detailHeadingGrid);

            content.Children.Add(CreateDetailRow("res_cand_timesheet_confirmed", "ConfirmedDate", new Thickness(15, 5, 15, 0)));
            content.Children.Add(CreateDetailRow("res_cand_timesheet_checkedIn", "CheckedIn", new Thickness(15, 0, 15, 0)));
            content.Children.Add(CreateDetailRow("res_cand_timesheet_checkedOut", "CheckedOut", new Thickness(15, 0, 15, 0)));

            content.Children.Add(CreateDottedLine(new Thickness(15)));

            can_timesheet_scroll_content = new CustomScrollView
            {
                BackgroundColor = Color.Transparent,
                Content = content
            };
            if (can_timesheet_scroll_content.StyleId == null)
                can_timesheet_scroll_content.StyleId = "can_timesheet_scroll_content";
            Grid.SetRow(can_timesheet_scroll_content, 0);

            cand_timesheets_employeeFeedback_submitBtn = new BiColorButton
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = Translate("res_cand_timesheet_close"),
                HeightRequest = 40,
                WidthRequest = 370,
                Margin = new Thickness(15, 0, 15, 15)
            };
            cand_timesheets_employeeFeedback_submitBtn.SetValue(BiColorButton.TopColorProperty, Colors.PrimaryGreen);
            cand_timesheets_employeeFeedback_submitBtn.SetValue(BiColorButton.BottomColorProperty, Colors.ButtomGradientBottonGreen);
            if (cand_timesheets_employeeFeedback_submitBtn.StyleId == null)
                cand_timesheets_employeeFeedback_submitBtn.StyleId = "cand_timesheets_employeeFeedback_submitBtn";
            Grid.SetRow(cand_timesheets_employeeFeedback_submitBtn, 1);
            cand_timesheets_employeeFeedback_submitBtn.Clicked += Handle_CloseSummaryTapped;

            can_timesheet_main_grid = new Grid { BackgroundColor = Color.Transparent };
            if (can_timesheet_main_grid.StyleId == null)
                can_timesheet_main_grid.StyleId = "can_timesheet_main_grid";
            can_timesheet_main_grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.8, GridUnitType.Star) });
            can_timesheet_main_grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            can_timesheet_main_grid.Children.Add(can_timesheet_scroll_content);
            can_timesheet_main_grid.Children.Add(cand_timesheets_employeeFeedback_submitBtn);

            Content = new Frame
            {
                BackgroundColor = Color.White,
                CornerRadius = 4,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(16),
                BorderColor = Color.Transparent,
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Content = can_timesheet_main_grid
            };
        }

        /// <summary>
        /// Splits the row 7:3 by star width: on 300 units of width the caption gets 210 and the
        /// value 90. Only the payment method row passes alignValueEnd as true.
        /// </summary>
        private Grid CreateAmountRow(FormattedString caption, string bindingPath, double valueFontSize, bool alignValueEnd)
        {
            var grid = CreateTwoColumnGrid(7, 3);

            var captionLabel = new CustomLabel
            {
                Margin = new Thickness(15, 0, 15, 0),
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Start,
                FormattedText = caption
            };
            Grid.SetColumn(captionLabel, 0);
            grid.Children.Add(captionLabel);

            // The -3 top margin lifts the value 3 units relative to the caption.
            var valueLabel = new CustomLabelBold
            {
                TextColor = Colors.LightBlueColor,
                FontSize = valueFontSize,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, -3, 15, 0),
                LabelFontStyle = FontStyle.Bold,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.End,
                FontFamily = FontResource("RobotoBoldFamily")
            };
            if (alignValueEnd)
                valueLabel.HorizontalTextAlignment = TextAlignment.End;
            // The path resolves against the inherited BindingContext, so a context without that
            // property leaves the label's text unset.
            valueLabel.SetBinding(Label.TextProperty, bindingPath);
            Grid.SetColumn(valueLabel, 1);
            grid.Children.Add(valueLabel);

            return grid;
        }

        /// <summary>
        /// Uses an equal 5:5 split, and the margin given applies to the whole row rather than to
        /// either label.
        /// </summary>
        private Grid CreateDetailRow(string captionKey, string bindingPath, Thickness margin)
        {
            var grid = CreateTwoColumnGrid(5, 5);
            grid.Margin = margin;

            var captionLabel = new CustomLabelBold
            {
                Text = Translate(captionKey),
                TextColor = Colors.PrimaryDarkGreen,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start,
                FontFamily = FontResource("RobotoMediumFamily"),
                LabelFontStyle = FontStyle.Bold,
                FontSize = FontSizes.CmpnyProfilePolicyFontSize
            };
            Grid.SetColumn(captionLabel, 0);
            grid.Children.Add(captionLabel);

            var valueLabel = new CustomLabelBold
            {
                HorizontalOptions = LayoutOptions.End,
                FontAttributes = FontAttributes.Bold,
                TextColor = Colors.PrimaryGreen,
                LabelFontStyle = FontStyle.Bold,
                FontFamily = FontResource("RobotoMediumFamily"),
                FontSize = FontSizes.CmpnyProfilePolicyFontSize
            };
            valueLabel.SetBinding(Label.TextProperty, bindingPath);
            Grid.SetColumn(valueLabel, 1);
            grid.Children.Add(valueLabel);

            return grid;
        }

        /// <summary>
        /// Star widths are proportional, so only the ratio of leftStar to rightStar matters, not
        /// their absolute values.
        /// </summary>
        private static Grid CreateTwoColumnGrid(double leftStar, double rightStar)
        {
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(leftStar, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(rightStar, GridUnitType.Star) });
            return grid;
        }

        /// <summary>
        /// AspectFill with FillAndExpand stretches the dotted image across the row, cropping it
        /// rather than distorting it.
        /// </summary>
        private static Grid CreateDottedLine(Thickness margin)
        {
            var grid = new Grid { Margin = margin };
            grid.Children.Add(new Image
            {
                Source = "dotted_line_bottom.png",
                Aspect = Aspect.AspectFill,
                HorizontalOptions = LayoutOptions.FillAndExpand
            });
            return grid;
        }

        private Span CreateHighlightedSpan(string textKey)
        {
            return new Span
            {
                Text = Translate(textKey),
                TextColor = Colors.LightBlueColor,
                FontSize = FontSizes.CmpnyProfilePolicyFontSize,
                FontFamily = FontResource("RobotoFamily")
            };
        }

        private Span CreateNoteSpan(string textKey)
        {
            var span = new Span { Text = Translate(textKey) };
            // The colour comes from the "lynch" resource dynamically, so it follows later changes
            // to that resource; if the key is absent, the span keeps its default colour.
            span.SetDynamicResource(Span.TextColorProperty, "lynch");
            span.FontSize = FontSizes.CmpnyProfilePolicyFontSize;
            span.FontFamily = FontResource("RobotoFamily");
            return span;
        }

        /// <summary>
        /// Any platform other than Android or iOS gets default(Thickness), which is zero on every
        /// side.
        /// </summary>
        private static Thickness PlatformThickness(Thickness android, Thickness iOS)
        {
            if (Device.RuntimePlatform == Device.Android)
                return android;
            if (Device.RuntimePlatform == Device.iOS)
                return iOS;
            return default(Thickness);
        }

        private string FontResource(string key)
        {
            object value;
            // The cast throws if the resource is not a string. If the key is missing from both
            // dictionaries, the application indexer throws rather than returning null.
            if (Resources != null && Resources.TryGetValue(key, out value))
                return (string)value;
            return (string)Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // ProvideValue is called directly with no service provider, so the translated text is
            // fixed when the view is built.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
