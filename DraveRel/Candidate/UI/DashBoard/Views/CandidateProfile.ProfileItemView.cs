/*
 * Builds the view for one profile list row in code, taking its title, tap parameter and separator
 * colour by binding from the row's Title, PageType and Color properties. A tap on the row goes to
 * OnListItemTapped, and a tap on the arrow cell goes to OnSecondIconTapped; both receive the bound
 * PageType. Each call creates a new grid with its own recognizers and bindings.
 */
using Core.Base;
using DraveRel.Core.CustomControls;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.DashBoard.Views
{
    public partial class CandidateProfilePage : BaseView
    {
        View CreateProfileItemView()
        {
            var itemGrid = new Grid
            {
                HeightRequest = 50,
                StyleId = "uit_can_dashboard_delProfile2"
            };

            var itemTap = new TapGestureRecognizer();
            // The parameter is bound rather than set, so it follows whatever binding context the
            // row receives later.
            itemTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "PageType");
            itemTap.Tapped += OnListItemTapped;
            itemGrid.GestureRecognizers.Add(itemTap);

            // Star rows split the 50 requested height in the ratio .1:4:.1, so the middle row gets
            // about 50×4/4.2 ≈ 47.6 and each edge row about 1.2.
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.1, GridUnitType.Star) });
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4, GridUnitType.Star) });
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(.1, GridUnitType.Star) });

            // Column 0 has zero width, so whatever is placed there takes no room.
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0) });
            // The star widths .07, .76, .15 and .05 total 1.03, so the title column gets about
            // .76/1.03 ≈ 74% of the width.
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.07, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.76, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.15, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.05, GridUnitType.Star) });

            var titleLabel = new CustomLabel
            {
                FontFamily = "Avenir Next",
                FontSize = 17,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                StyleId = "uit_can_dashboard_TitleLabel3",
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(titleLabel, 1);
            Grid.SetColumn(titleLabel, 2);
            // The format builds the automation id from the title: a Title of "Skills" gives
            // "lbl_CandidateProfile_Skills_item". The arrow and separator ids follow the same
            // pattern with their own suffixes.
            titleLabel.SetBinding(Element.AutomationIdProperty, new Binding("Title", stringFormat: "lbl_CandidateProfile_{0}_item"));
            titleLabel.SetBinding(Label.TextProperty, "Title");
            // A dynamic resource keeps the colour in step if the "off-black" entry is replaced at
            // run time.
            titleLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
            itemGrid.Children.Add(titleLabel);

            var arrowGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StyleId = "uit_can_dashboard_delProfile1",
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(arrowGrid, 1);
            Grid.SetColumn(arrowGrid, 3);

            // The arrow cell has its own recognizer, which wires taps in column 3 to
            // OnSecondIconTapped with the same PageType parameter.
            var arrowTap = new TapGestureRecognizer();
            arrowTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "PageType");
            arrowTap.Tapped += OnSecondIconTapped;
            arrowGrid.GestureRecognizers.Add(arrowTap);

            var arrowIcon = new IconView
            {
                HorizontalOptions = LayoutOptions.End,
                StyleId = "uit_can_dashboard_delProfile5",
                VerticalOptions = LayoutOptions.Center
            };
            arrowIcon.SetBinding(Element.AutomationIdProperty, new Binding("Title", stringFormat: "lbl_CandidateProfile_{0}_item_arrow"));
            // Size and Source are fixed values, so every row shows the same icon.
            arrowIcon.SetValue(IconView.SizeProperty, 16d);
            arrowIcon.SetValue(IconView.SourceProperty, "chevron_right_black.svg");
            arrowIcon.SetDynamicResource(IconView.ColorProperty, "heather");
            arrowGrid.Children.Add(arrowIcon);
            itemGrid.Children.Add(arrowGrid);

            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(separator, 2);
            Grid.SetColumn(separator, 0);
            // Starting at column 0 and spanning four columns covers columns 0 to 3, so the line
            // stops short of the last .05 column.
            Grid.SetColumnSpan(separator, 4);
            separator.SetBinding(Element.AutomationIdProperty, new Binding("Title", stringFormat: "boxVw_CandidateProfile_{0}_Item"));
            // The line colour comes from the item's Color property rather than a resource, so each
            // row can have its own.
            separator.SetBinding(VisualElement.BackgroundColorProperty, "Color");
            itemGrid.Children.Add(separator);

            return itemGrid;
        }
    }
}
