/*
 * Builds the leave plan page in code rather than XAML. A four-row main grid holds a heading, two
 * calendar controls, holiday and planned-leave legends, a bulk offline section and a save row, and
 * the grid is then assigned to Contents. Calendar and button events go to handlers, while
 * visibility, enablement and selected dates are bound to view-model properties.
 */
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraveRel.Core.CustomControls;
using Core.ViewModels;
using DraveRel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using DraveRel.UI.Profile.Views;
using Core.Base;

namespace DraveRel.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeavePlan : BaseView
    {
        #region Private Properties
        #endregion
        #region Constructor
        public LeavePlan()
        {
            InitializeComponent();
            // Runs after the layout has been built; it sets only the heading, automation id and
            // navigation bar values.
            SetDefaultProperties();
        }
        #endregion
        #region Setters
        private void SetDefaultProperties()
        {
            HeadingValue = I18n._("res_cand_dashboard_profilevm_14");
            AutomationId = I18n._("res_cand_dashboard_plan_my_leave");
            IsLeftBarButtonVisible = true;
            IsRightBarButtonVisible= false;
            LeftNavBarIcon = new IconView { Source = "chevron_left_black.svg", Size = 16 };
        }
        #endregion
        #region Layout
        /// <summary>
        /// The main row stars add up to 0.89, so each row gets its share of that total. For
        /// example, the calendar row gets 0.65/0.89, about 73% of the height.
        /// </summary>
        private void InitializeComponent()
        {
            var paleBackground = Color.FromHex("#F5F9FC");

            can_leave_plan_calendar_MainGrid = new Grid
            {
                StyleId = "can_leave_plan_calendar_MainGrid",
                BackgroundColor = paleBackground,
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(.06, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(.65, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(.10, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(.08, GridUnitType.Star) }
                }
            };

            // Heading
            var headerGrid = new Grid
            {
                BackgroundColor = Colors.BackgroundGrey,
                RowDefinitions = { new RowDefinition { Height = new GridLength(1, GridUnitType.Star) } },
                ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } }
            };
            Grid.SetRow(headerGrid, 0);

            var headerInnerGrid = new Grid
            {
                BackgroundColor = paleBackground,
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(.98, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(.02, GridUnitType.Star) }
                }
            };
            Grid.SetRow(headerInnerGrid, 0);
            Grid.SetColumn(headerInnerGrid, 0);
            Grid.SetColumnSpan(headerInnerGrid, 3);

            var headingLabel = new CustomLabelBold
            {
                AutomationId = "lbl_LeavePlan_heading",
                FontFamily = "Avenir Next",
                FontSize = 14,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                StyleId = "uit_staffHiring_SRcal_roleNameLbl",
                Text = I18n._("res_can_profile_leave_plan_heading"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(headingLabel, 0);
            headerInnerGrid.Children.Add(headingLabel);

            var headingSeparator = new BoxView { HeightRequest = 1 };
            headingSeparator.SetDynamicResource(BoxView.ColorProperty, "zircon");
            Grid.SetRow(headingSeparator, 1);
            headerInnerGrid.Children.Add(headingSeparator);

            headerGrid.Children.Add(headerInnerGrid);
            can_leave_plan_calendar_MainGrid.Children.Add(headerGrid);

            // Calendar and legends
            var calendarGrid = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = Color.White,
                ColumnSpacing = 0,
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(10) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(9.2, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) }
                }
            };
            Grid.SetRow(calendarGrid, 1);

            can_profile_LeavePlanCalendar_myeventcalendar = new CustomCalendar
            {
                AutomationId = "calendar_LeavePlan_myeventcalendar",
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = false,
                IsEnabled = false,
                Margin = new Thickness(1, 0, 1, 0),
                SelectionMode = Syncfusion.SfCalendar.XForms.SelectionMode.MultiSelection,
                ShowInlineEvents = false,
                StyleId = "uit_can_profile_LeavePlanCalendar_myeventcalendar_kitkat",
                VerticalOptions = LayoutOptions.Center,
                ViewMode = ViewMode.MonthView
            };
            can_profile_LeavePlanCalendar_myeventcalendar.MonthChanged += Handle_MonthChanged;
            can_profile_LeavePlanCalendar_myeventcalendar.OnCalendarTapped += Handle_OnCalendarTapped;
            can_profile_LeavePlanCalendar_myeventcalendar.OnMonthCellLoaded += Handle_OnMonthCellLoaded;
            Grid.SetColumn(can_profile_LeavePlanCalendar_myeventcalendar, 1);
            Grid.SetRow(can_profile_LeavePlanCalendar_myeventcalendar, 0);
            calendarGrid.Children.Add(can_profile_LeavePlanCalendar_myeventcalendar);

            can_profile_LeavePlanCalendar_myeventcalendar_kitkat = new XamForms.Controls.Calendar
            {
                AutomationId = "calendar_LeavePlan_myeventcalendarKitkat",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsVisible = false,
                IsEnabled = false,
                StyleId = "uit_can_profile_LeavePlanCalendar_myeventcalendar_kitkat",
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.DateClicked += Handle_DateClicked_kitkat;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.LeftArrowClicked += Handle_MonthChanged_kitkat;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.RightArrowClicked += Handle_MonthChanged_kitkat;
            can_profile_LeavePlanCalendar_myeventcalendar_kitkat.SetBinding(XamForms.Controls.Calendar.SelectedDatesProperty, "KitkatDaysSelected");
            Grid.SetRow(can_profile_LeavePlanCalendar_myeventcalendar_kitkat, 0);
            Grid.SetColumn(can_profile_LeavePlanCalendar_myeventcalendar_kitkat, 1);
            calendarGrid.Children.Add(can_profile_LeavePlanCalendar_myeventcalendar_kitkat);

            // Holiday legend
            var holidayLegendGrid = CreateLegendGrid(paleBackground);
            Grid.SetColumn(holidayLegendGrid, 0);
            Grid.SetColumnSpan(holidayLegendGrid, 3);
            Grid.SetRow(holidayLegendGrid, 2);

            var holidayIcon = new Image
            {
                AutomationId = "img_LeavePlan_holidayIcon",
                BackgroundColor = Color.Transparent,
                HeightRequest = 1,
                Margin = new Thickness(4, 0, 4, 0),
                Source = "Holiday_icon.png"
            };
            Grid.SetColumn(holidayIcon, 1);
            Grid.SetRow(holidayIcon, 1);
            holidayLegendGrid.Children.Add(holidayIcon);

            var holidayStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(holidayStack, 1);
            Grid.SetColumn(holidayStack, 2);
            Grid.SetColumnSpan(holidayStack, 2);

            var holidayLabel = new CustomLabelBold
            {
                AutomationId = "lbl_LeavePlan_holiday",
                FontFamily = "Avenir Next",
                FontSize = 11.5,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                Text = I18n._("res_can_profile_leave_plan_holiday"),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            holidayLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
            holidayStack.Children.Add(holidayLabel);

            res_can_days_selected = new CustomLabelBold
            {
                StyleId = "res_can_days_selected",
                AutomationId = "lbl_LeavePlan_daysSelected",
                FontFamily = "Avenir Next",
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 11.5
            };
            res_can_days_selected.SetDynamicResource(Label.TextColorProperty, "off-black");
            holidayStack.Children.Add(res_can_days_selected);

            holidayLegendGrid.Children.Add(holidayStack);
            calendarGrid.Children.Add(holidayLegendGrid);

            // Planned leave legend
            var plannedLegendGrid = CreateLegendGrid(paleBackground);
            Grid.SetColumn(plannedLegendGrid, 0);
            Grid.SetRow(plannedLegendGrid, 3);
            Grid.SetColumnSpan(plannedLegendGrid, 3);

            var plannedMarker = new BoxView
            {
                AutomationId = "boxVw_LeavePlan_plannedDays",
                BackgroundColor = Color.FromHex("#ECA15E"),
                HeightRequest = 1,
                Margin = new Thickness(4, 0, 4, 0)
            };
            Grid.SetColumn(plannedMarker, 1);
            Grid.SetRow(plannedMarker, 1);
            plannedLegendGrid.Children.Add(plannedMarker);

            var plannedLabelGrid = new Grid();
            Grid.SetColumn(plannedLabelGrid, 2);
            Grid.SetRow(plannedLabelGrid, 1);
            Grid.SetColumnSpan(plannedLabelGrid, 3);

            var plannedLabel = new CustomLabelBold
            {
                AutomationId = "lbl_LeavePlan_plannedDays",
                FontFamily = "Avenir Next",
                FontSize = 11.5,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                Text = I18n._("res_can_profile_planned_leaves"),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            plannedLabel.SetDynamicResource(Label.TextColorProperty, "off-black");
            plannedLabelGrid.Children.Add(plannedLabel);
            plannedLegendGrid.Children.Add(plannedLabelGrid);

            var plannedCountGrid = new Grid();
            Grid.SetColumn(plannedCountGrid, 3);
            Grid.SetRow(plannedCountGrid, 1);

            res_can_profile_planned_leave_plan_days_selected = new CustomLabelBold
            {
                StyleId = "res_can_profile_planned_leave_plan_days_selected",
                AutomationId = "lbl_LeavePlan_TotalDaysOff",
                FontFamily = "Avenir Next",
                FontSize = 11.5,
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            res_can_profile_planned_leave_plan_days_selected.SetDynamicResource(Label.TextColorProperty, "off-black");
            plannedCountGrid.Children.Add(res_can_profile_planned_leave_plan_days_selected);
            plannedLegendGrid.Children.Add(plannedCountGrid);

            calendarGrid.Children.Add(plannedLegendGrid);
            can_leave_plan_calendar_MainGrid.Children.Add(calendarGrid);

            // Bulk offline
            var offlineGrid = new Grid
            {
                BackgroundColor = Color.White,
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(.01, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(.55, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(.44, GridUnitType.Star) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.45, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) }
                }
            };
            Grid.SetRow(offlineGrid, 2);
            offlineGrid.SetBinding(VisualElement.IsVisibleProperty, "UserProfileDetailsUIConfig_IsBulkOfflineVisible");

            var offlineSeparator = new BoxView
            {
                AutomationId = "boxVw_LeavePlan_BulkOffline",
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            offlineSeparator.SetDynamicResource(BoxView.ColorProperty, "zircon");
            Grid.SetColumn(offlineSeparator, 0);
            Grid.SetColumnSpan(offlineSeparator, 6);
            Grid.SetRow(offlineSeparator, 0);
            offlineGrid.Children.Add(offlineSeparator);

            res_can_offline_button_Image = new Image
            {
                StyleId = "res_can_offline_button_Image",
                AutomationId = "img_LeavePlan_BulkOffline",
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 30,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(res_can_offline_button_Image, 1);
            Grid.SetRow(res_can_offline_button_Image, 1);
            Grid.SetRowSpan(res_can_offline_button_Image, 2);
            offlineGrid.Children.Add(res_can_offline_button_Image);

            res_can_days_offline_for_work_Text3 = new CustomLabel
            {
                StyleId = "res_can_days_offline_for_work_Text3",
                AutomationId = "lbl_LeavePlan_OfflineUntil",
                FontFamily = "Avenir Next",
                FontSize = 11,
                Margin = new Thickness(0, 0, 25, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            res_can_days_offline_for_work_Text3.SetBinding(VisualElement.IsVisibleProperty, "IsOffline");
            res_can_days_offline_for_work_Text3.SetDynamicResource(Label.TextColorProperty, "bali-hai");
            Grid.SetColumn(res_can_days_offline_for_work_Text3, 3);
            Grid.SetColumnSpan(res_can_days_offline_for_work_Text3, 3);
            Grid.SetRow(res_can_days_offline_for_work_Text3, 1);
            offlineGrid.Children.Add(res_can_days_offline_for_work_Text3);

            res_can_days_offline_for_work_Text = new CustomLabelBold
            {
                StyleId = "res_can_days_offline_for_work_Text",
                AutomationId = "lbl_LeavePlan_OfflineHeader",
                BackgroundColor = Color.Transparent,
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Avenir Next",
                FontSize = 12,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.End
            };
            res_can_days_offline_for_work_Text.SetDynamicResource(Label.TextColorProperty, "off-black");
            Grid.SetColumn(res_can_days_offline_for_work_Text, 2);
            Grid.SetColumnSpan(res_can_days_offline_for_work_Text, 3);
            Grid.SetRow(res_can_days_offline_for_work_Text, 1);
            offlineGrid.Children.Add(res_can_days_offline_for_work_Text);

            var offlineIndicator = new ActivityIndicator
            {
                IsRunning = true,
                IsEnabled = true,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                AutomationId = "indicator_LeavePlan_Offline"
            };
            offlineIndicator.SetBinding(VisualElement.IsVisibleProperty, "LoadingIndicator1");
            Grid.SetRow(offlineIndicator, 0);
            Grid.SetRowSpan(offlineIndicator, 3);
            Grid.SetColumn(offlineIndicator, 2);
            Grid.SetColumnSpan(offlineIndicator, 3);
            offlineGrid.Children.Add(offlineIndicator);

            res_can_days_offline_for_work_Text2 = new CustomLabel
            {
                StyleId = "res_can_days_offline_for_work_Text2",
                AutomationId = "lbl_LeavePlan_OfflineDescription",
                BackgroundColor = Color.Transparent,
                FontFamily = "Avenir Next",
                FontSize = 12,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0, -4, 0, 0),
                VerticalOptions = LayoutOptions.Start
            };
            res_can_days_offline_for_work_Text2.SetDynamicResource(Label.TextColorProperty, "off-black");
            Grid.SetColumn(res_can_days_offline_for_work_Text2, 2);
            Grid.SetRow(res_can_days_offline_for_work_Text2, 2);
            Grid.SetColumnSpan(res_can_days_offline_for_work_Text2, 4);
            offlineGrid.Children.Add(res_can_days_offline_for_work_Text2);

            cand_offline_Btn = new AndroidButton
            {
                BackgroundColor = Color.Transparent,
                AutomationId = "btn_LeavePlan_Offline",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StyleId = "uit_cand_can_days_offline_for_workBtn",
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(cand_offline_Btn, 0);
            Grid.SetColumnSpan(cand_offline_Btn, 5);
            Grid.SetRow(cand_offline_Btn, 0);
            Grid.SetRowSpan(cand_offline_Btn, 3);
            offlineGrid.Children.Add(cand_offline_Btn);

            can_leave_plan_calendar_MainGrid.Children.Add(offlineGrid);

            // Save
            var saveGrid = new Grid();
            Grid.SetRow(saveGrid, 3);

            cand_profile_leavePlans_submitBtn = new AndroidButton
            {
                AutomationId = "btn_LeavePlan_Save",
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Avenir Next",
                FontSize = 14,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StyleId = "uit_cand_profile_leavePlans_submitBtn",
                Text = I18n._("res_cand_profile_uploadIDcard"),
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            cand_profile_leavePlans_submitBtn.SetDynamicResource(VisualElement.BackgroundColorProperty, "verditer");
            cand_profile_leavePlans_submitBtn.SetValue(Button.BorderRadiusProperty, 0);
            cand_profile_leavePlans_submitBtn.Clicked += Handle_ClickedSave;
            cand_profile_leavePlans_submitBtn.SetBinding(VisualElement.IsEnabledProperty, "EnableSave");
            saveGrid.Children.Add(cand_profile_leavePlans_submitBtn);

            can_dashboard_indicator = new ActivityIndicator
            {
                AutomationId = "indicator_LeavePlan_timeOff",
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                IsEnabled = true,
                IsRunning = true,
                VerticalOptions = LayoutOptions.Center
            };
            can_dashboard_indicator.SetBinding(VisualElement.IsVisibleProperty, "LoadingIndicator");
            saveGrid.Children.Add(can_dashboard_indicator);

            can_leave_plan_calendar_MainGrid.Children.Add(saveGrid);

            Contents = can_leave_plan_calendar_MainGrid;
        }

        /// <summary>
        /// With a HeightRequest of 45 and rows in the ratio 3:6:3, the middle row is 45·6/12 = 22.5
        /// tall. Both legends place their icon or marker and their text in that middle row.
        /// </summary>
        private static Grid CreateLegendGrid(Color backgroundColor)
        {
            return new Grid
            {
                BackgroundColor = backgroundColor,
                HeightRequest = 45,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(3, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(6, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(3, GridUnitType.Star) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.6, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.6, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(2.2, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(5.8, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.8, GridUnitType.Star) }
                }
            };
        }
        #endregion
    }
}
