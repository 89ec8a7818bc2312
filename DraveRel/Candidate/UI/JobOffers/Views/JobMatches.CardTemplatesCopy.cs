/*
 * Builds, in code, the data templates for a grouped job list. The group header template shows a
 * bound group title, with a gradient band that is visible only on iOS. The job card template wraps
 * a collapsed tile in an action cell, and that cell's context template holds a Delete button. Both
 * the tile and the button are bound to the list item itself. The card width comes from the page,
 * and the header colour comes from a resource lookup that walks up the element tree.
 */
using System.Collections.Generic;
using Core.Base;
using DraveRel.Core.CustomControls;
using DraveRel.UI.JobOffers.Views;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.JobOffers.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JobMatches : BaseView {

        #region Templates
        private DataTemplate CreateGroupHeaderTemplate () {
            return new DataTemplate (() => {
                // Each header cell is 30 high, and the grid's children overlap in its single cell,
                // so the title sits on top of the gradient.
                var cell = new ViewCell { Height = 30d };
                var grid = new Grid { RowSpacing = 0d };

                var background = new GradientView {
                    EndColor = DraveRel.Utilities.Colors.BackgroundEndColor,
                    Horizontal = true,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    IsVisible = Device.RuntimePlatform == Device.iOS,
                    StartColor = (Color)this.FindStaticResource ("emerald"),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                grid.Children.Add (background);

                var title = new CustomLabelBold {
                    Margin = new Thickness (8d, 0d),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Avenir Next",
                    FontSize = 14d,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.White,
                    VerticalOptions = LayoutOptions.Center
                };
                title.SetBinding (Label.TextProperty, new Binding ("GroupTitle"));
                grid.Children.Add (title);

                cell.View = grid;
                return cell;
            });
        }

        private DataTemplate CreateJobCardTemplate () {
            return new DataTemplate (() => {
                var cell = new SideActionBarCell ();
                // Each cell gets a fresh actions template, so every card builds its own Delete
                // button.
                cell.SetValue (BaseActionViewCell.ContextTemplateProperty, this.CreateJobCardActionsTemplate ());

                var tile = new JobMatchTileCollapsed {
                    Margin = new Thickness (6d),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start
                };
                // The handler is attached per created tile, and the "." binding hands the tile the
                // whole list item.
                tile.Clicked += this.JobCardTapped;
                tile.SetBinding (JobMatchTileCollapsed.JobCardModelProperty, new Binding ("."));
                // The source is this.page rather than the cell's binding context, so every card
                // shares the page's width value under that property name.
                tile.SetBinding (VisualElement.WidthRequestProperty, new Binding ("JobCardWidht", source: this.page));

                cell.SetValue (BaseActionViewCell.ContentProperty, tile);
                return cell;
            });
        }

        private DataTemplate CreateJobCardActionsTemplate () {
            return new DataTemplate (() => {
                var actions = new StackLayout {
                    Margin = new Thickness (0d, 6d),
                    HorizontalOptions = LayoutOptions.Fill,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0d
                };

                var deleteButton = new AndroidButton {
                    Margin = new Thickness (0d, 0d, 6d, 0d),
                    BackgroundColor = Color.Red,
                    CornerRadius = 5,
                    FontFamily = "Avenir Next",
                    FontSize = FontSizes.Label2Fontsize,
                    Text = "Delete",
                    TextColor = Color.White,
                    WidthRequest = 80d
                };
                deleteButton.Clicked += this.Handle_DeleteClicked;
                // The "." binding passes the item as the command parameter, which lets the click
                // handler tell which card to delete.
                deleteButton.SetBinding (Button.CommandParameterProperty, new Binding ("."));
                actions.Children.Add (deleteButton);

                return actions;
            });
        }

        /// <summary>
        /// Returns the first match found, checking this element, then each ancestor, then the
        /// application. If a key is defined on both the page and the app, the page's value wins. If
        /// no match is found, it throws KeyNotFoundException.
        /// </summary>
        private object FindStaticResource (string key) {
            Element element = this;
            while (element != null) {
                // Ancestors that are not visual elements are skipped, but the walk continues
                // through their parents.
                var visual = element as VisualElement;
                if (visual != null && visual.Resources != null && visual.Resources.TryGetValue (key, out var value))
                    return value;
                element = element.Parent;
            }
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue (key, out var appValue))
                return appValue;
            throw new KeyNotFoundException ($"StaticResource not found for key {key}");
        }
        #endregion
    }
}
