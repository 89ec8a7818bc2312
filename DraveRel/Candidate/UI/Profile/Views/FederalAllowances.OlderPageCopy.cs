/*
 * Code-behind for a XAML page bound to FederalAllowancesViewModel. It builds templates for
 * radio-group items, switches the tax-exemption controls on or off, moves the question groups to
 * other grid rows in appeal mode, and shows a year message. When the page appears, it resets entry
 * text, trims or extends the view model's item list, decides ShowSentryFeature and subscribes to
 * error messages that it shows as alerts. DisplayTaxExemption creates pickerOne once and reuses
 * it, and OnAppearing reads it.
 */
using System;
using Core.Base;
using FFImageLoading.Forms;
using DraveRel.Core.Converters;
using DraveRel.Core.CustomControls;
using DraveRel.Data.Models.Profile;
using DraveRel.Candidate.UI.Profile.ViewModels;
using DraveRel.Candidate.UI.ViewModels;
using DraveRel.Utilities.Interfaces.Analytics;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static DraveRel.Data.Enums.ErrorType;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FederalAllowances : BaseView
    {
        public bool ViewLoading { get; private set; }
        private bool messageYearChangedFlag = false;
        private double vwClaimTaxLabelX;
        private double vwClaimTaxLabelY;
        private BorderlessPicker pickerOne;

        /// <summary>
        /// These are expression-bodied properties, so every access builds a new DataTemplate; only
        /// the automation id format differs between the four.
        /// </summary>
        private DataTemplate MoreThan1JobItemTemplate => CreateRadioItemTemplate("lbl_FederalAllowances_MoreThan1Job_{0}");

        private DataTemplate SpouseWorkingItemTemplate => CreateRadioItemTemplate("lbl_FederalAllowances_SpouseWorking_{0}");

        private DataTemplate ClaimDependantsItemTemplate => CreateRadioItemTemplate("lbl_FederalAllowances_ClaimDependants_{0}");

        private DataTemplate LessThan200ItemTemplate => CreateRadioItemTemplate("lbl_FederalAllowances_LessThan200_{0}");

        public FederalAllowances() 
        {
            InitializeComponent();
            vwClaimTaxLabelX = ClaimTaxLabel.X;
            vwClaimTaxLabelY = ClaimTaxLabel.Y;
        }

        /// <summary>
        /// item layout of a radio group: a radio button followed by the item's text.
        /// </summary>
        /// <param name="automationIdFormat">format of the label's automation id</param>
        private DataTemplate CreateRadioItemTemplate(string automationIdFormat)
        {
            // Each item is a horizontal row with a radio button and then a label that shows the
            // bound item.
            return new DataTemplate(() =>
            {
                var stackLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
                stackLayout.Children.Add(new DraveRel.Core.CustomControls.RadioButton());
                var label = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Style = (Style)Application.Current.Resources["BaseLabel"],
                };
                // Path "." binds the item itself, and stringFormat puts it into {0}: an item "Yes"
                // with "lbl_FederalAllowances_SpouseWorking_{0}" gives the automation id
                // "lbl_FederalAllowances_SpouseWorking_Yes".
                label.SetBinding(AutomationIdProperty, new Binding(stringFormat: automationIdFormat, path: "."));
                label.SetBinding(Label.TextProperty, new Binding(path: "."));
                label.VerticalOptions = LayoutOptions.Center;
                stackLayout.Children.Add(label);
                return stackLayout;
            });
        }

        #region Event listeners

        /// <summary>
        /// Tells the view model that the page is leaving, through IsDisappearing.
        /// </summary>
        protected override void OnDisappearing()
        {
            GC.SuppressFinalize(this);
            (BindingContext as FederalAllowancesViewModel).IsDisappearing = true;
        }

        #endregion

        /// <summary>
        /// show year change controls if user in taxexemption experiment group.
        /// </summary>
        /// <param name="isTaxExemptionGroup">current experiment</param>
        public void DisplayTaxExemption(bool isTaxExemptionGroup)
        {
            // The single flag drives the enabled state of the switch and the visibility and
            // enabled state of the current-year group, while the next-year group is hidden
            // whatever the flag.
            ClaimTaxSwitch.IsEnabled = isTaxExemptionGroup;
            ClaimTaxSwitch.AutomationId = (BindingContext as FederalAllowancesViewModel).CurrentTaxExceptionSwitch;
            TaxExemptionSubtitle_Label.IsVisible = isTaxExemptionGroup;
            TaxExemptionCurrentYearRadioGroup.IsVisible = isTaxExemptionGroup;
            TaxExemptionCurrentYearRadioGroup.IsEnabled = isTaxExemptionGroup;
            // Every call resets the current-year selection to its first option.
            TaxExemptionCurrentYearRadioGroup.SelectedIndex = 0;
            TaxExemptionNextYearRadioGroup.IsVisible = false;

            var currentYear = DateTime.Now.Year;
            // The year is appended with +=, not assigned, so each call adds another " 2xxx" suffix
            // to whatever text the label already has.
            ClaimTaxLabel.Text += " " + currentYear;
            ClaimTaxLabel.AutomationId = "lbl_FederalAllowances_ClaimTax_" + currentYear;

            // The picker is created only on the first call; later calls keep its items, "$0" and
            // "$30", and its earlier settings.
            if (pickerOne == null)
            {
                var oPickerSource = new[] { "$0", "$30" };
                pickerOne = new BorderlessPicker
                {
                    StyleId = "IsLessThan200SingleRadioGroup",
                    Title = (BindingContext as FederalAllowancesViewModel).lbl_SelectPicker,
                    BackgroundColor = Color.FromHex("#FFFFFF"),
                    ItemsSource = oPickerSource,
                    AutomationId = "IsLessThan200SingleRadioGroup2",
                };
            }

            // Appeal mode disables both year groups even when the experiment flag enabled the
            // current-year group above.
            if ((BindingContext as FederalAllowancesViewModel).IsAppealMode)
            {
                TaxExemptionCurrentYearRadioGroup.IsEnabled = false;
                TaxExemptionNextYearRadioGroup.IsEnabled = false;

                // Each group starts two rows below the previous one (1, 3, 5, 7, 9) and spans two
                // rows, so the groups don't overlap and the checkbox takes rows 9–10.
                Grid.SetRow(MaritalStatusRadioGroup, 1);
                Grid.SetRowSpan(MaritalStatusRadioGroup, 2);

                Grid.SetRow(HasMoreThan1Job, 3);
                Grid.SetRowSpan(HasMoreThan1Job, 2);

                Grid.SetRow(SpouseWorkingRadioGroup, 5);
                Grid.SetRowSpan(SpouseWorkingRadioGroup, 2);

                Grid.SetRow(ClaimDependantRadioGroup, 7);
                Grid.SetRowSpan(ClaimDependantRadioGroup, 2);

                Grid.SetRow(Only2JobsCheckBox, 9);
                Grid.SetRowSpan(Only2JobsCheckBox, 2);
                Only2JobsCheckBox.IsVisible = true;

                // The picker follows the view model's index and edit permission, and it must exist
                // here because it was created above in this same call.
                pickerOne.SelectedIndex = (BindingContext as FederalAllowancesViewModel).TaxExceptionIndex;
                pickerOne.IsEnabled = (BindingContext as FederalAllowancesViewModel).CanEdit;

                ClaimTaxLabel.Text += " " + currentYear;
                vwClaimTaxLabelX = ClaimTaxLabel.X;
                vwClaimTaxLabelY = ClaimTaxLabel.Y;
            }
        }

        /// <summary>
        /// show message if user has selected different year then currentone.
        /// </summary>
        public void DisplayMessageYearChanged()
        {
            // Set on every call, before the text is chosen.
            messageYearChangedFlag = true;
            var currentYear = DateTime.Now.Year;
            // Example: when the stored TaxExemptionYear is not this calendar year, the message
            // names the stored year; otherwise it speaks of the current year.
            if (currentYear != Settings.TaxExemptionYear)
            {
                TaxExemptionMessage_Label.Text = "Tax exception for the year " + Settings.TaxExemptionYear + " will be applied";
            }
            else
            {
                TaxExemptionMessage_Label.Text = "Tax exception will be applied to the current year";
            }

            // Visibility copies the switch state only at the moment of the call; toggling the
            // switch later does not update it here.
            TaxExemptionMessage_Label.IsVisible = ClaimTaxSwitch.IsToggled;
        }

        /// <summary>
        /// restrict user for entering worng number of additional jobs/income.
        /// </summary>
        protected override void OnAppearing()
        {
            var count = 0;
            // Index feeds a count of expected characters: 3 gives count 1, and 5 gives 2. A null
            // Index fails the "< 2" test because the lifted comparison is false, so it reaches the
            // null branch and also gives 0.
            var jobs = (BindingContext as FederalAllowancesViewModel).M2Date.Index;
            (BindingContext as FederalAllowancesViewModel).IsAppealMode = (BindingContext as FederalAllowancesViewModel).M2Date.AppealMode;

            if (jobs < 2)
            {
                count = 0;
            }
            else if (jobs == null)
            {
                count = 0;
            }
            else if (jobs == 2 || jobs == 3)
            {
                count = 1;
            }
            else
            {
                count = 2;
            }

            // If an entry's text length differs from the count, the entry is cleared; with count
            // 1, text "12" is cleared but "2" stays.
            if (count != ChildrenUnder17CustomEntry.Text.Length)
            {
                ChildrenUnder17CustomEntry.Text = "";
            }

            if (count != AdditionalDependants.Text.Length)
            {
                AdditionalDependants.Text = "";
            }

            Settings.Experiment = EmailSettingsConstants.EXPERIMENT_ON;

            // Removing the fifth entry before the conditional Add stops repeated appearances from
            // adding another copy when the list already holds five items.
            if ((BindingContext as FederalAllowancesViewModel).QFederalAllowancesDate.Items.Count == 5)
            {
                (BindingContext as FederalAllowancesViewModel).QFederalAllowancesDate.Items.RemoveAt(4);
            }
            // Because of &&, pickerOne.SelectedIndex is read only when the experiment setting
            // equals EXPERIMENT_OFF.
            if (Settings.Experiment == EmailSettingsConstants.EXPERIMENT_OFF && !pickerOne.SelectedIndex.Equals(1))
            {
                (BindingContext as FederalAllowancesViewModel).QFederalAllowancesDate.Items.Add((BindingContext as FederalAllowancesViewModel).lbl_FederalAllowances_MoreThan1Job_NA);
            }

            // The first matching branch wins: a zero interval hides the feature, then appeal mode
            // with an existing request whose email isn't completed hides it, then a previous W4
            // with forms hides it and also logs an analytics event. If none match,
            // ShowSentryFeature keeps its earlier value.
            if (Settings.SentryInterval == 0)
            {
                (BindingContext as FederalAllowancesViewModel).ShowSentryFeature = false;
            }
            else if ((BindingContext as FederalAllowancesViewModel).IsAppealMode && ((BindingContext as FederalAllowancesViewModel).Request != null && !((BindingContext as FederalAllowancesViewModel).Request?.IsEmailCompleted == true)))
            {
                (BindingContext as FederalAllowancesViewModel).ShowSentryFeature = false;
            }
            else if ((BindingContext as FederalAllowancesViewModel).PositionSelected.LastW4Date?.FormsCount > 0)
            {
                (BindingContext as FederalAllowancesViewModel).ShowSentryFeature = false;
                // Only the third branch records this event, so a zero interval or the appeal case
                // never logs it.
                Analytics.TrackEvent(FederalAllowancesViewModel.Sentry_UsedPrePopulatedW4FormEvent);
            }

            // Unsubscribing first keeps one handler per page even though OnAppearing runs on every
            // appearance; without it, each visit would add another alert.
            MessagingCenter.Unsubscribe<string>(this, MessageConstants.NOT_ENOUGH_FUNDS_EMPLOYER);
            MessagingCenter.Subscribe<string>(this, MessageConstants.NOT_ENOUGH_FUNDS_EMPLOYER, async (data) =>
            {
                // The message payload picks the alert: the work-states text and the voided-W4 text
                // each have their own alert, and any other string, null included, shows the
                // not-enough-funds alert.
                if (data == ErrorConstants.WORK_STATES_ERROR)
                {
                    await DisplayAlert(ErrorConstants.WORK_STATES_ERROR_TITLE,
                        ErrorConstants.WORK_STATES_ERROR,
                        ErrorConstants.WORK_STATES_ERROR_BUTTON);
                }
                else if (data == ErrorConstants.STOP_VOIDED_W4_ERROR)
                {
                    await DisplayAlert(ErrorConstants.STOP_VOIDED_W4_ERROR_TITLE,
                      ErrorConstants.STOP_VOIDED_W4_ERROR,
                      ErrorConstants.STOP_VOIDED_W4_ERROR_BUTTON);
                }
                else
                {
                    await DisplayAlert(ErrorConstants.NOT_ENOUGH_FUNDS_ERROR_TITLE,
                    ErrorConstants.NOT_ENOUGH_FUNDS_ERROR,
                    ErrorConstants.NOT_ENOUGH_FUNDS_ERROR_BUTTON);
                }
            });
        }
    }
}
