/*
 * Builds a pay slip list cell entirely in code and resolves its fixed caption texts through the
 * translation markup extension. The cell has a tappable header and a details section below it. The
 * header shows the date range, a net pay figure and an arrow glyph. The details section shows
 * hours worked, net pay and a gross pay caption, and its visibility is bound to IsShowChild, so
 * the item expands or collapses when that property changes. Every view binds to properties of the
 * item set as the cell's BindingContext, and each AutomationId is built from that item's
 * DateRange. The page's appearing and binding-context overrides both call UpdateBinding.
 */
using DraveRel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Core.Base;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;

namespace DraveRel.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaySlip : BaseView
    {
        /// <summary>
        /// Loads the XAML-declared part of the page; CreatePaySlipCell adds nothing to the page
        /// itself and only returns a standalone cell.
        /// </summary>
        public PaySlip()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            // Runs each time the page appears, so whatever UpdateBinding does is repeated on every
            // return to the page.
            UpdateBinding();
        }
        protected override void OnBindingContextChanged()
        {
            // Calls the base first so the new context reaches child elements, then calls
            // UpdateBinding only when a context is set, so clearing the context skips it.
            base.OnBindingContextChanged();
            if (BindingContext != null)
            {
              
                UpdateBinding();
            }
        }

        void UpdateBinding()
        {
           
        }

        /// <summary>
        /// Returns a fresh ViewCell with the header grid and the details container stacked inside a
        /// Frame. Nothing in it reads page state, so it suits use as a DataTemplate factory where
        /// each row gets its own copy bound to one item.
        /// </summary>
        ViewCell CreatePaySlipCell()
        {
            // Shared by the text labels; the arrow glyph uses a separate icon font.
            const string fontFamily = "AvenirNext-Medium";

            var headerGrid = new Grid
            {
                StyleId = "uit_ViewCell_grid_paySlip",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 50d,
                BackgroundColor = Color.Transparent
            };
            // Rows are 1:9:1 stars over the 50-unit height, so the content row gets about 40.9
            // units and each thin edge row about 4.5. Row 2 is where the separator line sits.
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(9, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            // Column stars add up to 10, so each is a percentage of the width: 3% edge, 5% gap,
            // 52% date range, 32% net pay, 5% arrow, 3% edge.
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5.2, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3.2, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) });

            var tapGesture = new TapGestureRecognizer { StyleId = "uit_cli_chkin_settings_RoleTemplate_Btn" };
            // Binding to "." passes the whole row item as the tap's command parameter, so the
            // handler receives the item that was tapped rather than one of its fields.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            tapGesture.Tapped += ListViewItem_Tabbed;
            headerGrid.GestureRecognizers.Add(tapGesture);

            // InputTransparent lets touches on the text fall through to the header grid, so the
            // tap gesture still fires when the label is hit.
            var dateRangeLabel = new CustomLabel
            {
                InputTransparent = true,
                FontFamily = fontFamily,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center,
                FontSize = FontSizes.LabelFontsize,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(dateRangeLabel, 2);
            Grid.SetRow(dateRangeLabel, 1);
            dateRangeLabel.SetBinding(Label.TextProperty, new Binding("DateRange"));
            dateRangeLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor"));
            // The AutomationId is formatted from DateRange, so an item whose DateRange is "X"
            // yields "lbl_my_earnings_earning_X_date_range". Items that share a DateRange get the
            // same id.
            dateRangeLabel.SetBinding(Element.AutomationIdProperty, new Binding("DateRange", stringFormat: "lbl_my_earnings_earning_{0}_date_range"));
            headerGrid.Children.Add(dateRangeLabel);

            var headerNetPayLabel = new CustomLabel
            {
                InputTransparent = true,
                FontFamily = fontFamily,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalOptions = LayoutOptions.Center,
                FontSize = FontSizes.LabelFontsize,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(headerNetPayLabel, 3);
            Grid.SetRow(headerNetPayLabel, 1);
            headerNetPayLabel.SetBinding(Label.TextProperty, new Binding("NetPay"));
            headerNetPayLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor"));
            // Lets the item hide the header net pay, independently of the net pay shown in the
            // details.
            headerNetPayLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsShowHeaderNetPay"));
            headerNetPayLabel.SetBinding(Element.AutomationIdProperty, new Binding("DateRange", stringFormat: "lbl_my_earnings_earning_{0}_net_pay"));
            headerGrid.Children.Add(headerNetPayLabel);

            // Glyph drawn with an icon font. The indexer cast requires a string resource named
            // MaterialFontFamily in the application resources when the cell is built.
            var arrowLabel = new Label
            {
                FontSize = 20d,
                FontFamily = (string)Application.Current.Resources["MaterialFontFamily"],
                HeightRequest = 20d,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "\uE314",
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 20d
            };
            Grid.SetColumn(arrowLabel, 4);
            Grid.SetRow(arrowLabel, 1);
            // Rotation comes from the item, so the same glyph can point in different directions,
            // for example for collapsed and expanded states.
            arrowLabel.SetBinding(VisualElement.RotationProperty, new Binding("ImageRotaeAngle"));
            arrowLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor"));
            arrowLabel.SetBinding(Element.AutomationIdProperty, new Binding("DateRange", stringFormat: "btn_my_earnings_earning_{0}_right_arrow"));
            headerGrid.Children.Add(arrowLabel);

            // A one-unit line pinned to the top of the header's bottom row. It shares IsShowChild
            // with the details container, so it appears only while details are shown.
            var separator = new BoxView
            {
                HeightRequest = 1d,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StyleId = "uitcandidate_paySlip_details_Box"
            };
            Grid.SetColumn(separator, 0);
            // Spanning six columns from column 0 covers every header column, so the line runs edge
            // to edge.
            Grid.SetColumnSpan(separator, 6);
            Grid.SetRow(separator, 2);
            // A dynamic resource, so the colour follows later changes to the "aircraft-white"
            // resource without rebuilding the cell.
            separator.SetDynamicResource(BoxView.ColorProperty, "aircraft-white");
            separator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsShowChild"));
            separator.SetBinding(Element.AutomationIdProperty, new Binding("DateRange", stringFormat: "boxvw_my_earnings_earning_{0}_separator"));
            headerGrid.Children.Add(separator);

            // The bottom margin of 3 keeps the details text off the frame's lower edge.
            var detailsGrid = new Grid
            {
                StyleId = "candidate_paySlip_Details",
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 85d,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0d, 0d, 0d, 3d)
            };
            // Stars again add up to 10: 3% edge, 67% caption, 27% value, 3% edge. Captions and
            // values therefore line up in two columns.
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6.7, GridUnitType.Star) });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.7, GridUnitType.Star) });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) });
            // Auto rows size to their labels, so each row's height follows its text and font size.
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var hoursWorkedHintLabel = new CustomLabel
            {
                InputTransparent = true,
                Text = Translate("res_cand_my_earning_hours_worked"),
                FontFamily = fontFamily,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontSize = FontSizes.LabelFontsize,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(hoursWorkedHintLabel, 1);
            Grid.SetRow(hoursWorkedHintLabel, 1);
            hoursWorkedHintLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor"));
            hoursWorkedHintLabel.SetBinding(Element.AutomationIdProperty, new Binding("DateRange", stringFormat: "lbl_my_earnings_earning_{0}_hours_worked_hint"));
            detailsGrid.Children.Add(hoursWorkedHintLabel);

            var hoursWorkedLabel = new CustomLabel
            {
                InputTransparent = true,
                FontFamily = fontFamily,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontSize = FontSizes.LabelFontsize,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(hoursWorkedLabel, 2);
            Grid.SetRow(hoursWorkedLabel, 1);
            hoursWorkedLabel.SetBinding(Label.TextProperty, new Binding("TotalHoursWorked"));
            hoursWorkedLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor"));
            hoursWorkedLabel.SetBinding(Element.AutomationIdProperty, new Binding("DateRange", stringFormat: "lbl_my_earnings_earning_{0}_hours_worked"));
            detailsGrid.Children.Add(hoursWorkedLabel);

            var netPayHintLabel = new CustomLabel
            {
                InputTransparent = true,
                Text = Translate("res_cand_my_earning_net_pay"),
                FontFamily = fontFamily,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontSize = FontSizes.LabelFontsize,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(netPayHintLabel, 1);
            Grid.SetRow(netPayHintLabel, 2);
            netPayHintLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor"));
            netPayHintLabel.SetBinding(Element.AutomationIdProperty, new Binding("DateRange", stringFormat: "lbl_my_earnings_earning_{0}_net_pay_hint"));
            detailsGrid.Children.Add(netPayHintLabel);

            var netPayLabel = new CustomLabel
            {
                InputTransparent = true,
                FontFamily = fontFamily,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontSize = FontSizes.LabelFontsize,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(netPayLabel, 2);
            Grid.SetRow(netPayLabel, 2);
            netPayLabel.SetBinding(Label.TextProperty, new Binding("NetPay"));
            netPayLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor"));
            netPayLabel.SetBinding(Element.AutomationIdProperty, new Binding("DateRange", stringFormat: "lbl_my_earnings_earning_{0}_net_pay"));
            detailsGrid.Children.Add(netPayLabel);

            // Uses Label2Fontsize instead of LabelFontsize, which sets this caption apart from the
            // other lines. It spans both content columns because it has no value label beside it.
            var grossPayLabel = new CustomLabel
            {
                InputTransparent = true,
                Text = Translate("res_cand_my_earning_gross_pay"),
                FontFamily = fontFamily,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontSize = FontSizes.Label2Fontsize,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(grossPayLabel, 1);
            Grid.SetColumnSpan(grossPayLabel, 2);
            Grid.SetRow(grossPayLabel, 3);
            grossPayLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor"));
            grossPayLabel.SetBinding(Element.AutomationIdProperty, new Binding("DateRange", stringFormat: "lbl_my_earnings_earning_{0}_gross_pay"));
            detailsGrid.Children.Add(grossPayLabel);

            // Wrapping the details grid in a StackLayout puts the IsShowChild toggle on one
            // container, so all detail rows hide together.
            var detailsContainer = new StackLayout();
            detailsContainer.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsShowChild"));
            detailsContainer.SetBinding(Element.AutomationIdProperty, new Binding("DateRange", stringFormat: "sta_my_earnings_earning_{0}_details_container"));
            detailsContainer.Children.Add(detailsGrid);

            var content = new StackLayout { BackgroundColor = Color.Transparent };
            content.Children.Add(headerGrid);
            content.Children.Add(detailsContainer);

            // Padding 0 leaves the inner grids' edge columns to inset the content. The 10-unit
            // bottom margin separates consecutive cells.
            var frame = new Frame
            {
                CornerRadius = 2f,
                HasShadow = false,
                Padding = new Thickness(0d),
                Margin = new Thickness(2d, 2d, 2d, 10d),
                Content = content
            };
            // The card colour comes from each item, so rows can be coloured individually.
            frame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));

            return new ViewCell { View = frame };
        }

        /// <summary>
        /// Resolves a resource key in code by calling the XAML TranslateExtension directly with a
        /// null service provider, and casts the provided value to string.
        /// </summary>
        static string Translate(string key)
        {
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }
    }
}
