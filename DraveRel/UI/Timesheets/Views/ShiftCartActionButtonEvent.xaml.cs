/*
 * Displays one shift card from a ShiftCardModel and forwards its button taps to subscribers.
 * OnShiftCardChanged receives the card and its new model, converts the model's shift list into
 * local Shift objects, then picks the button layout and action text, the colour set, the current
 * shift, the icon and its tint, and finally raises OnResize. Each Set* step reads ShiftCardModel
 * directly, so all of them rely on that callback's null check. Click handlers raise events that
 * carry the current model, which may be null before one is set.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using FFImageLoading.Svg.Forms;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.UI.Timesheets.ViewModels;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Utilities;
using Xamarin.Forms;
using AllShift = DraveRel.Candidate.ServiceModels.AllShift;
using Colors = DraveRel.Utilities.Colors;
using Shift = DraveRel.Candidate.Models.Shift;

namespace DraveRel.UI.Timesheets.Views
{
    public partial class ShiftCard : ContentView
    {
        /// <summary>
        /// Keys looked up in this view's Resources by SetAddCalendarButton, so they must match the
        /// resource keys declared for the two control templates.
        /// </summary>
        private const string TwoButtonsLayoutTemplateName = "TwoButtonsLayout";
        private const string OneButtonLayoutTemplateName = "OneButtonLayout";

        /// <summary>
        /// Colour text that ReplaceIconColor swaps out of the loaded SVG, so an icon only recolours
        /// if its markup uses exactly this string.
        /// </summary>
        private const string SvgDefaultColor = "#555555";

        /// <summary>
        /// Default colour pair, also set in the constructor so the bindings have a value before any
        /// model arrives.
        /// </summary>
        private readonly ActionColor NoActionNeededColors = new ActionColor
        {
            MainColor = Colors.PrimaryGreen,
            SecondaryColor = Colors.ButtomGradientBottonGreen
        };

        private readonly ActionColor ActionNeededColors = new ActionColor
        {
            MainColor = Colors.LightBlueColor,
            SecondaryColor = Colors.LighterBlueColor
        };

        /// <summary>
        /// Late colours take precedence over the action-needed colours in both SetActionColor and
        /// SetIconColor.
        /// </summary>
        private readonly ActionColor LateActionColors = new ActionColor
        {
            MainColor = Colors.TopGradientButtonRose,
            SecondaryColor = Colors.BottomGradientButtonRose
        };

        private List<Shift> _shifts;

        public List<Shift> Shifts
        {
            get => _shifts;
            set
            {
                // List equality is by reference, so ConvertShifts, which always builds a new list,
                // raises the notification on every model change.
                if (_shifts == value) return;
                _shifts = value;
                OnPropertyChanged(nameof(Shifts));
            }
        }

        public event EventHandler<Shift> OnShiftTapped;

        private Shift _thisShift;

        private string _actionButtonText;

        private ActionColor _actionColor;

        private string _iconSource;

        public event EventHandler<ShiftCartActionButtonEvent> OnActionButtonTap;
        public event EventHandler<ShiftCardModel> OnGetDirectionsButtonTap;

        public event EventHandler OnResize;

        public Shift ThisShift
        {
            get => _thisShift;
            set
            {
                if (_thisShift == value) return;
                _thisShift = value;
                OnPropertyChanged(nameof(ThisShift));
            }
        }

        public ShiftCard()
        {
            InitializeComponent();
            ActionColor = NoActionNeededColors;
        }

        public string ActionButtonText
        {
            get => _actionButtonText;
            set
            {
                if (_actionButtonText == value) return;
                _actionButtonText = value;
                OnPropertyChanged(nameof(ActionButtonText));
            }
        }

        public ActionColor ActionColor
        {
            get => _actionColor;
            set
            {
                if (_actionColor == value) return;
                _actionColor = value;
                OnPropertyChanged(nameof(ActionColor));
            }
        }

        public string IconSource
        {
            get => _iconSource;
            set
            {
                if (_iconSource == value) return;
                _iconSource = value;
                OnPropertyChanged(nameof(IconSource));
            }
        }

        public ShiftCardModel ShiftCardModel
        {
            get => (ShiftCardModel)GetValue(ShiftCardModelProperty);
            set => SetValue(ShiftCardModelProperty, value);
        }

        private void ShiftDateListView_OnShiftTapped(object sender, Shift shift)
        {
            OnShiftTapped?.Invoke(this, shift);
        }

        private void AddToCalendarButton_Clicked(object sender, EventArgs e)
        {
            // Both action buttons raise the same event and differ only in Action, so subscribers
            // switch on it to tell calendar taps from summary-page taps.
            OnActionButtonTap?.Invoke(this, new ShiftCartActionButtonEvent
            {
                Data = ShiftCardModel,
                Action = ShiftCartActionButtonEvent.ActionType.AddToCalendar
            });
        }

        private void ActionButton_Clicked(object sender, EventArgs e)
        {
            OnActionButtonTap?.Invoke(this, new ShiftCartActionButtonEvent
            {
                Data = ShiftCardModel,
                Action = ShiftCartActionButtonEvent.ActionType.OpenShiftSummaryPage
            });
        }

        private void GetDirectionButton_Clicked(object sender, EventArgs e)
        {
            // Unlike the action buttons, the directions tap passes the model itself rather than
            // wrapping it in an event object.
            OnGetDirectionsButtonTap?.Invoke(this, ShiftCardModel);
        }

        private static void OnShiftCardChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var shiftCard = (ShiftCard)bindable;
            var shiftCardModel = (ShiftCardModel)newValue;

            // A null model returns early and leaves the previously derived text, colours and icon
            // in place, since every Set* method dereferences ShiftCardModel.
            if (shiftCardModel == null)
                return;

            // Order matters: SetIconColor must follow SetIcon because it skips work when
            // IconSource is empty, and OnResize comes last so listeners re-measure after the
            // button template has been swapped.
            shiftCard.ConvertShifts(shiftCardModel.Shifts);
            shiftCard.SetButtons();
            shiftCard.SetActionColor();
            shiftCard.SetCurrentShift();
            shiftCard.SetIcon();
            shiftCard.SetIconColor();

            shiftCard.OnResize?.Invoke(shiftCard, EventArgs.Empty);
        }

        private void ConvertShifts(List<AllShift> shifts)
        {
            // A null source list yields a null Shifts rather than an empty list; only the from and
            // to times are kept from each entry.
            Shifts = shifts?.Select(s => new Shift
            {
                FromTime = s.fromTime.DateTime,
                ToTime = s.toTime.DateTime
            })
            .ToList();
        }

        private void SetButtons()
        {
            SetAddCalendarButton();
            SetActionButton();
        }

        private void SetActionButton()
        {
            // Checks run in priority order and the first match wins; for example, if both the
            // check-in state and the meal-break-start test are true, the checked-in text is shown.
            if (ShiftCardModel.IsCheckInState())
            {
                ActionButtonText = Localize.GetString("res_cand_timesheet_checkedIn");
                return;
            }

            if (ShiftCardModel.IsMealBreakStartNextAction())
            {
                ActionButtonText = "Start meal break";
                return;
            }

            if (ShiftCardModel.IsMealBreakEndNextAction())
            {
                ActionButtonText = "End meal break";
                return;
            }

            if (ShiftCardModel.IsCheckOutState())
            {
                ActionButtonText = Localize.GetString("res_cand_timesheet_checkedOut");
                return;
            }

            if (ShiftCardModel.IsViewTimesheetState())
            {
                ActionButtonText = Localize.GetString("res_cand_timesheet_view_timesheet");
                return;
            }

            // Fallback text when none of the state checks match.
            ActionButtonText = Localize.GetString("res_cand_timesheet_confirmed");
        }

        private void SetActionColor()
        {
            // A late check-in or check-out outranks a pending action; if a check-in is late and an
            // RSVP is also needed, the rose colours are used.
            if (ShiftCardModel.IsCheckInActionLate()
                || ShiftCardModel.IsCheckOutActionLate())
            {
                ActionColor = LateActionColors;
                return;
            }

            if (ShiftCardModel.IsCheckInActionNeeded() || ShiftCardModel.IsRSVPActionNeeded())
            {
                ActionColor = ActionNeededColors;
                return;
            }

            ActionColor = NoActionNeededColors;
        }

        private void SetIcon()
        {
            // A late check-in, a late check-out or a needed check-in shows the clock, and an RSVP
            // alone shows the hourglass. Otherwise the icon is cleared to null, which makes
            // SetIconColor skip recolouring.
            if (ShiftCardModel.IsCheckInActionLate()
                || ShiftCardModel.IsCheckOutActionLate()
                || ShiftCardModel.IsCheckInActionNeeded())
            {
                IconSource = "clock_svg.svg";
                return;
            }

            if (ShiftCardModel.IsRSVPActionNeeded())
            {
                IconSource = "hourglass_svg.svg";
                return;
            }

            IconSource = null;
        }

        private void SetIconColor()
        {
            if (string.IsNullOrEmpty(IconSource))
            {
                return;
            }

            // Uses the same priority as SetActionColor so the icon tint matches the button
            // colours, for example rose for a late check-out and blue for a pending RSVP.
            if (ShiftCardModel.IsCheckInActionLate()
                || ShiftCardModel.IsCheckOutActionLate())
            {
                ReplaceIconColor(LateActionColors.MainColor);
                return;
            }

            if (ShiftCardModel.IsCheckInActionNeeded() || ShiftCardModel.IsRSVPActionNeeded())
            {
                ReplaceIconColor(ActionNeededColors.MainColor);
                return;
            }

            ReplaceIconColor(NoActionNeededColors.MainColor);
        }

        private void SetAddCalendarButton()
        {
            var templateName = ShiftCardModel.IsCalendarAttacheable() ? TwoButtonsLayoutTemplateName : OneButtonLayoutTemplateName;

            // The as cast sets a null template if the resource is present but is not a
            // ControlTemplate.
            ButtonsLayout.ControlTemplate = Resources[templateName] as ControlTemplate;
        }

        private void SetCurrentShift()
        {
            // Built from the planned check-in and check-out times rather than the actual ones, as
            // a new instance on each model change.
            ThisShift = new Shift
            {
                FromTime = ShiftCardModel.PlannedCheckInDateTime,
                ToTime = ShiftCardModel.PlannedCheckOutDateTime
            };
        }

        private void ReplaceIconColor(Color color)
        {
            try
            {
                // Assigning a new map replaces any earlier one, so only the latest colour
                // substitution applies to the icon.
                Icon.ReplaceStringMap = new Dictionary<string, string>
                {
                    { SvgDefaultColor, color.GetHexString() }
                };
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed recolour leaves the previous map in
                // place and does not stop the remaining updates.
                Logger.Log("ShiftCard > ReplaceIconColor", ex);
            }
        }
    }
}
