/*
 * Code-behind for a pay-slip page that hands its lifecycle to a PaySlipPresenter. The constructor
 * that takes a presenter registers the page as its event handler, OnAppearing forwards to the
 * presenter, and Disposable unregisters the page again. The presenter can call DisplayConfirmation
 * to show a one-button alert built from the tier-change strings. The nested re class builds list
 * cells in code: each row shows a bound description on the left and, on the right, three round
 * glyph buttons whose visibility follows the row's tier1, tier2 and tier3 values.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using Core.Models;
using Core.Models.Onboarding;
using Core.Utils;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Profile.Presenters;
using DraveRel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaySlip : BaseView
    {
        public PaySlip()
        {
            InitializeComponent();
            presenter = _presenter;
        }

        protected override void OnDisappearing()
        {
            // The image view's source and background are dropped before the base call, so the page
            // does not hold them while it is off screen.
            SkiaMktImageView.Source = null;
            SkiaMktImageView.Background = null;
            base.OnDisappearing();
        }

        public PaySlip(PaySlipPresenter presenter)
        {
            this.presenter = presenter;
            // Registration is paired with the unregister call in Disposable; without that call the
            // presenter keeps a reference to this page.
            this.presenter.registerEventHandler(this);
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            presenter.OnAppearing();
        }

        public async Task DisplayConfirmation(string message)
        {
            // The returned task completes only when the user dismisses the alert with its single
            // button, so callers that await it pause until then.
            await this.DisplayAlert(Strings.Change_tier_title, message, Strings.Change_tier_ok);
        }

        protected override void Disposable()
        {
            // Each registration made in the presenter-taking constructor must be undone here.
            presenter.unregisterEventHandler(this);
        }

        private sealed partial class re
        {
            internal object LoadDataTemplate()
            {
                // Every call returns a new cell, so rows never share controls.
                var cell = new ViewCell();

                var rowGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 55d,
                    BackgroundColor = Color.White
                };
                // The four star widths sum to 1.0, so they act as fractions of the row: in a
                // 400-wide cell the description column gets 180 and the tier column 212, with thin
                // spacer columns of 4 around them.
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
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("description"));
                descriptionLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
                // With a description of Gold the automation id becomes
                // btn_my_earnings_reward_Gold_description.
                descriptionLabel.SetBinding(Element.AutomationIdProperty, new Binding("description", stringFormat: "btn_my_earnings_reward_{0}_description"));
                rowGrid.Children.Add(descriptionLabel);

                var tierGrid = new Grid();
                Grid.SetColumn(tierGrid, 3);
                // The three equal columns hold the tier buttons at indexes 0 to 2, and the last
                // thin column adds a right margin; with 212 available, each tier column is about
                // 70 wide.
                tierGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.33, GridUnitType.Star) });
                tierGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.33, GridUnitType.Star) });
                tierGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.33, GridUnitType.Star) });
                tierGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.01, GridUnitType.Star) });

                tierGrid.Children.Add(CreateTierButton(0, "tier1"));
                tierGrid.Children.Add(CreateTierButton(1, "tier2"));
                tierGrid.Children.Add(CreateTierButton(2, "tier3"));

                rowGrid.Children.Add(tierGrid);
                cell.View = rowGrid;
                return cell;
            }

            private static AndroidButton CreateTierButton(int column, string tier)
            {
                var button = new AndroidButton
                {
                    BackgroundColor = Colors.IconGreen,
                    CornerRadius = 12,
                    FontSize = 20d,
                    HeightRequest = 25d,
                    HorizontalOptions = LayoutOptions.Center,
                    Text = "\uE5CA",
                    TextColor = Color.White,
                    WidthRequest = 25d,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(button, column);
                button.SetDynamicResource(Button.FontFamilyProperty, "MaterialFontFamily");
                // The button shows or hides according to the row item's property of the same name
                // as the tier string, so tier1, tier2 and tier3 must exist on the bound item.
                button.SetBinding(VisualElement.IsVisibleProperty, new Binding(tier));
                // The automation id combines the description with the tier, so Gold in tier2 gives
                // btn_my_earnings_reward_Gold_tier2.
                button.SetBinding(Element.AutomationIdProperty, new Binding("description", stringFormat: "btn_my_earnings_reward_{0}_" + tier));
                return button;
            }
        }
    }
}
