/*
 * Builds the cell for one reward row. The row is a four-column grid holding a bound description
 * label and a nested grid with three round tier buttons, whose visibility is bound to tier1, tier2
 * and tier3 on the row's binding context. LoadDataTemplate creates the whole visual tree again on
 * each call, so rows share no controls, and takes each button from CreateTierButton. Automation
 * ids are formed from the row's description.
 */
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Core.Base;
using Xamarin.Essentials;
using System.Data.SqlTypes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;
using DraveRel.UI.Profile.ViewModels;
using Plugin.Share.Abstractions;
using Plugin.Share;
using Plugin.Media;
using Syncfusion.SfRating.XForms;
using Newtonsoft.Json;
using Syncfusion.SfCalendar.XForms;
using FFImageLoading;

namespace DraveRel.UI.Profile.Views
{
    public partial class PaySlip : BaseView
    {
        private sealed partial class rd
        {
            internal object LoadDataTemplate()
            {
                // The height is fixed at 55, and every row gets the same background colour;
                // nothing here varies it by row index.
                var rowGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 55,
                    BackgroundColor = Colors.RewardsListAlternateBackgroundColor
                };
                // Star widths are relative, and .01, .45, .01 and .53 add up to 1, so columns 0
                // and 2 are thin gaps, column 1 holds the description and column 3 holds the
                // tiers.
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.01, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.45, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.01, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.53, GridUnitType.Star) });

                var descriptionLabel = new CustomLabel
                {
                    FontFamily = "AvenirNext-Medium",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = FontSizes.CmpnyProfilePolicyFontSize
                };
                Grid.SetColumn(descriptionLabel, 1);
                // The bindings resolve by property name against the BindingContext of the row.
                descriptionLabel.SetBinding(Label.TextProperty, "description");
                descriptionLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
                // A description of "Bonus" gives the automation id
                // lbl_my_earnings_reward_Bonus_description.
                descriptionLabel.SetBinding(Element.AutomationIdProperty,
                    new Binding("description", stringFormat: "lbl_my_earnings_reward_{0}_description"));
                rowGrid.Children.Add(descriptionLabel);

                var tiersGrid = new Grid();
                Grid.SetColumn(tiersGrid, 3);
                // Three equal .33 columns hold the buttons, and the trailing .01 column leaves a
                // sliver of space at the right.
                tiersGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.33, GridUnitType.Star) });
                tiersGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.33, GridUnitType.Star) });
                tiersGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.33, GridUnitType.Star) });
                tiersGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.01, GridUnitType.Star) });

                // Each button gets its own column, 0 to 2, and its own tier property.
                tiersGrid.Children.Add(CreateTierButton(0, "tier1"));
                tiersGrid.Children.Add(CreateTierButton(1, "tier2"));
                tiersGrid.Children.Add(CreateTierButton(2, "tier3"));

                rowGrid.Children.Add(tiersGrid);

                var viewCell = new ViewCell
                {
                    View = rowGrid
                };
                return viewCell;
            }

            /// <summary>
            /// The column is an index into tiersGrid, and tier is both the bound visibility
            /// property and the suffix of the automation id.
            /// </summary>
            private static AndroidButton CreateTierButton(int column, string tier)
            {
                var tierButton = new AndroidButton
                {
                    BackgroundColor = Colors.IconGreen,
                    CornerRadius = 12,
                    FontFamily = (string)Application.Current.Resources["MaterialFontFamily"],
                    FontSize = 20,
                    HeightRequest = 25,
                    HorizontalOptions = LayoutOptions.Center,
                    Text = "\uE5CA",
                    TextColor = Color.White,
                    WidthRequest = 25,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(tierButton, column);
                // A hidden button keeps its star column, so the remaining tiers do not shift
                // position.
                tierButton.SetBinding(VisualElement.IsVisibleProperty, tier);
                // With the description "Bonus" and the tier "tier3", this gives
                // btn_my_earnings_reward_Bonus_tier3.
                tierButton.SetBinding(Element.AutomationIdProperty,
                    new Binding("description", stringFormat: "btn_my_earnings_reward_{0}_" + tier));
                return tierButton;
            }
        }
    }
}
