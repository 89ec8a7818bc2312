/*
 * Turns a sequence of tile models into a vertical stack of tiles, one per item, in sequence order.
 * Any change to ItemsSource or TileCommand throws away every existing tile and builds new ones in
 * Rebuild. Each tile gets its model's type and state and its four times formatted as text. Every
 * tile shares the one command and gets its own model as the parameter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using DraveRel.Models;
using Xamarin.Forms;

namespace DraveRel.UI.Controls
{
    /// <summary>
    /// The shift's steps (RSVP, clock in, breaks, clock out) as a column of ShiftOverviewTiles; a
    /// tap runs TileCommand with the tapped step.
    /// </summary>
    public class ShiftOverviewTilesControl : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<ShiftOverviewTileDetailsModel>), typeof(ShiftOverviewTilesControl), default(IEnumerable<ShiftOverviewTileDetailsModel>),
                propertyChanged: (b, o, n) => ((ShiftOverviewTilesControl)b).Rebuild());

        public static readonly BindableProperty TileCommandProperty =
            BindableProperty.Create(nameof(TileCommand), typeof(ICommand), typeof(ShiftOverviewTilesControl), default(ICommand),
                propertyChanged: (b, o, n) => ((ShiftOverviewTilesControl)b).Rebuild());

        public IEnumerable<ShiftOverviewTileDetailsModel> ItemsSource { get => (IEnumerable<ShiftOverviewTileDetailsModel>)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public ICommand TileCommand { get => (ICommand)GetValue(TileCommandProperty); set => SetValue(TileCommandProperty, value); }

        private void Rebuild()
        {
            // Clearing first means a null ItemsSource leaves the stack empty. Only assigning a new
            // ItemsSource or TileCommand rebuilds; items added to or removed from the same
            // collection object are not picked up.
            Children.Clear();
            if (ItemsSource == null) return;

            foreach (var item in ItemsSource)
            {
                Children.Add(new ShiftOverviewTile
                {
                    Type = item.TileType,
                    State = item.TileState,
                    PlannedStartTime = Format(item.PlannedActionStartTime),
                    PlannedEndTime = Format(item.PlannedActionEndTime),
                    ActualStartTime = Format(item.ActualActionStartTime),
                    ActualEndTime = Format(item.ActualActionEndTime),
                    Command = TileCommand,
                    CommandParameter = item
                });
            }
        }

        /// <summary>
        /// Null stays null rather than becoming an empty string; a time of 14:05 formats as "2:05
        /// PM", with the AM/PM designator taken from the current culture.
        /// </summary>
        private static string Format(DateTime? time) => time?.ToString("h:mm tt");
    }
}
