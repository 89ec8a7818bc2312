/*
 * Builds in code the list cell for one compliance step. The narrow left column holds a round
 * numbered counter between two vertical connector lines, and the wide right column holds a header
 * label and an optional underlined link. Every shown value, colour and visibility comes from a
 * binding to the row's item, so one template can serve every step. Taps on the whole row and on
 * the link are sent to two handlers on the page held in root, and each handler gets the row's item
 * as its command parameter.
 */
using Syncfusion.SfRating.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using DraveRel.Core.CustomControls;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;
using Font = Xamarin.Forms.Font;
using Grid = Xamarin.Forms.Grid;
using Image = Xamarin.Forms.Image;
using DraveRel.Utilities;
using Core.Base;

namespace DraveRel
{
    public partial class ComplianceStatusInfoPage : BaseView
    {
        private sealed partial class ComplianceStepTemplate
        {
            internal object LoadDataTemplate()
            {
                // Each call builds a fresh cell tree, so no views are shared between rows.
                var cell = new ViewCell();
                // Each cell gets its own name scope, so the fixed names registered below can be
                // registered again in every row without clashing with other rows.
                var cellScope = new Xamarin.Forms.Internals.NameScope();
                Xamarin.Forms.Internals.NameScope.SetNameScope(cell, cellScope);

                var itemGrid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.Transparent
                };
                // Star widths are proportional shares of the row width: 0.2, 0.79 and 0.01 give
                // the counter, the content and a thin spacer 20%, 79% and 1%. On a 400-unit-wide
                // row that is 80, 316 and 4.
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.2, GridUnitType.Star) });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.79, GridUnitType.Star) });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.01, GridUnitType.Star) });

                var itemTap = new TapGestureRecognizer();
                itemTap.Tapped += root.Handle_I9ListItemTapped;
                // The "." path binds the command parameter to the item itself, so the row-tap
                // handler receives the whole step object rather than one of its properties.
                itemTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                itemGrid.GestureRecognizers.Add(itemTap);

                var counterGrid = new Grid
                {
                    RowSpacing = 0,
                    Margin = new Thickness(-5, -13, 0, 0)
                };
                Grid.SetColumn(counterGrid, 0);

                var counterStack = new StackLayout
                {
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var topLine = new BoxView
                {
                    HeightRequest = 20,
                    WidthRequest = 1,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // Count is inserted into the id pattern, so Count 3 gives
                // "boxVw_ComplianceStatusInfoPage_TopLine_3". Ids stay distinct per row only as
                // long as the items' Count values differ.
                topLine.SetBinding(Element.AutomationIdProperty, "Count", stringFormat: "boxVw_ComplianceStatusInfoPage_TopLine_{0}");
                topLine.SetBinding(VisualElement.BackgroundColorProperty, "TopLineColor");
                // The item decides whether each connector line is shown, so any row can drop its
                // top or bottom segment.
                topLine.SetBinding(VisualElement.IsVisibleProperty, "IsTopLineVisible");
                counterStack.Children.Add(topLine);

                var counterButton = new AndroidButton
                {
                    BorderColor = Color.White,
                    BorderWidth = 1,
                    FontSize = 18,
                    HeightRequest = 40,
                    WidthRequest = 40,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                // A radius of 20 is half of the 40×40 size requested above, which turns the button
                // into a circle.
                counterButton.SetValue(Button.BorderRadiusProperty, 20);
                counterButton.SetBinding(Element.AutomationIdProperty, "Count", stringFormat: "btn_ComplianceStatusInfoPage_Count_{0}");
                counterButton.SetBinding(VisualElement.BackgroundColorProperty, "CounterBGColor");
                // The counter text is the item's Count, the same value used in every automation id
                // of this row.
                counterButton.SetBinding(Button.TextProperty, "Count");
                counterButton.SetBinding(Button.TextColorProperty, "CounterTextColor");
                counterStack.Children.Add(counterButton);

                var bottomLine = new BoxView
                {
                    HeightRequest = 20,
                    WidthRequest = 1,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                bottomLine.SetBinding(Element.AutomationIdProperty, "Count", stringFormat: "boxVw_ComplianceStatusInfoPage_BottomLine_{0}");
                bottomLine.SetBinding(VisualElement.BackgroundColorProperty, "BottomLineColor");
                bottomLine.SetBinding(VisualElement.IsVisibleProperty, "IsBottomLineVisible");
                counterStack.Children.Add(bottomLine);

                counterGrid.Children.Add(counterStack);
                itemGrid.Children.Add(counterGrid);

                var contentGrid = new Grid
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(0, 10, 0, 5)
                };
                Grid.SetColumn(contentGrid, 1);

                var contentStack = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0,
                    Margin = new Thickness(0, 8, 0, 0)
                };

                var headerLabel = new CustomLabel
                {
                    BackgroundColor = Color.Transparent,
                    FontFamily = "Avenir Next",
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    LineBreakMode = LineBreakMode.WordWrap,
                    Margin = new Thickness(0),
                    TextColor = Color.White,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                ((Xamarin.Forms.Internals.INameScope)cellScope).RegisterName("can_i9_verification_content_label1", headerLabel);
                // The registered name becomes the StyleId only when no StyleId is already set.
                if (headerLabel.StyleId == null)
                {
                    headerLabel.StyleId = "can_i9_verification_content_label1";
                }
                // The header label uses the same Count-based id pattern, giving
                // "lbl_ComplianceStatusInfoPage_Header_{Count}".
                headerLabel.SetBinding(Element.AutomationIdProperty, "Count", stringFormat: "lbl_ComplianceStatusInfoPage_Header_{0}");
                headerLabel.SetBinding(Label.TextProperty, "Header");
                contentStack.Children.Add(headerLabel);

                var documentsLink = new CustomLabel
                {
                    BackgroundColor = Color.Transparent,
                    FontFamily = "Avenir Next",
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    LineBreakMode = LineBreakMode.WordWrap,
                    Margin = new Thickness(0, 8, 0, 0),
                    TextColor = Color.White,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                ((Xamarin.Forms.Internals.INameScope)cellScope).RegisterName("can_acceptable_documents_button", documentsLink);
                if (documentsLink.StyleId == null)
                {
                    documentsLink.StyleId = "can_acceptable_documents_button";
                }
                // The link is a label with an underline instead of a button, and it responds only
                // through the tap recognizer attached below.
                documentsLink.SetValue(CustomLabel.IsUnderlinedProperty, true);
                documentsLink.SetBinding(Element.AutomationIdProperty, "Count", stringFormat: "lbl_ComplianceStatusInfoPage_HyperLink_{0}");
                // When IsLinkVisible is false the link is hidden, although its tap recognizer
                // stays attached.
                documentsLink.SetBinding(VisualElement.IsVisibleProperty, "IsLinkVisible");
                documentsLink.SetBinding(Label.TextProperty, "HyperlinkText");

                var linkTap = new TapGestureRecognizer();
                // Link taps go to a handler separate from the row-tap handler, and they also pass
                // the bound item through the "." binding.
                linkTap.Tapped += root.Handle_Pending_Verification_Link_Tapped;
                linkTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                documentsLink.GestureRecognizers.Add(linkTap);
                contentStack.Children.Add(documentsLink);

                contentGrid.Children.Add(contentStack);
                itemGrid.Children.Add(contentGrid);

                // The outer grid holding both columns becomes the cell's view, so the row tap
                // recognizer covers both the counter and the content.
                cell.View = itemGrid;
                return cell;
            }
        }
    }
}
