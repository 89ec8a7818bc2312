/*
 * Builds one tappable row of the candidate profile list in code: an icon, a title, a chevron area
 * and a bottom divider, laid out in a grid. The icon, title, divider colour and tap parameters
 * come from bindings to the Imageicon, Title, Color and PageType properties of the row's binding
 * context, which is not set here. Tapping the row raises OnListItemTapped, and tapping the chevron
 * area raises OnSecondIconTapped, so a maintainer adding list actions needs both handlers.
 */
using Core.Base;
using Core.Common;
using Core.DTOs.Candidate;
using DraveRel.Candidate.UI.DashBoard.ViewModels;
using DraveRel.Core.CustomControls;
using DraveRel.Resources;
using DraveRel.UI.DashBoard.ViewModels;
using DraveRel.UI.Profile.Views;
using DraveRel.UI.Search.ViewModels;
using DraveRel.UI.Search.Views;
using DraveRel.UI.Setting.Views;
using DraveRel.UI.Support.ViewModels;
using DraveRel.UI.Support.Views;
using DraveRel.UI.UserProfile.Views;
using DraveRel.UserCommon.UI.Setting.ViewModels;
using DraveRel.UserCommon.UI.Setting.Views;
using Microsoft.AppCenter.Analytics;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.Licensing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DraveRel.Candidate.UI.DashBoard.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CandidateProfilePage : BaseView
    {
        /// <summary>
        /// Each call creates a new set of controls, so every list item gets its own row and its own
        /// gesture recognizers.
        /// </summary>
        private View CreateProfileItemView()
        {
            var itemGrid = new Grid
            {
                HeightRequest = 50d,
                StyleId = "uit_can_dashboard_delProfile3"
            };

            var itemTap = new TapGestureRecognizer();
            // Binding CommandParameter to PageType makes the item's page type arrive as
            // TappedEventArgs.Parameter in the Tapped handler.
            itemTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "PageType");
            itemTap.Tapped += OnListItemTapped;
            itemGrid.GestureRecognizers.Add(itemTap);

            // The rows split the 50-unit height in the ratio 0.1 : 4 : 0.1, so the middle row gets
            // about 50 × 4 / 4.2 ≈ 47.6 and each outer row gets about 1.2.
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) });
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4, GridUnitType.Star) });
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) });

            // Column 0 has zero star width and takes no space, but the divider's span starts
            // there. The other stars sum to 1.03, so a 360-wide row gives the icon about 24.5, the
            // title 265.6, the chevron 52.4 and the right margin 17.5.
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.76, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });

            var itemIcon = new Image
            {
                AutomationId = "img_CandidateProfile_selectedRoles",
                HeightRequest = 22d,
                HorizontalOptions = LayoutOptions.Center,
                StyleId = "uit_can_dashboard_delProfile5",
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 22d
            };
            Grid.SetRow(itemIcon, 1);
            Grid.SetColumn(itemIcon, 1);
            itemIcon.SetBinding(Image.SourceProperty, "Imageicon");
            itemGrid.Children.Add(itemIcon);

            var titleLabel = new CustomLabel
            {
                AutomationId = "lbl_CandidateProfile_selectedRoles",
                FontFamily = "Avenir Next",
                FontSize = 17d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                StyleId = "uit_can_dashboard_TitleLabel2",
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(titleLabel, 1);
            Grid.SetColumn(titleLabel, 2);
            titleLabel.SetBinding(Label.TextProperty, "Title");
            // A dynamic resource is looked up by key and follows later changes to that resource,
            // unlike a value set once.
            titleLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
            itemGrid.Children.Add(titleLabel);

            var arrowGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StyleId = "uit_can_dashboard_delProfile4",
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The chevron sits in its own grid filling column 3 so that it has a larger tap target
            // than the 16-unit icon and a handler separate from the row's.
            Grid.SetRow(arrowGrid, 1);
            Grid.SetColumn(arrowGrid, 3);

            var arrowTap = new TapGestureRecognizer();
            arrowTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "PageType");
            arrowTap.Tapped += OnSecondIconTapped;
            arrowGrid.GestureRecognizers.Add(arrowTap);

            var arrowIcon = new IconView
            {
                AutomationId = "lbl_CandidateProfile_selectedRoles_arrow",
                HorizontalOptions = LayoutOptions.End,
                StyleId = "uit_can_dashboard_delProfile5",
                VerticalOptions = LayoutOptions.Center
            };
            arrowIcon.SetValue(IconView.SizeProperty, 16d);
            arrowIcon.SetValue(IconView.SourceProperty, "chevron_right_black.svg");
            // The chevron colour comes from the "heather" resource key rather than from the item.
            arrowIcon.SetDynamicResource(IconView.ColorProperty, "heather");
            arrowGrid.Children.Add(arrowIcon);
            itemGrid.Children.Add(arrowGrid);

            var divider = new BoxView
            {
                AutomationId = "boxVw_CandidateProfile_selectedRoles",
                HeightRequest = 1d,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The divider sits in the thin bottom row and spans all five columns from the
            // zero-width first one, so it runs the full row width in the item's bound Color.
            Grid.SetRow(divider, 2);
            Grid.SetColumn(divider, 0);
            Grid.SetColumnSpan(divider, 5);
            divider.SetBinding(VisualElement.BackgroundColorProperty, "Color");
            itemGrid.Children.Add(divider);

            return itemGrid;
        }
    }
}
