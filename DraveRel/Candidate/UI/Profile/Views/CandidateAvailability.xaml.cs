/*
 * Lets a candidate mark, day by day, which shifts (morning, afternoon, evening and night) they can
 * work, then saves the result. Each time the page appears, it fetches availability through the
 * view model and rebuilds the day-tab row and the shift controls in code. The view model is the
 * shared state: it holds the day buttons, their underline box views, the selected day index and
 * the availability data. Choosing a day tab sets that index and reloads the controls from the view
 * model. Toggling a control writes back through SetAvailability for that day and reveals the
 * apply-to-all option.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Base;
using Common = Core.Common;
using ImageCircle.Forms.Plugin.Abstractions;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CandidateAvailability : BaseView
    {
        /// <summary>
        /// Created in the constructor and also set as the BindingContext, so every handler on the
        /// page reads and writes this one instance.
        /// </summary>
        CandidateAvailabilityViewModel candidateAvailabilityVM;

        /// <summary>
        /// The three checkboxes and NightShiftSwitch below are created again by
        /// CreateAvailabilityStack on each appearance. LoadAvailabilityContent dereferences them,
        /// so it must only run after that method.
        /// </summary>
        AvailabilityCheckbox customControlMornings;

        AvailabilityCheckbox customControlAfternoons;

        AvailabilityCheckbox customControlEvenings;
        /// <summary>
        /// Background images for the shift rows. The night-shift row always uses the unchecked
        /// image, because its state is shown by the switch instead.
        /// </summary>
        string ImageNormalStateTimings = "shiftunselected.png";
        string ImageSelectedStateTimings = "availabilityshift.png";
        Switch NightShiftSwitch;

        public CandidateAvailability()
        {
            // Must run before the rest of the constructor, which reads the named controls that the
            // XAML defines.
            this.InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            // Turns off the App.mdpage gesture while this page is up. OnAppearing repeats this and
            // OnDisappearing turns it back on, so it stays off after returning from a pushed page.
            App.mdpage.IsGestureEnabled = false;
            candidateAvailabilityVM = new CandidateAvailabilityViewModel();
            this.BindingContext = candidateAvailabilityVM;

            // Both handlers are async void methods that catch or await inside themselves, so the
            // click handler does not wait for them.
            cli_profile_availability_savebtn.Clicked += (sender, e) => OnSave();
            cli_profile_availability_applytoall_btn.Clicked += (sender, e) => OnApplyToAll();
            // The apply-to-all area stays hidden until the first shift change; OnAvailabilitySet
            // and OnToggledNightShift then make it visible.
            cli_profile_availability_applyallgrid.IsVisible = false;
            if (Device.RuntimePlatform == Device.Android)
            {
                // On Android only, the day-tab row is centred and allowed to expand.
                cli_profile_availability_weekstack.HorizontalOptions = LayoutOptions.CenterAndExpand;
            }
            LeftBarButton.Clicked += (sender, e) => OnTapBackButton();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            App.mdpage.IsGestureEnabled = false;
            // Both containers are emptied first because CreateUiElements adds a new week grid and
            // a new shift stack on every appearance. Without this, each return to the page would
            // stack another copy.
            cli_profile_availability_weekstack.Children.Clear();
            cli_profile_availability_availabilitystack.Children.Clear();
            await CreateUiElements();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            App.mdpage.IsGestureEnabled = true;
        }

        #region CreateUIElements

        private async Task CreateUiElements()
        {
            // GetAvailability stops the indicator itself on both success and failure, so the
            // indicator is already off while the controls below are built. The StopActivityInd at
            // the end then recomputes IsAvailabilityChanged once the controls are loaded.
            StartActivityInd();
            // A failed fetch is logged and shown in an alert, but nothing is rethrown. Building
            // continues with whatever data the view model holds.
            await GetAvailability();
            cli_profile_availability_weekstack.Children.Add(CreateWeekGrid());
            cli_profile_availability_availabilitystack.Children.Add(CreateAvailabilityStack());
            // CreateWeekGrid fills BoxViewList, so it must run before this line. Index 0 is
            // Monday; its underline is coloured here to match the selected background given to the
            // first tab during creation.
            candidateAvailabilityVM.BoxViewList[0].BackgroundColor = Color.FromHex("#19caa7");
            candidateAvailabilityVM.SelectedWeekIndex = 0;
            LoadAvailabilityContent();
            StopActivityInd();
        }

        private void LoadAvailabilityContent()
        {
            // A null result is treated as an empty list, which leaves every checkbox unchecked and
            // the switch off.
            var availabilityForSelectedWeek = candidateAvailabilityVM.GetAvailabilityForSelectedWeek();
            if (availabilityForSelectedWeek == null)
            {
                availabilityForSelectedWeek = new List<int>();
            }

            // The shift values are looked up as ints in the selected day's list. Each control is
            // only assigned when its state differs, because assigning fires the change handler,
            // which writes back to the view model and shows the apply-all area. For example,
            // switching from a day with mornings to one without clears the morning box once.
            if (availabilityForSelectedWeek.Contains((int)SHIFT.Morning))
            {
                if (customControlMornings.Checked != true)
                {
                    customControlMornings.Checked = true;
                }
            }
            else
            {
                if (customControlMornings.Checked == true)
                {
                    customControlMornings.Checked = false;
                }
            }

            if (availabilityForSelectedWeek.Contains((int)SHIFT.Afternoon))
            {
                if (customControlAfternoons.Checked != true)
                {
                    customControlAfternoons.Checked = true;
                }
            }
            else
            {
                if (customControlAfternoons.Checked == true)
                {
                    customControlAfternoons.Checked = false;
                }
            }

            if (availabilityForSelectedWeek.Contains((int)SHIFT.Evening))
            {
                if (customControlEvenings.Checked != true)
                {
                    customControlEvenings.Checked = true;
                }
            }
            else
            {
                if (customControlEvenings.Checked == true)
                {
                    customControlEvenings.Checked = false;
                }
            }

            // Changing IsToggled on a Xamarin.Forms Switch raises Toggled, which runs
            // OnToggledNightShift. The guard keeps an unchanged value from being reassigned.
            if (availabilityForSelectedWeek.Contains((int)SHIFT.NightShift))
            {
                if (NightShiftSwitch.IsToggled != true)
                {
                    NightShiftSwitch.IsToggled = true;
                }
            }
            else
            {
                if (NightShiftSwitch.IsToggled == true)
                {
                    NightShiftSwitch.IsToggled = false;
                }
            }
        }

        private Grid CreateAvailabilityStack()
        {
            Grid AvailabilityStack = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            // A 2/96/2 star split leaves a thin margin on each side: on a 100-unit-wide row the
            // columns are 2, 96 and 2 units, and the controls sit in the middle column.
            AvailabilityStack.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            AvailabilityStack.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(96, GridUnitType.Star) });
            AvailabilityStack.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            // Shared by the three checkboxes and the night-shift row so that all four rows have
            // equal height.
            var checkboxHeight = 50;
            StackLayout CheckboxStack = new StackLayout
            {
                Spacing = 4
            };

            #region Margin

            // A 10-unit transparent spacer above the first checkbox.
            BoxView BoxView = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                HeightRequest = 10
            };

            CheckboxStack.Children.Add(BoxView);

            #endregion Margin

            #region Morning checkbox

            customControlMornings = new AvailabilityCheckbox();
            customControlMornings.Title = Localize.GetString("res_can_profile_availability_mornings");
            // Both ends of the range are formatted with the country's time-format setting, so
            // 08:00 and 12:00 may appear in a 12- or 24-hour style. The other checkboxes repeat
            // this pattern for 12:00–17:00 and 17:00–23:00.
            customControlMornings.TimeBox = Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.TimeFormat), "08:00") + " - " + Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.TimeFormat), "12:00");
            customControlMornings.UncheckedBackgroundImage = ImageNormalStateTimings;
            customControlMornings.CheckedBackgroundImage = ImageSelectedStateTimings;
            // The event's Value is the new checked state. It is forwarded with the shift id, and
            // OnAvailabilitySet applies it to the currently selected day.
            customControlMornings.CheckedChanged += (sender, ea) => OnAvailabilitySet(ea.Value, (int)SHIFT.Morning);
            customControlMornings.HorizontalOptions = LayoutOptions.FillAndExpand;
            customControlMornings.HeightRequest = checkboxHeight;
            customControlMornings.AutomationId = "chk_CandidateAvailability_Mornings";
            CheckboxStack.Children.Add(customControlMornings);

            #endregion Morning checkbox

            #region Afternoon checkbox

            customControlAfternoons = new AvailabilityCheckbox();
            customControlAfternoons.Title = Localize.GetString("res_can_profile_availability_afternoons");
            customControlAfternoons.TimeBox = Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.TimeFormat), "12:00") + " - " + Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.TimeFormat), "17:00");
            customControlAfternoons.UncheckedBackgroundImage = ImageNormalStateTimings;
            customControlAfternoons.CheckedBackgroundImage = ImageSelectedStateTimings;
            customControlAfternoons.CheckedChanged += (sender, ea) => OnAvailabilitySet(ea.Value, (int)SHIFT.Afternoon);
            customControlAfternoons.HorizontalOptions = LayoutOptions.FillAndExpand;
            customControlAfternoons.HeightRequest = checkboxHeight;
            customControlAfternoons.AutomationId = "chk_CandidateAvailability_Afternoons";
            CheckboxStack.Children.Add(customControlAfternoons);

            #endregion Afternoon checkbox

            #region Evening checkbox

            customControlEvenings = new AvailabilityCheckbox();
            customControlEvenings.Title = Localize.GetString("res_can_profile_availability_evenings");
            customControlEvenings.TimeBox = Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.TimeFormat), "17:00") + " - " + Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.TimeFormat), "23:00");
            customControlEvenings.UncheckedBackgroundImage = ImageNormalStateTimings;
            customControlEvenings.CheckedBackgroundImage = ImageSelectedStateTimings;
            customControlEvenings.CheckedChanged += (sender, ea) => OnAvailabilitySet(ea.Value, (int)SHIFT.Evening);
            customControlEvenings.HorizontalOptions = LayoutOptions.FillAndExpand;
            customControlEvenings.HeightRequest = checkboxHeight;
            customControlEvenings.AutomationId = "chk_CandidateAvailability_Evenings";
            CheckboxStack.Children.Add(customControlEvenings);

            #endregion Evening checkbox

            #region Night Shift grid

            Grid NightShiftGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                HeightRequest = checkboxHeight
            };
            // 15/60/25 star columns hold the info icon, the label and the switch, left to right.
            NightShiftGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            NightShiftGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
            NightShiftGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });

            IconView infoIconButton = new IconView
            {
                Source = "Info.svg",
                Color = Colors.GrayColor,
                Size = 25,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                AutomationId = "btn_CandidateAvailability_NightShiftInfo"
            };
            TapGestureRecognizer tapGestureRecognizerTcDV = new TapGestureRecognizer();
            tapGestureRecognizerTcDV.Tapped += (sender, e) =>
            {
                // Passes the row height (checkboxHeight, 50) with the tapped icon so the popup can
                // be sized and placed against this row.
                NightShiftInfo(sender, NightShiftGrid.HeightRequest);
            };
            infoIconButton.GestureRecognizers.Add(tapGestureRecognizerTcDV);

            CustomLabel nightShiftstatusLabel = new CustomLabel
            {
                Text = Localize.GetString("res_can_profile_availability_nightshiftavailability"),
                FontFamily = "Avenir Next",
                FontSize = 14,
                TextColor = ResourceManager.Instance.GetColor("off-black"),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                AutomationId = "lbl_CandidateAvailability_NightShift"
            };

            NightShiftSwitch = new Switch
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                AutomationId = "switch_CandidateAvailability_NightShift"
            };
            NightShiftSwitch.Toggled += (sender, e) =>
            {
                OnToggledNightShift(sender, e);
            };

            Image NightShiftBottomBgImage = new Image
            {
                Source = ImageNormalStateTimings,
                Aspect = Aspect.Fill
            };
            NightShiftBottomBgImage.SetValue(Grid.RowProperty, 0);
            NightShiftBottomBgImage.SetValue(Grid.ColumnSpanProperty, 3);
            // The background image is added first and spans all three columns, so it is drawn
            // beneath the icon, label and switch added after it.
            NightShiftGrid.Children.Add(NightShiftBottomBgImage);
            NightShiftGrid.Children.Add(infoIconButton, 0, 0);
            NightShiftGrid.Children.Add(nightShiftstatusLabel, 1, 0);
            NightShiftGrid.Children.Add(NightShiftSwitch, 2, 0);
            CheckboxStack.Children.Add(NightShiftGrid);

            #endregion Night Shift grid

            // A 50-unit spacer under the night-shift row gives space at the bottom of the list.
            CheckboxStack.Children.Add(new BoxView { Color = Color.Transparent, HeightRequest = 50, HorizontalOptions = LayoutOptions.FillAndExpand });
            AvailabilityStack.Children.Add(CheckboxStack, 1, 0);
            return AvailabilityStack;
        }

        private Grid CreateWeekGrid()
        {
            Grid horizontalStackContainer = new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Colors.TabUnSelected,
                ColumnSpacing = 0
            };
            // Same 2/96/2 margin split as the shift stack.
            horizontalStackContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            horizontalStackContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(96, GridUnitType.Star) });
            horizontalStackContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            Grid Weeksgrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                BackgroundColor = Colors.TabUnSelected,
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Weeksgrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(95, GridUnitType.Star) });
            // An Auto row sizes to its content, here the 4-unit underline boxes. The star row
            // above takes the rest of the 40-unit height.
            Weeksgrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Auto) });

            // Both lists are replaced on each rebuild, so they only ever refer to the controls
            // currently on screen.
            candidateAvailabilityVM.SelectedWeekButtons = new List<Button>();
            candidateAvailabilityVM.BoxViewList = new List<BoxView>();

            AndroidButton btn;
            BoxView boxView;

            List<string> weekDays = new List<string>();
            weekDays.Add(Localize.GetString("res_can_profile_availability_monday"));
            weekDays.Add(Localize.GetString("res_can_profile_availability_tuesday"));
            weekDays.Add(Localize.GetString("res_can_profile_availability_wednesday"));
            weekDays.Add(Localize.GetString("res_can_profile_availability_thursday"));
            weekDays.Add(Localize.GetString("res_can_profile_availability_friday"));
            // Saturday and Sunday use different resource keys from the weekdays, but every label
            // is upper-cased in the loop anyway.
            weekDays.Add(Localize.GetString("res_can_profile_availability_saturday_caps"));
            weekDays.Add(Localize.GetString("res_can_profile_availability_sunday_caps"));

            var ButtonContainer = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0
            };

            var DividerContainer = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0
            };

            for (int i = 0; i < 7; i++)
            {
                // A placeholder is added so that index i exists. The real button and box view
                // replace it at the same index further down.
                candidateAvailabilityVM.SelectedWeekButtons.Add(new AndroidButton());
                candidateAvailabilityVM.BoxViewList.Add(new BoxView());
                // Each tab and underline is one seventh of the screen width. For example, a
                // 350-unit-wide screen gives 50 units per day.
                double width = App.ScreenWidth / 7;

                var day = weekDays[i].ToUpper();

                btn = new AndroidButton
                {
                    BorderColor = Color.Transparent,
                    BackgroundColor = Colors.TabUnSelected,
                    BorderRadius = 0,
                    BorderWidth = 0,
                    Text = day,
                    WidthRequest = width,
                    FontSize = 12,
                    TextColor = Colors.WhiteColor,
                    BindingContext = candidateAvailabilityVM.SelectedWeekButtons[i],
                    FontFamily = "Avenir Next",
                    CommandParameter = i,
                    AutomationId = "btn_CandidateAvailability_Weekday_" + day
                };
                if (i == 0)
                {
                    btn.BackgroundColor = Colors.TabSelected;
                }

                // All seven buttons share this single handler.
                btn.Clicked += new EventHandler(this.OnWeekScrollClicked);
                candidateAvailabilityVM.SelectedWeekButtons[i] = btn;
                ButtonContainer.Children.Add(btn);

                boxView = new BoxView
                {
                    HeightRequest = 4,
                    WidthRequest = width,
                    BackgroundColor = Colors.Transparent,
                    BindingContext = candidateAvailabilityVM.BoxViewList[i]
                };
                candidateAvailabilityVM.BoxViewList[i] = boxView;
                DividerContainer.Children.Add(boxView);
            }

            Weeksgrid.Children.Add(ButtonContainer, 0, 0);
            Weeksgrid.Children.Add(DividerContainer, 0, 1);

            horizontalStackContainer.Children.Add(Weeksgrid, 1, 0);

            return Weeksgrid;
        }

        #endregion CreateUIElements

        #region DynamicEventHandlers

        private async void OnApplyToAll()
        {
            // DisplayAlert returns true when the accept button is pressed, so cancelling leaves
            // the data and buttons as they were.
            if (await DisplayAlert(
                   Localize.GetString("res_can_profile_availability_applyall_alert_heading"),
                   Localize.GetString("res_can_profile_availability_applyall_alert_message"),
                   Localize.GetString("res_can_profile_availability_applyall_alert_yes"),
                   Localize.GetString("res_can_profile_availability_applyall_alert_cancel")))
            {
                candidateAvailabilityVM.ApplyToAll();
                // After applying, the button is swapped for an image. ResetApplyAllButton swaps
                // them back when any shift changes again.
                cli_profile_availability_applytoall_btn.IsVisible = false;
                cli_profile_availability_applytoall_img.IsVisible = true;
            }
        }

        private void ResetApplyAllButton()
        {
            cli_profile_availability_applytoall_btn.IsVisible = true;
            cli_profile_availability_applytoall_img.IsVisible = false;
        }

        private async void NightShiftInfo(object sender, double HeightReq)
        {
            // The popup gets the Y position of the tapped icon, so it appears next to the
            // night-shift row.
            var popupPage = new PopUpInfoPage(Localize.GetString("res_can_profile_availability_nightshiftavailabilitymsg"), Common.GetYCoordinateForElement(sender as View), HeightReq);
            await this.Navigation.PushPopupAsync(popupPage);
        }

        private void OnWeekScrollClicked(object sender, EventArgs e)
        {
            // Every tab is reset to the unselected look, and only the tab whose CommandParameter
            // is the same stored object as the sender's is highlighted. That tab's index becomes
            // SelectedWeekIndex.
            for (int i = 0; i < 7; i++)
            {
                candidateAvailabilityVM.SelectedWeekButtons[i].TextColor = Colors.WhiteColor;
                candidateAvailabilityVM.SelectedWeekButtons[i].BorderWidth = 0;
                candidateAvailabilityVM.SelectedWeekButtons[i].BackgroundColor = Colors.TabUnSelected;
                candidateAvailabilityVM.BoxViewList[i].BackgroundColor = Colors.Transparent;
                if (((sender as Button).CommandParameter) == candidateAvailabilityVM.SelectedWeekButtons[i].CommandParameter)
                {
                    candidateAvailabilityVM.SelectedWeekButtons[i].TextColor = Colors.WhiteColor;
                    candidateAvailabilityVM.SelectedWeekButtons[i].BorderWidth = 0;
                    candidateAvailabilityVM.SelectedWeekButtons[i].BackgroundColor = Colors.TabSelected;
                    candidateAvailabilityVM.BoxViewList[i].BackgroundColor = Color.FromHex("#19caa7");
                    candidateAvailabilityVM.SelectedWeekIndex = i;
                }
            }
            // Reloading the controls for the new day may fire their change handlers. This happens
            // only when a value actually differs.
            LoadAvailabilityContent();
        }

        private void OnAvailabilitySet(bool isChecked, int _shift)
        {
            // The third argument is always the opposite of the new checked state: false when a
            // shift is checked, true when it is cleared.
            if (isChecked)
            {
                candidateAvailabilityVM.SetAvailability(candidateAvailabilityVM.SelectedWeekIndex, _shift, false);
            }
            else
            {
                candidateAvailabilityVM.SetAvailability(candidateAvailabilityVM.SelectedWeekIndex, _shift, true);
            }
            // Any edit makes the apply-to-all button usable again and shows its area, replacing
            // the background grid.
            ResetApplyAllButton();
            cli_profile_availability_applyall_bggrid.IsVisible = false;
            cli_profile_availability_applyallgrid.IsVisible = true;
        }

        private void OnToggledNightShift(object sender, ToggledEventArgs e)
        {
            // Same mapping as OnAvailabilitySet, applied to the night shift for the selected day.
            if (e.Value.Equals(true))
            {
                candidateAvailabilityVM.SetAvailability(candidateAvailabilityVM.SelectedWeekIndex, (int)SHIFT.NightShift, false);
            }
            else
            {
                candidateAvailabilityVM.SetAvailability(candidateAvailabilityVM.SelectedWeekIndex, (int)SHIFT.NightShift, true);
            }
            ResetApplyAllButton();
            cli_profile_availability_applyall_bggrid.IsVisible = false;
            cli_profile_availability_applyallgrid.IsVisible = true;
        }

        #endregion DynamicEventHandlers

        #region Network calls

        private async Task GetAvailability()
        {
            try
            {
                await candidateAvailabilityVM.GetAvailability();
                // Stopping the indicator here, and in the catch block, re-enables the controls and
                // recomputes IsAvailabilityChanged after the fetch, whatever its outcome.
                StopActivityInd();
            }
            catch (Exception e)
            {
                Logger.Log(GetType().Name, e);
                StopActivityInd();
                // The exception is handled here and not rethrown, so the caller carries on.
                await HandleExceptionAlert(e);
            }
        }

        private async void OnSave()
        {
            try
            {
                StartActivityInd();
                // Back runs only when the save completes. On failure the page stays open with the
                // error alert, and the indicator is stopped first so the controls can be used
                // again.
                await candidateAvailabilityVM.SaveAvailability();
                StopActivityInd();
                Back();
            }
            catch (Exception e)
            {
                Logger.Log(GetType().Name, e);
                StopActivityInd();
                await HandleExceptionAlert(e);
            }
        }

        #endregion Network calls

        #region UIElementActions

        private void StartActivityInd()
        {
            // Shows the spinner and disables the day tabs, shift controls and apply button, so no
            // edits can happen during a network call. The changed flag is cleared for that time.
            can_profile_availability_activityIndicator.IsVisible = true;
            can_profile_availability_activityIndicator.IsEnabled = true;
            can_profile_availability_activityIndicator.IsRunning = true;

            cli_profile_availability_weekstack.IsEnabled = false;
            cli_profile_availability_availabilitystack.IsEnabled = false;
            cli_profile_availability_applytoall_btn.IsEnabled = false;
            candidateAvailabilityVM.IsAvailabilityChanged = false;
        }

        private void StopActivityInd()
        {
            can_profile_availability_activityIndicator.IsVisible = false;
            can_profile_availability_activityIndicator.IsEnabled = false;
            can_profile_availability_activityIndicator.IsRunning = false;

            cli_profile_availability_weekstack.IsEnabled = true;
            cli_profile_availability_availabilitystack.IsEnabled = true;

            cli_profile_availability_applytoall_btn.IsEnabled = true;
            // Recomputes the changed flag from the view model once the indicator stops, instead of
            // restoring the value it had before.
            candidateAvailabilityVM.IsAvailabilityChanged = candidateAvailabilityVM.checkChangesinAvailability();
        }

        #endregion UIElementActions

        #region ButtonEvents

        public void OnTapBackButton()
        {
            // The copy is written back only when it holds at least one shift entry; otherwise the
            // profile's availability is left untouched. Navigation happens in either case.
            if (candidateAvailabilityVM.candidateAvailabilityCopy != null
                         && candidateAvailabilityVM.candidateAvailabilityCopy.listOfShifts != null
                               && candidateAvailabilityVM.candidateAvailabilityCopy.listOfShifts.Count > 0)
            {
                ProfileService.Instance().ProfileDetails.candidateAvailability = candidateAvailabilityVM.candidateAvailabilityCopy;
            }
            Back();
        }

        public async void Back()
        {
            await NavigateBackToPreviousPage();
        }

        #endregion ButtonEvents
    }
}
