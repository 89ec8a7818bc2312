/*
 * Builds, in code, the row template for the break list in a timesheet summary popup. Each row
 * stacks three panels in one cell (meal break, rest break and other break), and each panel's
 * visibility is bound to its own flag on the item, so those flags decide what a row shows. Three
 * static helpers make the labels. One makes a bold type label bound to BreakTypeText, one makes a
 * bold caption translated once when it is created, and one makes a right-aligned value label bound
 * to a given path. All bindings resolve against each row's item, so items must expose RowHeight,
 * the three flags and the bound properties.
 */
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.Timesheets.Views
{
    public partial class TimesheetSummary : PopupPage
    {
        private DataTemplate CreateBreakListItemTemplate()
        {
            // The factory runs for each cell the list creates, so every row gets its own set of
            // controls, since a view can belong to only one parent.
            return new DataTemplate(() =>
            {
                var rowGrid = new Grid();
                // Height comes from the bound item, which lets rows of different kinds take
                // different heights.
                rowGrid.SetBinding(VisualElement.HeightRequestProperty, "RowHeight");

                // Meal break: type, then checked-out and checked-in times
                var mealBreakGrid = new Grid { RowSpacing = 0d };
                // The three panels all sit in the row grid's single cell, so if more than one flag
                // is true their content draws on top of each other.
                mealBreakGrid.SetBinding(VisualElement.IsVisibleProperty, "IsCAMealBreak");
                mealBreakGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                mealBreakGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var mealBreakLabel = CreateBreakTypeLabel("can_timesheet_mealbreakLabel");
                Grid.SetRow(mealBreakLabel, 0);
                mealBreakGrid.Children.Add(mealBreakLabel);

                // Two auto-height rows put the checked-out line above the checked-in line, beneath
                // the break type label.
                var mealBreakTimesGrid = new Grid { RowSpacing = 0d };
                Grid.SetRow(mealBreakTimesGrid, 1);
                mealBreakTimesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                mealBreakTimesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var checkOutGrid = new Grid();
                Grid.SetRow(checkOutGrid, 0);
                // Caption and value share this grid's one cell. The caption aligns Start with a
                // 50-unit left margin and the value aligns End, so they read as one line at
                // opposite edges.
                checkOutGrid.Children.Add(CreateCaptionLabel("can_mealbreak_checkOutLabel", "res_cand_timesheet_checkedOut"));
                checkOutGrid.Children.Add(CreateValueLabel("can_mealbreak_checkOut", "ActualBreakCheckInTime"));
                mealBreakTimesGrid.Children.Add(checkOutGrid);

                var checkInGrid = new Grid();
                Grid.SetRow(checkInGrid, 1);
                checkInGrid.Children.Add(CreateCaptionLabel("can_mealbreak_checkInLabel", "res_cand_timesheet_checkedIn"));
                checkInGrid.Children.Add(CreateValueLabel("can_mealbreak_checkIn", "ActualBreakCheckOutTime"));
                mealBreakTimesGrid.Children.Add(checkInGrid);

                mealBreakGrid.Children.Add(mealBreakTimesGrid);
                rowGrid.Children.Add(mealBreakGrid);

                // Rest break: type and start time
                var restBreakGrid = new Grid();
                restBreakGrid.SetBinding(VisualElement.IsVisibleProperty, "IsCARestBreak");
                restBreakGrid.Children.Add(CreateBreakTypeLabel("can_timesheet_restBreakLabel"));
                // Only one time is shown for a rest break, so this panel has no caption rows.
                restBreakGrid.Children.Add(CreateValueLabel("can_timesheet_restBreak", "ActualBreakCheckInTime"));
                rowGrid.Children.Add(restBreakGrid);

                // Other breaks: type and duration
                var otherBreakGrid = new Grid();
                otherBreakGrid.SetBinding(VisualElement.IsVisibleProperty, "IsNonCABreak");
                otherBreakGrid.Children.Add(CreateBreakTypeLabel("can_timesheet_BreakLabel"));
                otherBreakGrid.Children.Add(CreateValueLabel("can_timesheet_Break", "ActualBreakDuration"));
                rowGrid.Children.Add(otherBreakGrid);

                // The grid is wrapped in a ViewCell because list templates must produce cells, not
                // bare views.
                return new ViewCell { View = rowGrid };
            });
        }

        private static CustomLabelBold CreateBreakTypeLabel(string styleId)
        {
            var label = new CustomLabelBold
            {
                StyleId = styleId,
                TextColor = Color.Black,
                LabelFontStyle = FontStyle.Bold,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = FontSizes.RoleDetailsWageDescFontSize
            };
            label.SetBinding(Label.TextProperty, "BreakTypeText");
            return label;
        }

        private static CustomLabelBold CreateCaptionLabel(string styleId, string resourceKey)
        {
            // The translated text is assigned once as a plain string, so this caption does not
            // follow later changes to the resource.
            IMarkupExtension translation = new TranslateExtension { Text = resourceKey };
            return new CustomLabelBold
            {
                StyleId = styleId,
                TextColor = Color.Black,
                Text = (string)translation.ProvideValue(null),
                LabelFontStyle = FontStyle.Bold,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = FontSizes.RoleDetailsWageDescFontSize,
                Margin = new Thickness(50d, 0d, 0d, 0d)
            };
        }

        private static CustomLabel CreateValueLabel(string styleId, string bindingPath)
        {
            var label = new CustomLabel
            {
                StyleId = styleId,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.End,
                FontSize = FontSizes.RoleDetailsWageDescFontSize
            };
            // The binding path is the only part that varies, so this one helper serves both the
            // time values and the duration.
            label.SetBinding(Label.TextProperty, bindingPath);
            return label;
        }
    }
}
