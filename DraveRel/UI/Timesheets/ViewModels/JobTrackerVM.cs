/*
 * Drives the job tracker screen for one shift. It loads the shift for a timesheet id from the
 * timesheet service, formats the header strings, and turns each tracker step into a display
 * template whose icon, text, completion state and ripple animation follow that step's status.
 * Candidate actions (RSVP confirm or cancel, check-in, break entry, timesheet submission) send a
 * request through a business service and, on success, call CreateMainItemsList so that
 * ShiftDetails and the template list are rebuilt from fresh data. When check-in or check-out times
 * or locations mismatch, modal pages bound to this same instance collect a reason, a manager name,
 * hours worked and a photo, post survey requests, and then finish the check-in or check-out. Those
 * flows read the HasCheck…Mismatch flags and ActualCheckIn/OutLocation, which this class reads but
 * never assigns.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Input;
using DraveRel.UI.JobOffers.ViewModels;
using Core;
using Core.Base;
using Xamarin.Forms;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation;
using DraveRel.Validation.ValidationRules;
using DraveRel.Candidate.Business;
using DraveRel.ServiceModels;
using DraveRel.Models.Request;
using DraveRel.Helpers;
using DraveRel.Utilities;
using DraveRel.Services.Interfaces;
using DraveRel.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Candidate.Models;
using DraveRel.Enums;
using DraveRel.Resources;
using Plugin.Media.Abstractions;
using DraveRel.Candidate;
using System.IO;
using Xamarin.Essentials;
using ModelProfileService = DraveRel.Candidate.Business.ProfileService;
using Location = Xamarin.Essentials.Location;
using InteractivityConfig = DraveRel.ClientCandidateInteractivity;
using ILocationService = DraveRel.Services.Interfaces.ILocationService;
using DraveRel.UI.Profile.Views;

namespace DraveRel.UI.Timesheets.ViewModels
{
  public class JobTrackerVm : BaseViewModel
  {
    /// <summary>
    /// Raw cancel reasons from the last fetch in GetWithdrawalReasons; each entry is copied into
    /// WithdrawReasonsList as a WithdrawReasonModel row.
    /// </summary>
    List<WithdrawReason> _reasonList;
    /// <summary>
    /// Read only by SendShiftConfirm when it sends a cancellation (confirmOrCancel false), together
    /// with CanclelledReasonText.
    /// </summary>
    public string CanclelledReasonCode;
    /// <summary>
    /// The chat dialog last found for this shift's staff request; UpdateBadgeCount replaces it on
    /// each chat list event.
    /// </summary>
    ChatDialogModel chatDialogModel;
    private string _estimatedWage;
    /// <summary>
    /// Resolved in the constructor, where a missing registration throws inside the constructor's
    /// own try, so the error is only logged.
    /// </summary>
    private readonly ILoadingPageService _loadingPageService;

    /// <summary>
    /// Set as "$" plus the total rounded to two places, so a total of 123.456 is shown as
    /// "$123.46".
    /// </summary>
    public string EstimatedWage
    {
      get { return _estimatedWage; }
      set
      {
        _estimatedWage = value;
        OnPropertyChanged("EstimatedWage");
      }
    }

    private string _canclelledReasonText;
    public string CanclelledReasonText
    {
      get { return _canclelledReasonText; }
      set
      {
        _canclelledReasonText = value;
        OnPropertyChanged("CanclelledReasonText");
      }
    }

    string _rollName;
    public string RollName
    {
      get { return _rollName; }
      set
      {
        _rollName = value;
        OnPropertyChanged("RollName");
      }
    }

    string _clientName;
    public string ClientName
    {
      get { return _clientName; }
      set
      {
        _clientName = value;
        OnPropertyChanged("ClientName");
      }
    }

    string _shiftDate;
    public string ShiftDate
    {
      get { return _shiftDate; }
      set
      {
        _shiftDate = value;
        OnPropertyChanged("ShiftDate");
      }
    }

    string _shiftTime;
    public string ShiftTime
    {
      get { return _shiftTime; }
      set
      {
        _shiftTime = value;
        OnPropertyChanged("ShiftTime");
      }
    }

    string _getDirectionText;
    public string GetDirectionText
    {
      get { return _getDirectionText; }
      set
      {
        _getDirectionText = value;
        OnPropertyChanged("GetDirectionText");
      }
    }

    /// <summary>
    /// Set by SetIsViewSummaryVisible once a real check-out time exists.
    /// </summary>
    private bool _isViewSummaryVisible = false;
    public bool IsViewSummaryVisible
    {
      get { return _isViewSummaryVisible; }
      set
      {
        _isViewSummaryVisible = value;
        OnPropertyChanged("IsViewSummaryVisible");
      }
    }

    private ObservableCollection<TrackerItemTemplate> _trackerTemplateItemSource;
    public ObservableCollection<TrackerItemTemplate> TrackerTemplateItemSource
    {
      get { return _trackerTemplateItemSource; }
      set
      {
        _trackerTemplateItemSource = value;
        OnPropertyChanged("TrackerTemplateItemSource");
      }
    }

    private AssignmentStatus _trackerStatus;
    public AssignmentStatus TrackerStatus
    {
      get
      {
        return _trackerStatus;
      }

      set
      {
        _trackerStatus = value;
        OnPropertyChanged("TrackerStatus");
      }
    }

    /// <summary>
    /// The shift snapshot that every template builder and validator reads. CreateMainItemsList
    /// replaces it with a new object each time, and IsCheckOutTimeValid and SubmitTimeSheetAsync
    /// change fields on it in place.
    /// </summary>
    public MyShiftDetails ShiftDetails
    {
      get;
      set;
    }

    private ObservableCollection<WithdrawReasonModel> withdrawReasonsList;
    public ObservableCollection<WithdrawReasonModel> WithdrawReasonsList
    {
      get
      {
        return withdrawReasonsList;
      }

      set
      {
        // A reference check, so assigning the same collection again raises no change notification.
        if (withdrawReasonsList == value)
        {
          return;
        }

        withdrawReasonsList = value;
        OnPropertyChanged("WithdrawReasonsList");
      }
    }

    private string withdrawReasonCode;
    public string WithdrawReasonCode
    {
      get
      {
        return withdrawReasonCode;
      }

      set
      {
        if (withdrawReasonCode == value)
        {
          return;
        }
        withdrawReasonCode = value;
        OnPropertyChanged("WithdrawReasonCode");
      }
    }

    /// <summary>
    /// The setter keeps IsDisabledSubmitButton as its opposite, so views can bind to either flag;
    /// the opposite raises its notification before this one.
    /// </summary>
    private bool isEnableSubmitButton;
    public bool IsEnableSubmitButton
    {
      get
      {
        return isEnableSubmitButton;
      }

      set
      {
        isEnableSubmitButton = value;
        IsDisabledSubmitButton = !value;
        OnPropertyChanged("IsEnableSubmitButton");
      }
    }
    /// <summary>
    /// Starts true, so the submit button counts as disabled until IsEnableSubmitButton is first set
    /// to true.
    /// </summary>
    private bool isDisabledSubmitButton = true;
    public bool IsDisabledSubmitButton
    {
      get
      {
        return isDisabledSubmitButton;
      }

      set
      {
        isDisabledSubmitButton = value;
        OnPropertyChanged("IsDisabledSubmitButton");
      }
    }

    private bool _isLoading;
    public bool IsLoading
    {
      get
      {
        return _isLoading;
      }

      set
      {
        _isLoading = value;
        OnPropertyChanged("IsLoading");
      }
    }

    /// <summary>
    /// Raises no change notification. CreateMainItemsList assigns it from the template list at the
    /// service's active step index.
    /// </summary>
    private TrackerItemTemplate _nextActiveItem;
    public TrackerItemTemplate NextActiveItem
    {
      get { return _nextActiveItem; }
      set
      {
        _nextActiveItem = value;
      }
    }

    private bool _isChatAndCallEnabled;
    public bool IsChatAndCallEnabled
    {
      get { return _isChatAndCallEnabled; }
      set
      {
        _isChatAndCallEnabled = value;
        OnPropertyChanged("IsChatAndCallEnabled");
      }
    }

    /// <summary>
    /// Both the field write and the notification are queued to the main thread, so a read right
    /// after a set can still return the old value until the queued action runs.
    /// </summary>
    private string badgeCount;
    public string BadgeCount
    {
      get => badgeCount;
      set
      {
        MainThread.BeginInvokeOnMainThread(() =>
        {
          badgeCount = value;
          OnPropertyChanged("BadgeCount");
        });
      }
    }

    /// <summary>
    /// Queued to the main thread like BadgeCount, so it is updated safely from chat events raised
    /// on other threads.
    /// </summary>
    private bool isBadgeVisible;
    public bool IsBadgeVisible
    {
      get => isBadgeVisible;
      set
      {
        MainThread.BeginInvokeOnMainThread(() =>
        {
          isBadgeVisible = value;
          OnPropertyChanged("IsBadgeVisible");
        });
      }
    }

    /// <summary>
    /// The timesheet id this view model was built for; it loads the shift and is the key for the
    /// job order id fallback.
    /// </summary>
    public int TimeShetId { get; set; }
    /// <summary>
    /// Setup order matters: the location service is resolved first, then the shift and templates
    /// load, then the reason list and validation rules are created. Any exception stops the
    /// remaining steps and is only logged, so the instance can come back partly initialised, for
    /// example without validation rules.
    /// </summary>
    public JobTrackerVm(int timeSheetId)
    {
      try
      {

        _locationService = DependencyService.Resolve<ILocationService>();
        TimeShetId = timeSheetId;
        CreateMainItemsList();
        WithdrawReasonsList = new ObservableCollection<WithdrawReasonModel>();
        AddValidationRules();
        _loadingPageService = DependencyService.Resolve<ILoadingPageService>()?? throw new ArgumentNullException("ILoadingPageService");

      }
      catch (Exception ex)
      {
        Core.Logger.Log("JobTrackerVM", ex, AppLogLevel.Critical, ErrorInducedIn.Code);
      }
    }

    /// <summary>
    /// Reloads the shift from the timesheet service and refreshes every header string and the
    /// template list. When the service returns null, the existing properties keep their old values.
    /// </summary>
    public void CreateMainItemsList()
    {
      this.ShiftDetails = Candidate.Business.TimeSheetService.Instance().GetYouJobTrackerItem(TimeShetId);
      // The active step index comes from the service and is not tied to TimeShetId; it indexes the
      // built templates, not the raw steps.
      int activeIndex = Candidate.Business.TimeSheetService.Instance().GetActiveStepIndex();

      if (this.ShiftDetails != null)
      {
        EstimatedWage = string.Format("{0}{1}", "$", Math.Round(this.ShiftDetails.TotalEarning, 2).ToString());
        // Example: role "Server" at an hourly rate of 18.50 gives "Server @ $18.5/" followed by
        // the localized hours text, because ToString drops the trailing zero.
        RollName = string.Format("{0} {1} {2}{3}/{4}", this.ShiftDetails.Role, "@", "$", Math.Round(this.ShiftDetails.HourlyRate, 2).ToString(), Localize.GetString("res_cand_jobtracker_hours_txt"));
        // Times are formatted with "h:mm tt" and lower-cased, so 9:00 AM to 5:30 PM becomes "9:00
        // am - 5:30 pm".
        ShiftTime = string.Format("{0} - {1}", this.ShiftDetails.PlannedCheckInTime.ToString("h:mm tt").ToLower(), this.ShiftDetails.PlannedCheckOutTime.ToString("h:mm tt").ToLower());
        // The weekday name followed by the month and day in MM/dd form, using the current culture.
        ShiftDate = this.ShiftDetails.PlannedCheckInTime.ToString("dddd MM/dd");
        GetDirectionText = string.Format("{0} {1}", Localize.GetString("res_cand_jobtracker_getdirection"), ">");
        ClientName = this.ShiftDetails.EventName;
        // The shift carries interactivity as an int; chat and call are enabled only when it equals
        // the Enabled value of the interactivity enum.
        IsChatAndCallEnabled = this.ShiftDetails.IsinteractivityEnabled == (int)InteractivityConfig.Enabled;
        CreateMainItemSource();

        // Meal-break steps with no matching break add no template, so template positions can fall
        // behind step positions. This guard leaves NextActiveItem unchanged when the index is past
        // the end; with 5 templates and an index of 5 it is not set.
        if (TrackerTemplateItemSource != null && TrackerTemplateItemSource.Count > 0 && TrackerTemplateItemSource.Count > activeIndex)
        {
          NextActiveItem = TrackerTemplateItemSource[activeIndex];
        }
      }
    }

    // send location  preference status to server

    public void SendLocationPreference(bool status)
    {
      // Runs in the background and returns at once; callers cannot await the save. A failure is
      // only logged. true is sent as "1" and false as "0".
      Task.Run(async () =>
      {
        try
        {
          await ModelProfileService.Instance().SaveGeoLocationAllowedPreference(status == true ? "1" : "0");
        }
        catch (Exception ex)
        {
          Core.Logger.Log("SendLocationPreference", ex, AppLogLevel.Critical, ErrorInducedIn.Api);
        }
      });
    }

    public void SetIsViewSummaryVisible()
    {
      // DateTime.MinValue stands for "no check-out recorded", so the summary shows only after a
      // real check-out time is set.
      IsViewSummaryVisible = ShiftDetails != null && ShiftDetails.ActualCheckOutTime != DateTime.MinValue;
    }

    /// <summary>
    /// Crate Different job tracker item based on the step count
    /// and order
    /// </summary>
    public void CreateMainItemSource()
    {
      // A new collection replaces the old one, so bound views get a single property change instead
      // of many item events. Steps are handled in JobTrackerItemList order. RSVP, check-in,
      // check-out, get-paid and both rest-break kinds each append one template; a meal break
      // appends one only when its break is found. Action types not listed here append nothing.
      TrackerTemplateItemSource = new ObservableCollection<TrackerItemTemplate>();

      if (this.ShiftDetails != null && this.ShiftDetails.JobTrackerItemList != null && this.ShiftDetails.JobTrackerItemList.Count > 0)
      {
        foreach (var item in this.ShiftDetails.JobTrackerItemList)
        {
          switch (item.ActionType)
          {
            case YouTrackerActionType.RSVP:
              CreateRsvpTemplate(item);
              break;
            case YouTrackerActionType.CheckIn:
              CreateCheckInTemplate(item);
              break;
            case YouTrackerActionType.RestBreakPlanned:
              CreateRestBreakTemplate(item, YouTrackerActionType.RestBreakPlanned);
              break;
            case YouTrackerActionType.BreakInfo:
              CreateRestBreakTemplate(item, YouTrackerActionType.BreakInfo);
              break;
            case YouTrackerActionType.MealBreak:
              CreateMealBreakTemplate(item);
              break;
            case YouTrackerActionType.CheckOut:
              CreateCheckOutTemplate(item);
              break;
            case YouTrackerActionType.GetPaid:
              CreateGetPaidTemplate(item);
              break;
          }
        }
      }
    }

    private void CreateRsvpTemplate(JobTrackerTemplateBaseModel model)
    {

      // The template starts as not completed and not clickable; each status branch below adjusts
      // these, and a status not listed keeps the defaults.
      if (TrackerTemplateItemSource != null)
      {
        TrackerItemTemplate template = new TrackerItemTemplate();
        template.ShiftActionType = model.ActionType;
        template.ShiftStartDateTime = ShiftDetails.PlannedCheckInTime;
        // RSVP is the first row, so only its lower connector line is drawn.
        template.TopLineVisible = false;
        template.BottomLineVisible = true;
        template.TrackerIconSource = "ConfirmShiftIcon.png";
        template.ShiftActionText = Localize.GetString("res_cand_jobtracker_rsvp");
        template.IsCompleted = false;
        template.IsAnimationVisible = model.IsAnimationVisible;
        template.IsClickable = false;
        if (model.TrackerStatus == YouTrackerStatus.Completed)
        {
          // Shows when the RSVP was confirmed: month/day, then " @ ", then the lower-cased time,
          // for example "… @ 2:05 pm".
          template.ShiftTimeDetails = string.Format("{0} @ {1}", ShiftDetails.ConfirmedDate.ToString("M/dd"), Common.GetFormattedTime("h:mm tt", ShiftDetails.ConfirmedDate).ToLower());
          template.IsClickable = false;
          template.AnimationSource = "";
          template.IsCompleted = true;
          template.StatusFontAttribute = FontAttributes.Bold;
        }
        else if (model.TrackerStatus == YouTrackerStatus.NotApplicable)
        {
          template.ShiftTimeDetails = string.Empty;
          template.IsClickable = false;
          template.AnimationSource = "";
          template.IsCompleted = false;
        }
        else if (model.TrackerStatus == YouTrackerStatus.Upcoming)
        {
          template.ShiftTimeDetails = string.Format("{0} @ {1}", ShiftDetails.PlannedCheckInTime.ToString("M/dd"), Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckInTime).ToLower());
          template.IsClickable = false;
          template.AnimationSource = "";
          template.IsCompleted = false;
          // An upcoming RSVP swaps the action text for the "confirm before 24 hours" prompt and
          // shows the planned start.
          template.ShiftActionText = Localize.GetString("res_cand_jobtracker_confirm_before_24_hours");
        }
        else if (model.TrackerStatus == YouTrackerStatus.Active)
        {
          template.ShiftTimeDetails = string.Format("{0} @ {1}", ShiftDetails.PlannedCheckInTime.ToString("M/dd"), Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckInTime).ToLower());
          // An active RSVP becomes clickable only when the model asks for animation; without it
          // the row stays unclickable and gets no ripple source. The ripple file is chosen by
          // AnimationType, and any other type clears it.
          if (model.IsAnimationVisible)
          {
            template.IsClickable = true;
            template.IsCompleted = false;

            if (model.AnimationType == JobTrackerAnimationType.red)
            {
              template.AnimationSource = "Ripple_Red.json";
            }
            else if (model.AnimationType == JobTrackerAnimationType.Green)
            {
              template.AnimationSource = "Ripple_Green.json";
            }
            else
            {
              template.AnimationSource = "";
            }
          }
        }

        TrackerTemplateItemSource.Add(template);

      }

    }

    private void CreateCheckInTemplate(JobTrackerTemplateBaseModel model)
    {
      if (TrackerTemplateItemSource != null)
      {
        TrackerItemTemplate template = new TrackerItemTemplate();
        template.ShiftActionType = YouTrackerActionType.CheckIn;
        // Unlike the RSVP row, the check-in row stores the planned start in CheckInDateTime, not
        // in ShiftStartDateTime.
        template.CheckInDateTime = ShiftDetails.PlannedCheckInTime;
        template.TopLineVisible = true;
        template.BottomLineVisible = true;
        template.TrackerIconSource = "CheckInShiftIcon.png";
        template.ShiftActionText = Localize.GetString("res_cand_shift_checkin");
        template.IsCompleted = false;
        template.IsAnimationVisible = model.IsAnimationVisible;

        if (model.TrackerStatus == YouTrackerStatus.Completed)
        {
          // A completed check-in shows the actual check-in time; every other status shows the
          // planned start.
          template.ShiftTimeDetails = Common.GetFormattedTime("h:mm tt", ShiftDetails.ActualCheckInTime).ToLower();
          template.IsClickable = false;
          template.AnimationSource = "";
          template.IsCompleted = true;
          template.StatusFontAttribute = FontAttributes.Bold;
        }
        else if (model.TrackerStatus == YouTrackerStatus.NotApplicable)
        {
          template.ShiftTimeDetails = Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckInTime).ToLower();
          template.IsClickable = false;
          template.AnimationSource = "";
          template.IsCompleted = false;
        }
        else if (model.TrackerStatus == YouTrackerStatus.Active)
        {
          template.ShiftTimeDetails = Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckInTime).ToLower();
          // As with RSVP, an active check-in is clickable only when animation is visible.
          if (model.IsAnimationVisible)
          {
            template.IsClickable = true;
            template.IsCompleted = false;

            if (model.AnimationType == JobTrackerAnimationType.red)
            {
              template.AnimationSource = "Ripple_Red.json";
            }
            else if (model.AnimationType == JobTrackerAnimationType.Green)
            {
              template.AnimationSource = "Ripple_Green.json";
            }
            else
            {
              template.AnimationSource = "";
            }
          }
        }

        TrackerTemplateItemSource.Add(template);

      }
    }
    private void CreateRestBreakTemplate(JobTrackerTemplateBaseModel model, YouTrackerActionType breakType)
    {
      // The template is appended at the end even when no break matches model.BreakId; in that case
      // it goes in with default values.
      TrackerItemTemplate template = new TrackerItemTemplate();
      var breakModel = ShiftDetails.BreakDetails?.FirstOrDefault(x => x.BreakId == model.BreakId);
      if (breakModel != null)
      {
        template.BreakId = breakModel.BreakId;
        template.BreakCategory = breakModel.BreakCategory;
        template.BreakPaymentType = breakModel.BreakPaymentType;
        template.TopLineVisible = true;
        template.BottomLineVisible = true;
        template.TrackerIconSource = "RestBreakIcon.png";
        template.IsClickable = false;
        template.AnimationSource = "";
        // Rest-break rows never animate and never respond to taps, whatever the model's status.
        template.IsAnimationVisible = false;
        template.IsCompleted = false;
        if (breakType == YouTrackerActionType.RestBreakPlanned)
        {
          template.ShiftActionType = YouTrackerActionType.RestBreakPlanned;
          template.PlannedBreakCheckInDateTime = breakModel.PlannedBreakEndTime;
          template.PlannedBreakCheckOutDateTime = breakModel.PlannedBreakStartTime;
          template.IsCompleted = false;
          template.ShiftTimeDetails = string.Format("{0} {1}", Common.GetFormattedTime("h:mm tt", breakModel.PlannedBreakEndTime), Common.GetFormattedTime("h:mm tt", breakModel.PlannedBreakStartTime)).ToLower();
          template.ShiftActionText = Localize.GetString("res_cand_shift_restBreak");
          // For planned rest breaks, only the Completed status changes anything: the row turns
          // bold and is marked done.
          if (model.TrackerStatus == YouTrackerStatus.Completed)
          {
            template.StatusFontAttribute = FontAttributes.Bold;
            template.IsCompleted = true;
          }
        }
        else if (breakType == YouTrackerActionType.BreakInfo)
        {
          template.ShiftActionType = YouTrackerActionType.BreakInfo;
          // Shows the actual break length in minutes; an ActualBreakDuration of 30 gives "30 Min".
          template.ShiftTimeDetails = string.Format("{0} Min", breakModel.ActualBreakDuration.ToString());
          template.ShiftActionText = Localize.GetString("res_cand_jobtracker_break_text");
        }
      }
      TrackerTemplateItemSource.Add(template);
    }

    private void CreateMealBreakTemplate(JobTrackerTemplateBaseModel model)
    {
      if (TrackerTemplateItemSource != null)
      {
        TrackerItemTemplate template = new TrackerItemTemplate();
        // Unlike rest breaks, a meal break with no matching break adds nothing to the list.
        var breakModel = ShiftDetails.BreakDetails?.FirstOrDefault(x => x.BreakId == model.BreakId);
        if (breakModel != null)
        {
          template.ShiftActionType = model.ActionType;
          template.BreakId = breakModel.BreakId;
          template.BreakCategory = breakModel.BreakCategory;
          template.BreakPaymentType = breakModel.BreakPaymentType;
          template.PlannedBreakCheckInDateTime = breakModel.PlannedBreakEndTime;
          template.PlannedBreakCheckOutDateTime = breakModel.PlannedBreakStartTime;
          template.ShiftTimeDetails = string.Format("{0} {1}", Common.GetFormattedTime("h:mm tt", breakModel.PlannedBreakEndTime), Common.GetFormattedTime("h:mm tt", breakModel.PlannedBreakStartTime)).ToLower();
          template.TopLineVisible = true;
          template.BottomLineVisible = true;
          template.TrackerIconSource = "MealBreakIcon.png";
          template.ShiftActionText = Localize.GetString("res_cand_shift_mealBreak");
          template.IsCompleted = false;
          template.IsAnimationVisible = model.IsAnimationVisible;

          if (model.TrackerStatus == YouTrackerStatus.Completed)
          {
            // The first time uses the time format configured for the country, and the second uses
            // the fixed "h:mm tt"; the whole string is lower-cased.
            template.ShiftTimeDetails = string.Format("{0} {1}", Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.Time_Picker_Time_Format), breakModel.ActualBreakEndTime), Common.GetFormattedTime("h:mm tt", breakModel.ActualBreakStartTime)).ToLower();
            template.IsClickable = false;
            template.AnimationSource = "";
            template.IsCompleted = true;
            template.StatusFontAttribute = FontAttributes.Bold;
          }
          else if (model.TrackerStatus == YouTrackerStatus.NotApplicable)
          {
            template.ShiftTimeDetails = string.Format("{0} {1}", Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.Time_Picker_Time_Format), breakModel.PlannedBreakEndTime), Common.GetFormattedTime("h:mm tt", breakModel.PlannedBreakStartTime)).ToLower();
            template.IsClickable = false;
            template.AnimationSource = "";
            template.IsCompleted = false;
          }
          else if (model.TrackerStatus == YouTrackerStatus.Active)
          {
            template.ShiftTimeDetails = string.Format("{0} {1}", Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.Time_Picker_Time_Format), breakModel.PlannedBreakEndTime), Common.GetFormattedTime("h:mm tt", breakModel.PlannedBreakStartTime)).ToLower();
            if (model.IsAnimationVisible)
            {
              template.IsClickable = true;
              template.IsCompleted = false;

              if (model.AnimationType == JobTrackerAnimationType.red)
              {
                template.AnimationSource = "Ripple_Red.json";
              }
              else if (model.AnimationType == JobTrackerAnimationType.Green)
              {
                template.AnimationSource = "Ripple_Green.json";
              }
              else
              {
                template.AnimationSource = "";
              }
            }
          }
          TrackerTemplateItemSource.Add(template);

        }
      }
    }

    private void CreateCheckOutTemplate(JobTrackerTemplateBaseModel model)
    {
      if (TrackerTemplateItemSource != null)
      {
        TrackerItemTemplate template = new TrackerItemTemplate();
        // The check-out row's ShiftTimeDetails starts as the planned check-out time, and each
        // status branch below sets it again.
        template.ShiftActionType = model.ActionType;
        template.CheckOutDateTime = ShiftDetails.PlannedCheckInTime;
        template.ShiftTimeDetails = Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckOutTime).ToLower();
        template.TopLineVisible = true;
        template.BottomLineVisible = true;
        template.TrackerIconSource = "CheckOutIcon.png";
        template.ShiftActionText = Localize.GetString("res_cand_shift_checkOut");
        template.IsCompleted = false;
        template.IsAnimationVisible = model.IsAnimationVisible;

        if (model.TrackerStatus == YouTrackerStatus.Completed)
        {
          template.ShiftTimeDetails = Common.GetFormattedTime("h:mm tt", ShiftDetails.ActualCheckOutTime).ToLower();
          template.IsClickable = false;
          template.AnimationSource = "";
          template.IsCompleted = true;
          template.StatusFontAttribute = FontAttributes.Bold;
        }
        else if (model.TrackerStatus == YouTrackerStatus.NotApplicable)
        {
          template.ShiftTimeDetails = Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckOutTime).ToLower();
          template.IsClickable = false;
          template.AnimationSource = "";
          template.IsCompleted = false;
        }
        else if (model.TrackerStatus == YouTrackerStatus.Active)
        {
          template.ShiftTimeDetails = Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckOutTime).ToLower();
          // Unlike RSVP and check-in, an active check-out is clickable even when no animation is
          // shown; animation only picks the ripple file.
          template.IsClickable = true;
          template.IsCompleted = false;

          if (model.IsAnimationVisible)
          {
            if (model.AnimationType == JobTrackerAnimationType.red)
            {
              template.AnimationSource = "Ripple_Red.json";
            }
            else if (model.AnimationType == JobTrackerAnimationType.Green)
            {
              template.AnimationSource = "Ripple_Green.json";
            }
            else
            {
              template.AnimationSource = "";
            }
          }
        }

        TrackerTemplateItemSource.Add(template);

      }
    }

    private void CreateGetPaidTemplate(JobTrackerTemplateBaseModel model)
    {
      if (TrackerTemplateItemSource != null)
      {

        TrackerItemTemplate template = new TrackerItemTemplate();
        template.ShiftActionType = model.ActionType;
        // Get-paid is the last row, so only its upper connector line is shown.
        template.CheckOutDateTime = ShiftDetails.PlannedCheckOutTime;
        // Shows the payment date as month/day.
        template.ShiftTimeDetails = ShiftDetails.PaymentDate.ToString("M/dd");
        template.TopLineVisible = true;
        template.IsAnimationVisible = false;
        template.BottomLineVisible = false;
        template.TrackerIconSource = "GetPaidIcon.png";
        template.ShiftActionText = Localize.GetString("res_cand_jobtracker_getpaid");
        template.IsAnimationVisible = model.IsAnimationVisible;

        template.IsClickable = false;
        template.AnimationSource = "";
        // This final assignment means the get-paid row never animates, whatever the model
        // requested earlier.
        template.IsAnimationVisible = false;
        template.IsCompleted = false;
        if (model.TrackerStatus == YouTrackerStatus.Completed)
        {
          // Completed shows the "payment processing" text by default.
          template.IsClickable = true;
          template.AnimationSource = "";
          template.IsCompleted = true;
          template.ShiftActionText = Localize.GetString("res_cand_jobtracker_payment_processing_text");
          // Once the timesheet is APPROVED and the payment date has passed, the text is cleared
          // and the row turns bold to mark it as paid.
          if (ShiftDetails.TimesheetStatus == AssignmentStatus.APPROVED && ShiftDetails.PaymentDate < DateTime.Now)
          {
            template.ShiftActionText = string.Empty;
            template.StatusFontAttribute = FontAttributes.Bold;
          }
        }
        else if (model.TrackerStatus == YouTrackerStatus.NotApplicable)
        {
          template.IsClickable = false;
          template.AnimationSource = "";
          template.IsCompleted = false;
        }
        else if (model.TrackerStatus == YouTrackerStatus.Upcoming)
        {
          // Upcoming changes only the text; the row keeps the unclickable defaults set above.
          template.ShiftActionText = Localize.GetString("res_cand_jobtracker_payment_processing_text");
        }
        else if (model.TrackerStatus == YouTrackerStatus.Active && model.IsAnimationVisible)
        {
          template.IsClickable = true;
          template.IsCompleted = false;

          if (model.AnimationType == JobTrackerAnimationType.red)
          {
            template.AnimationSource = "Ripple_Red.json";
          }
          else if (model.AnimationType == JobTrackerAnimationType.Green)
          {
            template.AnimationSource = "Ripple_Green.json";
          }
          else
          {
            template.AnimationSource = "";
          }

        }

        TrackerTemplateItemSource.Add(template);

      }
    }

    /// <summary>
    /// Fetches reasons only while the list is null or empty. Once filled, later calls do nothing;
    /// if the service returns nothing, the list stays empty and the next call fetches again.
    /// </summary>
    public async Task GetWithdrawalReasons()
    {
      // check if view model already has the reasons
      if (WithdrawReasonsList == null || (WithdrawReasonsList != null && WithdrawReasonsList.Count == 0))
      {
        _reasonList = await ModelProfileService.Instance().GetCandidateShiftCancelReasons();
        if (WithdrawReasonsList == null)
        {
          WithdrawReasonsList = new ObservableCollection<WithdrawReasonModel>();
        }

        if (_reasonList != null && _reasonList.Count != 0)
        {
          foreach (var item in _reasonList)
          {
            WithdrawReasonModel modelReason = new WithdrawReasonModel();
            modelReason.WithdrawReasonText = item.description;
            modelReason.WithdrawReasonCode = item.code;
            // Every reason starts with the unselected radio image.
            modelReason.ImageSource = "radio_unselected_black.png";

            WithdrawReasonsList.Add(modelReason);
          }
        }
      }
    }
    /// <summary>
    /// Sends an RSVP response for the loaded shift: true confirms; false cancels with
    /// CanclelledReasonCode and CanclelledReasonText. With no ShiftDetails nothing is sent. On
    /// success it pulls new chat messages, rebuilds the tracker and updates the shift badge count,
    /// in that order.
    /// </summary>
    public async Task SendShiftConfirm(bool confirmOrCancel)
    {
      if (ShiftDetails != null)
      {
        ShiftConfirmRequest model = new ShiftConfirmRequest();
        int orderId = GetJobOrderIdFromBusiness();
        // A job order id of zero or less on the shift is logged, and the id from the business
        // layer for this timesheet is sent instead.
        if (ShiftDetails.JobOrderId <= 0)
        {
          Core.Logger.Log("Invalid job", $"Invalid JobOrderID in RSVP confirm, JobOrderId from Business:{orderId}, JoborderId from VM:{ShiftDetails.JobOrderId}, Time:{DateTime.Now}", AppLogLevel.Critical);
          model.jobOrderId = orderId;
        }
        else
        {
          model.jobOrderId = ShiftDetails.JobOrderId;
        }
        model.staffRequestId = ShiftDetails.StaffRequestId;
        model.timesheetId = ShiftDetails.TimesheetId;
        if (confirmOrCancel == true)
        {
          model.confirmationStatus = (int)ShiftStatus.Confirmed;
        }
        else
        {
          model.confirmationStatus = (int)ShiftStatus.Cancelled;
          model.reasonCode = this.CanclelledReasonCode;
          model.reasonText = this.CanclelledReasonText;
        }

        // The timestamp sent is the current time, adjusted by CalculateConfirmationTime when the
        // shift is more than 24 hours away.
        if (await TimeSheetService.Instance().ShiftConfirm(model, CalculateConfirmationTime(DateTime.Now)))
        {
          await ChatService.Instance().GetAllNewMessagesFromServer();
          CreateMainItemsList();
          ActiveCandidateDashboardService.Instance().SetValueOfShiftBadgeCount();
        }
      }
    }

    public void SubscribeToEvents()
    {
      // The chat service instance keeps a reference to this handler. Each subscribe must be
      // matched by UnsubscribeToEvents, or the view model keeps receiving events and stays
      // reachable; subscribing twice makes the handler run twice.
      ChatService.Instance().ChatListEvent += UpdateBadgeCount;
    }

    public void UnsubscribeToEvents()
    {
      ChatService.Instance().ChatListEvent -= UpdateBadgeCount;
    }

    public void UpdateBadgeCount(object sender, EventArgs e)
    {
      // Reads ShiftDetails.StaffRequestId, so ShiftDetails must be loaded before a chat event
      // arrives. When no dialog exists, the badge keeps its previous values.
      chatDialogModel = ChatService.Instance().GetChatDialogFoStaffRequestId(ShiftDetails.StaffRequestId);
      if (chatDialogModel != null)
      {
        BadgeCount = chatDialogModel.NewmessageCount.ToString();
        // The badge is hidden at zero, so a count of "0" is set but not shown.
        IsBadgeVisible = chatDialogModel.NewmessageCount > 0;
      }
    }

    private int GetJobOrderIdFromBusiness()
    {
      return TimeSheetService.Instance().GetJobOderIdForTimeSheet(TimeShetId);
    }

    /// <summary>
    /// Submits a check-in only (the label passed is "Check-in") and rebuilds the tracker when the
    /// service reports success.
    /// </summary>
    public async Task UpdateMyShiftCheckInCheckOutTime(DateTime checkInTime, Location location)
    {
      MyShiftsCheckInCheckOut model = new MyShiftsCheckInCheckOut();

      string profileID = Settings.getSettings(Constants.CandidateId);
      if (!String.IsNullOrEmpty(profileID))
      {
        // Convert.ToInt32 throws FormatException when the stored candidate id is not numeric.
        model.candidateId = Convert.ToInt32(profileID);
      }
      else
      {
        model.candidateId = 1;
      }

      model.checkInTime = checkInTime;
      model.date = ShiftDetails.PlannedCheckInTime;
      model.staffRequestId = ShiftDetails.StaffRequestId;
      model.AssignmentId = ShiftDetails.TimesheetId;
      model.jobOrderID = ShiftDetails.JobOrderId;
      model.Phase = 1;

      if (await DraveRel.Candidate.Business.TimeSheetService.Instance().CheckInCheckOutTimeSheet(model, "Check-in", ShiftDetails.TimesheetId, location))
      {
        CreateMainItemsList();
      }
    }

    /// <summary>
    /// Saves a break entered by the user for the given template. Null arguments do nothing. The
    /// tracker is rebuilt only when the service reports success.
    /// </summary>
    public async Task UpdateBreakDetails(ShiftBreakTime shiftBreak, TrackerItemTemplate template)
    {
      if (shiftBreak != null && template != null)
      {
        SaveBreakRequestModel request = new SaveBreakRequestModel();
        request.BreakId = template.BreakId;
        request.BreakCategory = template.BreakCategory;
        request.BreakType = template.BreakPaymentType;
        // Counts whole minutes, dropping any remainder: a break from 12:00:00 to 12:29:50 is sent
        // as 29.
        request.BreakDuration = (int)(shiftBreak.BreakEnd - shiftBreak.BreakStart).TotalMinutes;
        // The entered break start and end are sent as the actual start and end.
        request.ActualBreakStartTime = shiftBreak.BreakStart;
        request.ActualBreakEndTime = shiftBreak.BreakEnd;
        if (await TimeSheetService.Instance().SaveBreakDetails(request, ShiftDetails.TimesheetId))
        {
          CreateMainItemsList();
        }
      }
    }

    /// <summary>
    /// Returns the first failing rule as a code that IsCheckOutTimeValid turns into an alert: 2
    /// means check-out in the future, 3 means check-in after check-out, 4 means both have the same
    /// time of day, and 5 means more than 840 minutes (14 hours) apart. 0 means all rules pass.
    /// </summary>
    public int CheckIfValidCheckInCheckOutTime()
    {
      if (ShiftDetails.ActualCheckOutTime > DateTime.Now)
      {
        return 2;
      }

      if (ShiftDetails.ActualCheckInTime > ShiftDetails.ActualCheckOutTime)
      {
        return 3;
      }

      // Compares time of day only, so a check-in at 9:00 and a check-out at 9:00 the next day
      // returns 4 here, before the 14-hour rule would return 5.
      if (ShiftDetails.ActualCheckInTime.TimeOfDay == ShiftDetails.ActualCheckOutTime.TimeOfDay)
      {
        return 4;
      }

      // Example: 8:00 to 22:01 is 841 minutes, which is over the limit, so 5 is returned; 8:00 to
      // 22:00 passes.
      if ((ShiftDetails.ActualCheckOutTime - ShiftDetails.ActualCheckInTime).TotalMinutes > 840)
      {
        return 5;
      }

      return 0;
    }

    public bool CheckIfvalidDate()
    {
      // True only when check-in and check-out fall on the same calendar date; IsCheckOutTimeValid
      // asks the user to confirm when they do not.
      return ShiftDetails.ActualCheckInTime.Date == ShiftDetails.ActualCheckOutTime.Date;
    }

    public bool CheckIfValidDurationIncludingBreak()
    {
      // On failure it also broadcasts the invalid-break notification through MessagingCenter, so a
      // subscriber can show the message; this method shows no alert itself.
      if (!CheckIfBreakIsValid())
      {
        MessagingCenter.Send(this, MessageBusConstants.InvalidBreaktimeNotification);
        return false;
      }
      return true;
    }

    /// <summary>
    /// For an unpaid break, a worked span that is positive but no longer than BreakTime is
    /// rejected. Example: BreakTime 30 minutes and a worked span of 25 minutes returns false. A
    /// zero or negative span, or any paid break, returns true.
    /// </summary>
    public bool CheckIfBreakIsValid()
    {
      var diff = CalculateTotalDurationinDateTime();
      if (!ShiftDetails.BreakPaid)
      {
        if (diff > TimeSpan.Zero && diff <= ShiftDetails.BreakTime)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
      return true;
    }

    public TimeSpan CalculateTotalDurationinDateTime()
    {
      // Negative when check-out is earlier than check-in; no clamping is done.
      return ShiftDetails.ActualCheckOutTime - ShiftDetails.ActualCheckInTime;
    }

    public async Task<ClientRatingDetails> SubmitTimeSheetAsync(Location location)
    {
      // Builds the approval request from the current ShiftDetails, sends it with the check-out
      // location, and on success updates local state and returns the data for the client rating. A
      // null service response returns null. Exceptions are logged and thrown on to the caller.
      ShiftSubmitForApproval shiftSubmitData = new ShiftSubmitForApproval { BreakDetails = new List<ShiftBreakRequestModel>() };
      shiftSubmitData.AssignmentId = ShiftDetails.TimesheetId;
      shiftSubmitData.staffRequestID = ShiftDetails.StaffRequestId;
      shiftSubmitData.jobOrderID = ShiftDetails.JobOrderId;
      // Setting the actual check in/out time 1 second later than planned if they are equal.
      shiftSubmitData.checkInTime = ShiftDetails.ActualCheckInTime == ShiftDetails.PlannedCheckInTime ? ShiftDetails.PlannedCheckInTime.Add(TimeSpan.FromSeconds(1)) : ShiftDetails.ActualCheckInTime;
      shiftSubmitData.checkOutTime = ShiftDetails.ActualCheckOutTime == ShiftDetails.PlannedCheckOutTime ? ShiftDetails.PlannedCheckOutTime.Add(TimeSpan.FromSeconds(1)) : ShiftDetails.ActualCheckOutTime;
      shiftSubmitData.TipAmount = ShiftDetails.TipReceived;
      shiftSubmitData.assignedCandidateID = Convert.ToInt32(Settings.getSettings(Constants.CandidateId));
      // Converting the current time to a string and back in the current culture drops fractions of
      // a second.
      shiftSubmitData.assignmentDate = DateTime.Parse(DateTime.Now.ToString());
      shiftSubmitData.IsBreakPaid = ShiftDetails.BreakPaid;
      shiftSubmitData.BreakDuration = ShiftDetails.PlannedBreakDuration;
      shiftSubmitData.StateCode = ShiftDetails.StateCode;

      // Each break is sent with its category and planned times, and with actual times where they
      // apply.
      if (ShiftDetails.BreakDetails != null && ShiftDetails.BreakDetails.Count > 0)
      {
        foreach (var item in ShiftDetails.BreakDetails)
        {
          var model = new ShiftBreakRequestModel
          {
            Type = item.BreakCategory,
            PlannedBreakCheckInTime = item.PlannedBreakEndTime == DateTime.MinValue ? DateTimeOffset.MinValue : item.PlannedBreakEndTime,
            PlannedBreakCheckOutTime = item.PlannedBreakStartTime == DateTime.MinValue ? DateTimeOffset.MinValue : item.PlannedBreakStartTime
          };

          // Only meal breaks get special handling; other categories always send their recorded
          // actual times.
          if (item.BreakCategory == BreakType.MealBreak)
          {
            if (ShiftDetails.ActualCheckOutTime < item.PlannedBreakEndTime)
            {
              // candidate submitted before planned meal break
              model.ActualBreakCheckInTime = DateTimeOffset.MinValue;
              model.ActualBreakCheckOutTime = DateTimeOffset.MinValue;
            }
            else
            {
              model.ActualBreakCheckInTime = item.ActualBreakEndTime == DateTime.MinValue ? DateTimeOffset.MinValue : item.ActualBreakEndTime;
              model.ActualBreakCheckOutTime = item.ActualBreakStartTime == DateTime.MinValue ? DateTimeOffset.MinValue : item.ActualBreakStartTime;
            }
          }
          else
          {
            model.ActualBreakCheckInTime = item.ActualBreakEndTime == DateTime.MinValue ? DateTimeOffset.MinValue : item.ActualBreakEndTime;
            model.ActualBreakCheckOutTime = item.ActualBreakStartTime == DateTime.MinValue ? DateTimeOffset.MinValue : item.ActualBreakStartTime;
          }
          model.Editable = item.Editable;
          shiftSubmitData.BreakDetails.Add(model);
        }
      }

      try
      {
        var submitResponseDetails = await TimeSheetService.Instance().SubmitForApproval(shiftSubmitData, location);
        if (submitResponseDetails != null)
        {
          // CreateMainItemsList replaces ShiftDetails with a freshly loaded object, so the
          // earnings and status overrides below must come after it, or the reload would discard
          // them. The view summary flag is computed from the reloaded shift.
          CreateMainItemsList();
          SetIsViewSummaryVisible();
          TimeSheetService.Instance().UpdateLogicalCheckInAndCheckout(ShiftDetails.TimesheetId, shiftSubmitData);
          ShiftDetails.EstimatedCost = submitResponseDetails.totalEarnings;
          ShiftDetails.TotalEarning = submitResponseDetails.totalEarnings;
          ShiftDetails.TimesheetStatus = AssignmentStatus.SUBMITTED;
          // Uses the invariant culture, so 245.5 is shown as "$245.5" with a dot separator
          // whatever the device locale.
          EstimatedWage = "$" + Math.Round(ShiftDetails.TotalEarning, 2).ToString(System.Globalization.CultureInfo.InvariantCulture);

          return new ClientRatingDetails
          {
            ClientId = submitResponseDetails.clientId,
            PlannerId = submitResponseDetails.plannerId,
            IsAllShiftSubmitted = submitResponseDetails.isAllShiftSubmitted,
            CandidateId = Convert.ToInt32(ShiftDetails.CandidateId),
            JobOrderId = ShiftDetails.JobOrderId,
            ClientName = ShiftDetails.ClientName
          };
        }
      }
      catch (Exception ex)
      {
        Core.Logger.Log("JobTrackerVM", ex, AppLogLevel.Fatal, ErrorInducedIn.CodeReview, false, "", "SubmitTimeSheetAsync");
        throw ex;
      }

      return null;
    }

    public async Task RefreshShifts()
    {
      try
      {
        // Reloads shift data as of now; failures are logged and not passed on.
        await TimeSheetService.Instance().ReloadShiftsData(DateTime.Now);
      }
      catch (Exception ex)
      {
        Core.Logger.Log("Ignored Exception", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
      }
    }

    public DateTime CalculateCheckInTime(TimeSpan checkInTime)
    {
      DateTime combinedCheckInTime;

      // Always uses the planned start date: with a planned start on the evening of one day, a
      // picked time of 1:00 gives 1:00 am on that same date, not the next day.
      return combinedCheckInTime = ShiftDetails.PlannedCheckInTime.Date + checkInTime;
    }

    /// <summary>
    /// Turns a picked check-out time of day into a full date-time relative to the planned shift and
    /// actual check-in. A result that is negative or more than 14 hours after the actual check-in
    /// is logged but still returned.
    /// </summary>
    public DateTime CalculateCheckoutTime(TimeSpan checkoutTime)
    {
      DateTime combinedCheckOutTime;
      TimeSpan SecondLastTime = new TimeSpan(0, 23, 59, 59);

      // Early check-in branch. On the same date the planned date is used. When check-in was on the
      // previous day, a picked time earlier than the check-in time of day lands on the planned
      // date, otherwise on the day before. Example: planned 00:10, checked in at 23:55 the day
      // before; picking 08:00 gives the planned date at 08:00, and picking 23:58 gives the
      // previous day at 23:58.
      if (ShiftDetails.ActualCheckInTime < ShiftDetails.PlannedCheckInTime)
      {
        if (ShiftDetails.ActualCheckInTime.Date == ShiftDetails.PlannedCheckInTime.Date)
        {
          combinedCheckOutTime = ShiftDetails.PlannedCheckInTime.Date.Add(checkoutTime);
        }
        else
        {
          if (checkoutTime < ShiftDetails.ActualCheckInTime.TimeOfDay)
          {
            combinedCheckOutTime = ShiftDetails.PlannedCheckInTime.Date.Add(checkoutTime);
          }
          else
          {
            combinedCheckOutTime = ShiftDetails.PlannedCheckInTime.Date.AddDays(-1).Add(checkoutTime);
          }
        }
      }
      else
      {
        // Overnight plan: a pick from the planned start time of day through 23:59:59 stays on the
        // start date, anything earlier goes to the end date. With a plan of 22:00 to 06:00, 23:30
        // lands on the first day and 05:45 on the second.
        if (ShiftDetails.PlannedCheckInTime.Date != ShiftDetails.PlannedCheckOutTime.Date)
        {
          if (checkoutTime >= ShiftDetails.PlannedCheckInTime.TimeOfDay && checkoutTime <= SecondLastTime)
          {
            combinedCheckOutTime = ShiftDetails.PlannedCheckInTime.Date.Add(checkoutTime);
          }
          else
          {
            combinedCheckOutTime = ShiftDetails.PlannedCheckOutTime.Date.Add(checkoutTime);
          }
        }
        else
        {
          if (ShiftDetails.PlannedCheckInTime.Date == ShiftDetails.PlannedCheckOutTime.Date)
          {
            // Same-day plan: a pick earlier than the planned start is taken as past midnight. With
            // a plan of 9:00 to 17:00, picking 01:00 gives 1:00 am the next day.
            if (checkoutTime < ShiftDetails.PlannedCheckInTime.TimeOfDay)
            {
              combinedCheckOutTime = ShiftDetails.PlannedCheckOutTime.Date.AddDays(1).Add(checkoutTime);
            }
            else
            {
              combinedCheckOutTime = ShiftDetails.PlannedCheckOutTime.Date.Add(checkoutTime);
            }
          }
          else
          {
            combinedCheckOutTime = ShiftDetails.PlannedCheckOutTime.Date.Add(checkoutTime);
          }
        }
      }
      double shiftduration = combinedCheckOutTime.Subtract(ShiftDetails.ActualCheckInTime).TotalHours;
      if (shiftduration < 0 || shiftduration > 14)
      {
        Core.Logger.Log("ShiftCheckOutTimeLog", $"Shift Issue :- ActualCheckIn :- {(DateTimeOffset)ShiftDetails.ActualCheckInTime}:- ActualCheckOut :-{(DateTimeOffset)combinedCheckOutTime}" +
        $":- PlannedCheckIn :-{ShiftDetails.PlannedCheckInTimeForLogging}" +
        $":- PlannedCheckOut :-{ShiftDetails.PlannedCheckOutTimeForLogging}:- OriginalDate:-{DateTimeOffset.Now}" +
        $":- TimesheetId :-{ShiftDetails.TimesheetId}:- ClientName :-{ShiftDetails.ClientName}:- Shift Duration :- {shiftduration}", AppLogLevel.Exception, ErrorInducedIn.Code);
      }
      return combinedCheckOutTime;
    }

    /// <summary>
    /// Within 24 hours of the planned start (or after it) the confirm time is returned as is.
    /// Otherwise the shift's date is combined with the confirm time of day. For a shift three days
    /// away confirmed at 14:20, the result is the shift date at 14:20.
    /// </summary>
    public DateTime CalculateConfirmationTime(DateTime confirmTime)
    {
      if ((ShiftDetails.PlannedCheckInTime - confirmTime).TotalHours <= 24)
      {
        return confirmTime;
      }
      else
      {
        return ShiftDetails.PlannedCheckInTime.Date + confirmTime.TimeOfDay;
      }
    }

    public bool IsMealBreakInputValid(ShiftBreakTime mealBreakInputTime, TrackerItemTemplate template)
    {
      // Only meal-break templates may be checked here; any other category throws instead of
      // returning false.
      if (template.BreakCategory != BreakType.MealBreak)
      {
        throw new InvalidOperationException("Attempting to validate meal break time on an item that is not a meal");
      }

      // Meal breaks are sorted by PlannedBreakEndTime, so "previous" below means the meal break
      // just before this one in that order.
      var breaksOrdered = ShiftDetails.BreakDetails.Where(x => x.BreakCategory == BreakType.MealBreak)
          .OrderBy(x => x.PlannedBreakEndTime)
          .ToList();

      var breakModel = breaksOrdered.FirstOrDefault(x => x.BreakId == template.BreakId);

      var startTime = mealBreakInputTime.BreakStart;
      var endTime = mealBreakInputTime.BreakEnd;

      // Rules are checked in order, and the first failure returns false. The alert is not awaited,
      // so the method returns while the alert is still on screen.
      if (startTime > DateTime.Now)
      {
        Application.Current.MainPage.DisplayAlert("Invalid meal start time", "Meal break start time cannot be in the future", "Ok");
        return false;
      }

      if (endTime > DateTime.Now)
      {
        Application.Current.MainPage.DisplayAlert("Invalid meal end time", "Meal break end time cannot be in the future", "Ok");
        return false;
      }

      if (endTime <= ShiftDetails.ActualCheckInTime)
      {
        Application.Current.MainPage.DisplayAlert("Invalid meal end time", "Meal break end time cannot be before shift check in", "Ok");
        return false;
      }

      if (startTime <= ShiftDetails.ActualCheckInTime)
      {
        Application.Current.MainPage.DisplayAlert("Invalid meal start time", "Meal break start time cannot be before shift check in", "Ok");
        return false;
      }

      if (endTime <= startTime)
      {
        Application.Current.MainPage.DisplayAlert("Invalid meal end time", "Meal break end time must be after the break stop time", "Ok");
        return false;
      }

      if (breaksOrdered.Count > 0)
      {
        // When the template's break is not found, IndexOf returns -1 and the previous-break rules
        // are skipped; the first break in order has no previous break either.
        var mealBreakModelIndexInJobDetails = breaksOrdered.IndexOf(breakModel);
        if (mealBreakModelIndexInJobDetails > 0)
        {
          var previousMealBreak = breaksOrdered[mealBreakModelIndexInJobDetails - 1];
          // Both bounds are compared with the previous meal break's ActualBreakStartTime.
          if (startTime < previousMealBreak.ActualBreakStartTime)
          {
            Application.Current.MainPage.DisplayAlert("Invalid meal start time", "Meal break start time must be later than your previous meal break's end time", "Ok");
            return false;
          }

          if (endTime < previousMealBreak.ActualBreakStartTime)
          {
            Application.Current.MainPage.DisplayAlert("Invalid meal end time", "Meal break end time must be later than your previous meal break's end time", "Ok");
            return false;
          }
        }
      }

      return true;
    }

    public bool IsCheckInTimeValid(DateTime plannedCheckInTime, DateTime checkInTime)
    {
      // Any check-in time at or before now and no more than 15 minutes before the planned start
      // passes; late check-ins are not limited.
      if (checkInTime > DateTime.Now)
      {
        Application.Current.MainPage.DisplayAlert("Invalid check in time", "The check in time cannot be in the future.", "Ok");
        return false;
      }

      // Example: planned 9:00; 8:45 gives -15, which is not below -15, so it passes, while 8:44
      // gives -16 and is rejected.
      if ((checkInTime - plannedCheckInTime).TotalMinutes < -15)
      {
        Application.Current.MainPage.DisplayAlert("Invalid check in time", "You may not check in more than 15 minutes prior to your shift.", "Ok");
        return false;
      }

      return true;
    }

    /// <summary>
    /// The rules run on ShiftDetails' actual check-in and check-out times; the checkOutTime
    /// argument is used only in the final meal-break rule. The order is the code rules with alerts,
    /// then the different-date confirmation, then the unpaid break rule, then the meal break.
    /// </summary>
    public async Task<bool> IsCheckOutTimeValid(DateTime checkOutTime)
    {
      switch (CheckIfValidCheckInCheckOutTime())
      {
        case 2:
          await AlertHelper.DisplayAlert(string.Empty, Localize.GetString("res_cand_dashboard_futurecheckouttimeprompt"), Localize.GetString("res_can_chat_erroralertOk"));
          // A future check-out is cleared back to MinValue, which also hides the view summary on
          // its next evaluation.
          ShiftDetails.ActualCheckOutTime = DateTime.MinValue;
          return false;
        case 3:
          await AlertHelper.DisplayAlert(string.Empty, Localize.GetString("res_cand_jobtracker_checkincheckoutvalidation"), Localize.GetString("res_can_chat_erroralertOk"));
          return false;
        case 4:
          await AlertHelper.DisplayAlert(string.Empty, Localize.GetString("res_cand_jobtracker_checkincheckoutequalityvalidation"), Localize.GetString("res_can_chat_erroralertOk"));
          return false;
        case 5:
          await AlertHelper.DisplayAlert(string.Empty, Localize.GetString("res_can_timesheet_CheckoutHourvalidation"), Localize.GetString("res_can_chat_erroralertOk"));
          return false;
      }
      bool isInvalidate = !CheckIfvalidDate();
      if (isInvalidate)
      {
        // Answering yes to the different-date prompt accepts the times; no rejects them.
        isInvalidate = !(await AlertHelper.DisplayAlert(string.Empty, Localize.GetString("res_cand_dashboard_priorcheckouttimeprompt"), Localize.GetString("res_can_yes"), Localize.GetString("res_can_profile_availability_applyall_alert_no")));
      }

      // if any of those invalidate cases were valid, prompt and return invalid otherwise confirm valid.
      if (isInvalidate)
      {
        return false;
      }

      else if (!CheckIfValidDurationIncludingBreak())
      {
        return false;
      }

      // Only the last meal break in BreakDetails order is checked; a shift without meal breaks
      // passes here.
      var mealBreak = ShiftDetails?.BreakDetails?.LastOrDefault(x => x.BreakCategory == BreakType.MealBreak);
      if (mealBreak == null)
      {
        return true;
      }

      // Check-out must be strictly after that meal break's ActualBreakStartTime.
      if (checkOutTime <= mealBreak.ActualBreakStartTime)
      {
        await AlertHelper.DisplayAlert("Invalid meal start time", $"Check in time must be later than the end of your meal break ({mealBreak.ActualBreakStartTime:h:mm tt}).", "Ok");
        return false;
      }

      return true;
    }

    /// <summary>
    /// Shared lookup for the loading-page messages and the photo picker button labels.
    /// </summary>
    private static readonly ICustomResourceManager ResourceManager = DraveRel.Resources.CustomResourceManager.Instance;

    /// <summary>
    /// Used only to read the location permission status when choosing the mismatch reason for a
    /// location page.
    /// </summary>
    private readonly ILocationService _locationService;
    /// <summary>
    /// Sent with the check-in and with the timesheet submission at the end of the mismatch flows.
    /// </summary>
    protected internal Location ActualCheckInLocation { get; set; }
    protected internal Location ActualCheckOutLocation { get; set; }

    /// <summary>
    /// These flags decide which survey steps run and whether a time-mismatch page chains on to a
    /// location-mismatch page.
    /// </summary>
    protected internal bool HasCheckInTimeMismatch { get; set; }
    protected internal bool HasCheckInLocationMismatch { get; set; }
    protected internal bool HasCheckOutTimeMismatch { get; set; }
    protected internal bool HasCheckOutLocationMismatch { get; set; }

    #region CheckInTimeMismatchReason

    /// <summary>
    /// The onsite manager and hours-worked fields are shared between the time and location flows of
    /// the same phase, so a value entered on one page is reused by the other.
    /// </summary>
    private IValidatableObject<string> _checkInTimeMismatchReason = new ValidatableObject<string>();
    private IValidatableObject<string> _checkInLocationMismatchReason = new ValidatableObject<string>();
    private IValidatableObject<string> _checkInOnsiteManager = new ValidatableObject<string>();
    private IValidatableObject<string> _checkOutTimeMismatchReason = new ValidatableObject<string>();
    private IValidatableObject<string> _checkOutLocationMismatchReason = new ValidatableObject<string>();
    private IValidatableObject<string> _checkOutOnsiteManager = new ValidatableObject<string>();
    private IValidatableObject<string> _checkOutHoursWorked = new ValidatableObject<string>();

    /// <summary>
    /// AddValidationRules adds no rules to the photo proofs; their Validate result depends only on
    /// ValidatableObject's own behaviour.
    /// </summary>
    public IValidatableObject<MediaFile> CheckInLocationMismatchPhotoProof { get; set; } = new ValidatableObject<MediaFile>();
    public IValidatableObject<MediaFile> CheckOutLocationMismatchPhotoProof { get; set; } = new ValidatableObject<MediaFile>();
    public IValidatableObject<MediaFile> CheckInTimeMismatchPhotoProof { get; set; } = new ValidatableObject<MediaFile>();
    public IValidatableObject<MediaFile> CheckOutTimeMismatchPhotoProof { get; set; } = new ValidatableObject<MediaFile>();

    public IValidatableObject<string> CheckInTimeMismatchReason
    {
      get { return _checkInTimeMismatchReason; }
      set
      {
        if (_checkInTimeMismatchReason != value)
        {
          _checkInTimeMismatchReason = value;
          OnPropertyChanged(nameof(CheckInTimeMismatchReason));
        }
      }
    }

    public IValidatableObject<string> CheckInLocationMismatchReason
    {
      get { return _checkInLocationMismatchReason; }
      set
      {
        if (_checkInLocationMismatchReason != value)
        {
          _checkInLocationMismatchReason = value;
          OnPropertyChanged(nameof(CheckInLocationMismatchReason));
        }
      }
    }

    public IValidatableObject<string> CheckInOnsiteManager
    {
      get { return _checkInOnsiteManager; }
      set
      {
        if (_checkInOnsiteManager != value)
        {
          _checkInOnsiteManager = value;
          OnPropertyChanged(nameof(CheckInOnsiteManager));
        }
      }
    }

    public IValidatableObject<string> CheckOutTimeMismatchReason
    {
      get { return _checkOutTimeMismatchReason; }
      set
      {
        if (_checkOutTimeMismatchReason != value)
        {
          _checkOutTimeMismatchReason = value;
          OnPropertyChanged(nameof(CheckOutTimeMismatchReason));
        }
      }
    }

    public IValidatableObject<string> CheckOutLocationMismatchReason
    {
      get { return _checkOutLocationMismatchReason; }
      set
      {
        if (_checkOutLocationMismatchReason != value)
        {
          _checkOutLocationMismatchReason = value;
          OnPropertyChanged(nameof(CheckOutLocationMismatchReason));
        }
      }
    }

    public IValidatableObject<string> CheckOutOnsiteManager
    {
      get { return _checkOutOnsiteManager; }
      set
      {
        if (_checkOutOnsiteManager != value)
        {
          _checkOutOnsiteManager = value;
          OnPropertyChanged(nameof(CheckOutOnsiteManager));
        }
      }
    }

    public IValidatableObject<string> CheckOutHoursWorked
    {
      get { return _checkOutHoursWorked; }
      set
      {
        if (_checkOutHoursWorked != value)
        {
          _checkOutHoursWorked = value;
          OnPropertyChanged(nameof(CheckOutHoursWorked));
        }
      }
    }

    /// <summary>
    /// Marks each string mismatch field required, with a single not-empty rule whose message the
    /// page shows.
    /// </summary>
    private void AddValidationRules()
    {
      CheckInTimeMismatchReason.IsRequired = true;
      CheckInTimeMismatchReason.Validations = new ValidationRulesCollection<string>
      {
        new NotEmptyValidationRule($"Please enter a reason for the time adjustment")
      };

      CheckInOnsiteManager.IsRequired = true;
      CheckInOnsiteManager.Validations = new ValidationRulesCollection<string>
      {
        new NotEmptyValidationRule($"Please enter the onsite manager's name")
      };

      CheckOutTimeMismatchReason.IsRequired = true;
      CheckOutTimeMismatchReason.Validations = new ValidationRulesCollection<string>
      {
        new NotEmptyValidationRule($"Please enter a reason for the time adjustment")
      };

      CheckOutOnsiteManager.IsRequired = true;
      CheckOutOnsiteManager.Validations = new ValidationRulesCollection<string>
      {
        new NotEmptyValidationRule($"Please enter the onsite manager's name")
      };

      CheckOutHoursWorked.IsRequired = true;
      CheckOutHoursWorked.Validations = new ValidationRulesCollection<string>
      {
        new NotEmptyValidationRule($"Please enter the hours worked in this shift")
      };

      CheckInLocationMismatchReason.IsRequired = true;
      CheckInLocationMismatchReason.Validations = new ValidationRulesCollection<string>
      {
        new NotEmptyValidationRule($"Please enter a reason for the location mismatch")
      };

      CheckInOnsiteManager.IsRequired = true;
      CheckInOnsiteManager.Validations = new ValidationRulesCollection<string>
      {
        new NotEmptyValidationRule($"Please enter the onsite manager's name")
      };

      CheckOutLocationMismatchReason.IsRequired = true;
      CheckOutLocationMismatchReason.Validations = new ValidationRulesCollection<string>
      {
        new NotEmptyValidationRule($"Please enter a reason for the location mismatch")
      };

      CheckOutOnsiteManager.IsRequired = true;
      CheckOutOnsiteManager.Validations = new ValidationRulesCollection<string>
      {
        new NotEmptyValidationRule($"Please enter the onsite manager's name")
      };

      CheckOutHoursWorked.IsRequired = true;
      CheckOutHoursWorked.Validations = new ValidationRulesCollection<string>
      {
        new NotEmptyValidationRule($"Please enter the hours worked in this shift")
      };
    }

    /// <summary>
    /// Expression-bodied, so each read of the property creates a new Command.
    /// </summary>
    public ICommand FinishCheckInLocationMismatchCommand => new Command(async () => await FinishCheckInLocationMismatchAsync());

    /// <summary>
    /// Runs when the check-in location page is submitted. If the time page was shown first, it is
    /// still under this page on the modal stack, so with a time mismatch two pops close both pages
    /// before the check-in is sent. The loading page is hidden and IsLoading cleared after success
    /// and after a handled error alike.
    /// </summary>
    private async Task FinishCheckInLocationMismatchAsync()
    {
      // All checks run before they are combined, so every invalid field shows its error at once.
      var isMismatchReasonValid = CheckInLocationMismatchReason.Validate();
      var isOnsiteManagerValid = CheckInOnsiteManager.Validate();
      var isPhotoProofValid = CheckInLocationMismatchPhotoProof.Validate();
      // Non-short-circuit & keeps all three Validate calls, rather than stopping at the first
      // invalid field.
      if (!(isMismatchReasonValid & isOnsiteManagerValid & isPhotoProofValid))
      {
        // A missing photo has no text field to show its error, so the upload state switches to
        // Error instead.
        if (!CheckInLocationMismatchPhotoProof.IsValid)
        {
          MismatchImageProofUploadState = UploadStateEnum.Error;
        }
        return; // not all fields are valid
      }

      try
      {
        if (HasCheckInTimeMismatch)
        {
          await _loadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingTimeMismatch"));
          await Navigation.PopModalAsync();

          // The time survey is sent before the location survey, and both are sent before the
          // check-in.
          await SubmitCheckInTimeMismatchDataAsync(CheckInTimeMismatchReason.Value, CheckInOnsiteManager.Value, CheckInTimeMismatchPhotoProof.Value);
        }

        await _loadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingLocationMismatch"));
        await Navigation.PopModalAsync();

        await SubmitCheckInLocationMismatchDataAsync(CheckInLocationMismatchReason.Value, CheckInOnsiteManager.Value, CheckInLocationMismatchPhotoProof.Value);

        await _loadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingCheckIn"));
        // Checks in with the recorded actual time and location; the tracker is rebuilt only on
        // success.
        await UpdateMyShiftCheckInCheckOutTime(ShiftDetails.ActualCheckInTime, ActualCheckInLocation);
      }
      catch (Exception ex)
      {
        Core.Logger.Log(HasCheckInLocationMismatch ? "Mismatch Time & Location Check In" : "Mismatch Time Check In", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
        await AlertHelper.DisplayAlert("Check in error", "An error occurred while checking in. Please try again.", "Ok", ex);
      }
      IsLoading = false;
      await _loadingPageService.HideLoadingPageAsync();
    }

    private async Task SubmitCheckInLocationMismatchDataAsync(string mismatchReason, string onsiteManager, MediaFile photoProof)
    {
      // A null photo produces a null SurveyDocument, because CreateImageRequest returns null for
      // null input.
      TimesheetGeostampSurveyRequest request = new TimesheetGeostampSurveyRequest()
      {
        TimesheetId = ShiftDetails.TimesheetId,
        CandidateId = ShiftDetails.CandidateId,
        SurveyType = TimesheetGeostampSurveyTypeEnum.LocationMismatch,
        Phase = TimesheetGeostampPhaseEnum.CheckIn,
        MismatchReason = mismatchReason,
        ManagerName = onsiteManager,
        SurveyDocument = CreateImageRequest(photoProof)
      };

      await DraveRel.Candidate.Business.TimeSheetService.Instance().SubmitMismatchSurveyAsync(request);
    }

    public ICommand FinishCheckOutLocationMismatchCommand => new Command(async () => await FinishCheckOutLocationMismatchAsync());

    /// <summary>
    /// Same sequence as the check-in location flow, but hours worked is also required, and it ends
    /// by submitting the timesheet; the rating details that submission returns are not used here.
    /// </summary>
    private async Task FinishCheckOutLocationMismatchAsync()
    {
      var isMismatchReasonValid = CheckOutLocationMismatchReason.Validate();
      var isOnsiteManagerValid = CheckOutOnsiteManager.Validate();
      var isHoursWorkedValid = CheckOutHoursWorked.Validate();
      var isPhotoProofValid = CheckOutLocationMismatchPhotoProof.Validate();
      if (!(isMismatchReasonValid & isOnsiteManagerValid & isHoursWorkedValid & isPhotoProofValid))
      {
        if (!CheckOutLocationMismatchPhotoProof.IsValid)
        {
          MismatchImageProofUploadState = UploadStateEnum.Error;
        }
        return; // not all fields are valid
      }

      try
      {
        if (HasCheckOutTimeMismatch)
        {
          await _loadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingTimeMismatch"));
          await Navigation.PopModalAsync();

          await SubmitCheckOutTimeMismatchDataAsync(CheckOutTimeMismatchReason.Value, CheckOutOnsiteManager.Value, CheckOutHoursWorked.Value, CheckOutTimeMismatchPhotoProof.Value);
        }

        await _loadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingLocationMismatch"));
        await Navigation.PopModalAsync();

        await SubmitCheckOutLocationMismatchDataAsync(CheckOutLocationMismatchReason.Value, CheckOutOnsiteManager.Value, CheckOutHoursWorked.Value, CheckOutLocationMismatchPhotoProof.Value);

        await _loadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingCheckOut"));
        await SubmitTimeSheetAsync(ActualCheckOutLocation);
      }
      catch (Exception ex)
      {
        Core.Logger.Log(HasCheckOutLocationMismatch ? "Mismatch Time & Location Check Out" : "Mismatch Time Check Out", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
        await AlertHelper.DisplayAlert("Check out error", "An error occurred while checking out. Please try again.", "Ok", ex);
      }
      IsLoading = false;
      await _loadingPageService.HideLoadingPageAsync();
    }

    private async Task SubmitCheckOutLocationMismatchDataAsync(string mismatchReason, string onsiteManager, string hoursWorked, MediaFile photoProof)
    {
      TimesheetGeostampSurveyRequest request = new TimesheetGeostampSurveyRequest()
      {
        TimesheetId = ShiftDetails.TimesheetId,
        CandidateId = ShiftDetails.CandidateId,
        SurveyType = TimesheetGeostampSurveyTypeEnum.LocationMismatch,
        Phase = TimesheetGeostampPhaseEnum.CheckOut,
        MismatchReason = mismatchReason,
        ManagerName = onsiteManager,
        HoursWorked = hoursWorked,
        SurveyDocument = CreateImageRequest(photoProof)
      };

      await DraveRel.Candidate.Business.TimeSheetService.Instance().SubmitMismatchSurveyAsync(request);
    }

    public ICommand FinishCheckInTimeMismatchCommand => new Command(async () => await FinishCheckInTimeMismatchAsync());

    /// <summary>
    /// Runs when the check-in time page is submitted. With a location mismatch nothing is sent yet:
    /// the location page is pushed on top, and its finish command later sends both surveys and the
    /// check-in. Otherwise the time survey and check-in are sent here, and the page is popped
    /// afterwards.
    /// </summary>
    private async Task FinishCheckInTimeMismatchAsync()
    {
      var isMismatchReasonValid = CheckInTimeMismatchReason.Validate();
      var isOnsiteManagerValid = CheckInOnsiteManager.Validate();
      var isPhotoProofValid = CheckInTimeMismatchPhotoProof.Validate();
      if (!(isMismatchReasonValid & isOnsiteManagerValid & isPhotoProofValid))
      {
        if (!CheckInTimeMismatchPhotoProof.IsValid)
        {
          MismatchImageProofUploadState = UploadStateEnum.Error;
        }
        return; // not all fields are valid
      }

      try
      {
        if (HasCheckInLocationMismatch)
        {
          // The location page opens with a reason taken from the current permission status.
          var mismatchReason = await GetLocationMismatchReasonAsync();
          await ShowCheckInLocationMismatchPageAsync(mismatchReason);
        }
        else
        {
          await _loadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingTimeMismatch"));
          await SubmitCheckInTimeMismatchDataAsync(CheckInTimeMismatchReason.Value, CheckInOnsiteManager.Value, CheckInTimeMismatchPhotoProof.Value);

          await _loadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingCheckIn"));
          await UpdateMyShiftCheckInCheckOutTime(ShiftDetails.ActualCheckInTime, ActualCheckInLocation);

          await Navigation.PopModalAsync();
        }
      }
      catch (Exception ex)
      {
        Core.Logger.Log("Mismatch Time Check In", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
        await AlertHelper.DisplayAlert("Check in error", "An error occurred while checking in. Please try again.", "Ok", ex);
      }
      IsLoading = false;
      await _loadingPageService.HideLoadingPageAsync();
    }

    private async Task SubmitCheckInTimeMismatchDataAsync(string mismatchReason, string onsiteManager, MediaFile photoProof)
    {
      TimesheetGeostampSurveyRequest request = new TimesheetGeostampSurveyRequest()
      {
        TimesheetId = ShiftDetails.TimesheetId,
        CandidateId = ShiftDetails.CandidateId,
        SurveyType = TimesheetGeostampSurveyTypeEnum.TimeMismatch,
        Phase = TimesheetGeostampPhaseEnum.CheckIn,
        MismatchReason = mismatchReason,
        ManagerName = onsiteManager,
        SurveyDocument = CreateImageRequest(photoProof)
      };

      await DraveRel.Candidate.Business.TimeSheetService.Instance().SubmitMismatchSurveyAsync(request);
    }

    /// <summary>
    /// Packs a picked photo into a single-page upload request with its raw bytes and extension.
    /// Returns null for a null file.
    /// </summary>
    private static AssignmentDocumentUploadRequest CreateImageRequest(MediaFile image)
    {
      if (image == null)
      {
        return null;
      }

      var request = new AssignmentDocumentUploadRequest();

      var pages = new DocumentPages();

      string filename = image.Path;
      // The extension includes the dot, so ".../JobTrackerPhotoProof.jpeg" gives ".jpeg". A path
      // without a period makes LastIndexOf return -1, and Substring then throws
      // ArgumentOutOfRangeException.
      int lastPeriod = filename.LastIndexOf('.');
      string extension = filename.Substring(lastPeriod, filename.Length - lastPeriod);

      byte[] imageBytes;
      var mediaType = Candidate.Models.MediaType.Image.ToString();

      using (MemoryStream profileImageStream = new MemoryStream())
      {
        // The whole file is copied into memory, because the request carries the bytes themselves.
        image.GetStream().CopyTo(profileImageStream);
        imageBytes = profileImageStream.ToArray();
      }

      if (string.Equals(extension, ".jpeg", StringComparison.OrdinalIgnoreCase) ||
          string.Equals(extension, ".jpg", StringComparison.OrdinalIgnoreCase) ||
          string.Equals(extension, ".png", StringComparison.OrdinalIgnoreCase) ||
          string.Equals(extension, ".bmp", StringComparison.OrdinalIgnoreCase))
      {
        mediaType = Candidate.Models.MediaType.Image.ToString();
      }
      else if (string.Equals(extension, ".pdf", StringComparison.OrdinalIgnoreCase))
      {
        mediaType = Candidate.Models.MediaType.Pdf.ToString();
      }
      else if (string.Equals(extension, ".doc", StringComparison.OrdinalIgnoreCase))
      {
        mediaType = Candidate.Models.MediaType.WordDocument.ToString();
      }
      else
      {
        // Any other extension throws; in the finish flows this reaches their catch blocks and
        // shows the error alert.
        throw new InvalidOperationException("Unable to determine media type");
      }


      // The document type is sent as the enum member's name, not its numeric value.
      request.DocumentType = nameof(TimesheetGeostampSurveyTypeEnum.TimesheetSurveyDocument);
      pages.DocumentAttributesList = new Dictionary<string, string>
      {
        {"extension", extension }
      };
      pages.Content = imageBytes;
      request.DocumentPages = new List<DocumentPages>
      {
        pages
      };
      request.MediaType = mediaType;

      return request;
    }

    public ICommand FinishCheckOutTimeMismatchCommand => new Command(async () => await FinishCheckOutTimeMismatchAsync());

    /// <summary>
    /// Same shape as the check-in time flow, but with hours worked required. With no location
    /// mismatch, this path sends only the time-mismatch survey and then the check-out.
    /// </summary>
    private async Task FinishCheckOutTimeMismatchAsync()
    {
      var isMismatchReasonValid = CheckOutTimeMismatchReason.Validate();
      var isOnsiteManagerValid = CheckOutOnsiteManager.Validate();
      var isHoursWorkedValid = CheckOutHoursWorked.Validate();
      var isPhotoProofValid = CheckOutTimeMismatchPhotoProof.Validate();
      if (!(isMismatchReasonValid & isOnsiteManagerValid & isHoursWorkedValid & isPhotoProofValid))
      {
        if (!CheckOutTimeMismatchPhotoProof.IsValid)
        {
          MismatchImageProofUploadState = UploadStateEnum.Error;
        }
        return; // not all fields are valid
      }

      try
      {
        if (HasCheckOutLocationMismatch)
        {
          var mismatchReason = await GetLocationMismatchReasonAsync();
          await ShowCheckOutLocationMismatchPageAsync(mismatchReason);
        }
        else
        {
          // Inside this method this flag is true on that path, so the time survey is always sent
          // before the timesheet submission.
          if (HasCheckOutTimeMismatch)
          {
            await _loadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingTimeMismatch"));
            await Navigation.PopModalAsync();

            await SubmitCheckOutTimeMismatchDataAsync(CheckOutTimeMismatchReason.Value, CheckOutOnsiteManager.Value, CheckOutHoursWorked.Value, CheckOutTimeMismatchPhotoProof.Value);
          }

          await _loadingPageService.ShowLoadingPageAsync(ResourceManager.GetString("SubmittingCheckOut"));
          await SubmitTimeSheetAsync(ActualCheckOutLocation);
        }
      }
      catch (Exception ex)
      {
        Core.Logger.Log("Check out Time Mismatch", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
        await AlertHelper.DisplayAlert("Check out error", "An error occurred while checking out. Please try again.", "Ok", ex);
      }
      IsLoading = false;
      await _loadingPageService.HideLoadingPageAsync();
    }

    private async Task<LocationMismatchReasonEnum> GetLocationMismatchReasonAsync()
    {
      // Granted permission maps to UnableToGetLocation; any other status maps to
      // UnableToGetLocationPermissions.
      var canUseLocation = await _locationService.GetCurrentLocationPermissionsAsync() == PermissionStatus.Granted;
      return canUseLocation ? LocationMismatchReasonEnum.UnableToGetLocation : LocationMismatchReasonEnum.UnableToGetLocationPermissions;
    }

    private async Task SubmitCheckOutTimeMismatchDataAsync(string mismatchReason, string onsiteManager, string hoursWorked, MediaFile photoProof)
    {
      // Like the check-in time survey, but for the check-out phase, and it carries hours worked.
      TimesheetGeostampSurveyRequest request = new TimesheetGeostampSurveyRequest()
      {
        TimesheetId = ShiftDetails.TimesheetId,
        CandidateId = ShiftDetails.CandidateId,
        SurveyType = TimesheetGeostampSurveyTypeEnum.TimeMismatch,
        Phase = TimesheetGeostampPhaseEnum.CheckOut,
        MismatchReason = mismatchReason,
        ManagerName = onsiteManager,
        HoursWorked = hoursWorked,
        SurveyDocument = CreateImageRequest(photoProof)
      };

      await DraveRel.Candidate.Business.TimeSheetService.Instance().SubmitMismatchSurveyAsync(request);
    }

    public ICommand GetCheckInTimeMismatchPhotoProofCommand => new Command(async () => await GetCheckInTimeMismatchPhotoProofAsync());

    private async Task GetCheckInTimeMismatchPhotoProofAsync()
    {
      try
      {
        // Uploading is shown while the picker is open, and the final state is set from the picker
        // result.
        MismatchImageProofUploadState = UploadStateEnum.Uploading;
        var (state, image) = await RetrieveImageAsync();
        // Here a cancel (Ready with no image) returns the state to Ready, and only an empty result
        // in another state becomes Error. The three other photo commands set Error whenever no
        // image comes back, including on cancel.
        MismatchImageProofUploadState = state != UploadStateEnum.Ready && image == null ? UploadStateEnum.Error : state;
        if (state != UploadStateEnum.Success)
        {
          return;
        }

        // The photo is stored only on Success; the previously picked photo is kept otherwise.
        CheckInTimeMismatchPhotoProof.Value = image;
      }
      catch (Exception ex)
      {
        Core.Logger.Log("Check In Time Mismatch Photo Proof", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
        await AlertHelper.DisplayAlert("Retrieving image error", "Something went wrong while trying to get your image. Please try again.", "Ok", ex);
      }
    }

    public ICommand GetCheckOutTimeMismatchPhotoProofCommand => new Command(async () => await GetCheckOutTimeMismatchPhotoProofAsync());

    private async Task GetCheckOutTimeMismatchPhotoProofAsync()
    {
      try
      {
        MismatchImageProofUploadState = UploadStateEnum.Uploading;
        var (state, image) = await RetrieveImageAsync();
        // Any result without an image, including a plain cancel, shows Error here.
        MismatchImageProofUploadState = image == null ? UploadStateEnum.Error : state;
        if (state != UploadStateEnum.Success)
        {
          return;
        }

        CheckOutTimeMismatchPhotoProof.Value = image;
      }
      catch (Exception ex)
      {
        Core.Logger.Log("Check Out Time Mismatch Photo Proof", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
        await AlertHelper.DisplayAlert("Retrieving image error", "Something went wrong while trying to get your image. Please try again.", "Ok", ex);
      }
    }

    public ICommand GetCheckInLocationMismatchPhotoProofCommand => new Command(async () => await GetCheckInLocationMismatchPhotoProofAsync());

    private async Task GetCheckInLocationMismatchPhotoProofAsync()
    {
      try
      {
        MismatchImageProofUploadState = UploadStateEnum.Uploading;
        var (state, image) = await RetrieveImageAsync();
        MismatchImageProofUploadState = image == null ? UploadStateEnum.Error : state;
        if (state != UploadStateEnum.Success)
        {
          return;
        }

        CheckInLocationMismatchPhotoProof.Value = image;
      }
      catch (Exception ex)
      {
        Core.Logger.Log("Check In Location Mismatch Photo Proof", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
        await AlertHelper.DisplayAlert("Retrieving image error", "Something went wrong while trying to get your image. Please try again.", "Ok", ex);
      }
    }

    public ICommand GetCheckOutLocationMismatchPhotoProofCommand => new Command(async () => await GetCheckOutLocationMismatchPhotoProofAsync());

    private async Task GetCheckOutLocationMismatchPhotoProofAsync()
    {
      try
      {
        MismatchImageProofUploadState = UploadStateEnum.Uploading;
        var (state, image) = await RetrieveImageAsync();
        MismatchImageProofUploadState = image == null ? UploadStateEnum.Error : state;
        if (state != UploadStateEnum.Success)
        {
          return;
        }

        CheckOutLocationMismatchPhotoProof.Value = image;
      }
      catch (Exception ex)
      {
        Core.Logger.Log("Check Out Location Mismatch Photo Proof", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
        await AlertHelper.DisplayAlert("Retrieving image error", "Something went wrong while trying to get your image. Please try again.", "Ok", ex);
      }
    }

    /// <summary>
    /// Shows a camera or gallery choice and returns the state with the image. Cancel, dismissal, or
    /// no photo gives Ready with null; missing permission gives Error with null after an alert; a
    /// photo gives Success.
    /// </summary>
    private static async Task<(UploadStateEnum, MediaFile)> RetrieveImageAsync()
    {
      string takePhoto = ResourceManager.GetString("res_cand_profilephoto_takeBtn");
      string chooseFromGallery = ResourceManager.GetString("res_cand_profilephoto_chooseBtn");
      string cancel = ResourceManager.GetString("res_cand_profilephoto_cancelBtn");

      string action =
          await Application.Current.MainPage.DisplayActionSheet(null, cancel, null, takePhoto, chooseFromGallery);

      if (action == null || action.Equals(cancel))
      {
        return (UploadStateEnum.Ready, null);
      }

      if (action.Equals(takePhoto))
      {
        // The photo is taken or chosen before the permission check, and a failed check discards
        // it.
        var photo = await CameraHelper.TakePhoto("JobTrackerPhotoProof.jpeg", "Sample");

        if (!await CameraHelper.HasTakePhotoPermissionsAsync(true))
        {
          await AlertHelper.DisplayAlert(string.Empty, ResourceManager.GetString("res_cand_nocamPermissionMessage"), ResourceManager.GetString("Ok"));
          return (UploadStateEnum.Error, null);
        }

        if (photo == null)
        {
          return (UploadStateEnum.Ready, null);
        }

        return (UploadStateEnum.Success, photo);
      }

      if (action.Equals(chooseFromGallery))
      {
        var photo = await CameraHelper.ChoosePhoto();

        if (!await CameraHelper.HasChoosePhotoPermissionsAsync(true))
        {
          await AlertHelper.DisplayAlert(string.Empty, ResourceManager.GetString("res_cand_nogalPermissionMessage"), ResourceManager.GetString("Ok"));
          return (UploadStateEnum.Error, null);
        }

        if (photo == null)
        {
          return (UploadStateEnum.Ready, null);
        }

        return (UploadStateEnum.Success, photo);
      }

      // Reached only if the action sheet returns text that matches none of the three buttons.
      return (UploadStateEnum.Ready, null);
    }

    /// <summary>
    /// Starts at Ready. Opening a location page resets it to Ready; opening a time page does not.
    /// </summary>
    private UploadStateEnum _mismatchImageProofUploadState = UploadStateEnum.Ready;
    public UploadStateEnum MismatchImageProofUploadState
    {
      get { return _mismatchImageProofUploadState; }
      set
      {
        if (_mismatchImageProofUploadState != value)
        {
          _mismatchImageProofUploadState = value;
          OnPropertyChanged(nameof(MismatchImageProofUploadState));
        }
      }
    }

    /// <summary>
    /// The page is bound to this instance, so its fields and commands write straight into the
    /// shared mismatch state. Continue starts disabled until ValidateField enables it. Errors while
    /// pushing are logged and shown as an alert.
    /// </summary>
    public async Task ShowCheckInLocationMismatchPageAsync(LocationMismatchReasonEnum mismatchReason)
    {
      try
      {
        MismatchImageProofUploadState = UploadStateEnum.Ready;
        IsMismatchContinueButtonEnabled = false;
        await Navigation.PushModalAsync(new CheckInLocationMismatchPage(mismatchReason)
        {
          BindingContext = this
        });
      }
      catch (Exception ex)
      {
        Core.Logger.Log("Check out location mismatch", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
        await AlertHelper.DisplayAlert("Error", "Something went wrong. Please try again", "Ok", ex);
      }
    }
    public async Task ShowCheckOutLocationMismatchPageAsync(LocationMismatchReasonEnum mismatchReason)
    {
      try
      {
        MismatchImageProofUploadState = UploadStateEnum.Ready;
        IsMismatchContinueButtonEnabled = false;
        await Navigation.PushModalAsync(new CheckOutLocationMismatchPage(mismatchReason)
        {
          BindingContext = this
        });
      }
      catch (Exception ex)
      {
        Core.Logger.Log("Check out location mismatch", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
        await AlertHelper.DisplayAlert("Error", "Something went wrong. Please try again", "Ok", ex);
      }
    }

    /// <summary>
    /// No upload-state reset here, so a state left over from an earlier page is still shown.
    /// </summary>
    public async Task ShowCheckInTimeMismatchPageAsync()
    {
      try
      {
        IsMismatchContinueButtonEnabled = false;

        await Navigation.PushModalAsync(new CheckInTimeMismatchPage
        {
          BindingContext = this
        });
      }
      catch (Exception ex)
      {
        Core.Logger.Log("Check in time mismatch", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
        await AlertHelper.DisplayAlert("Error", "Something went wrong. Please try again", "Ok", ex);
      }
    }
    public async Task ShowCheckOutTimeMismatchPageAsync()
    {
      try
      {
        IsMismatchContinueButtonEnabled = false;

        await Navigation.PushModalAsync(new CheckOutTimeMismatchPage
        {
          BindingContext = this
        });
      }
      catch (Exception ex)
      {
        Core.Logger.Log("Check in time mismatch", ex, AppLogLevel.Critical, ErrorInducedIn.CodeReview);
        await AlertHelper.DisplayAlert("Error", "Something went wrong. Please try again", "Ok", ex);
      }
    }

    /// <summary>
    /// Each page's command passes its own flow, so validating one field re-evaluates the continue
    /// button for that whole page.
    /// </summary>
    public ICommand ValidateCheckInTimeMismatchFieldCommand => new Command<TimeLocationMismatchFieldEnum>((field) => ValidateField(MismatchFlow.CheckInTime, field));
    public ICommand ValidateCheckInLocationMismatchFieldCommand => new Command<TimeLocationMismatchFieldEnum>((field) => ValidateField(MismatchFlow.CheckInLocation, field));
    public ICommand ValidateCheckOutTimeMismatchFieldCommand => new Command<TimeLocationMismatchFieldEnum>((field) => ValidateField(MismatchFlow.CheckOutTime, field));
    public ICommand ValidateCheckOutLocationMismatchFieldCommand => new Command<TimeLocationMismatchFieldEnum>((field) => ValidateField(MismatchFlow.CheckOutLocation, field));

    private enum MismatchFlow
    {
      /// <summary>
      /// Unknown matches no case in GetIsMismatchContinueButtonEnabled, so it always disables
      /// Continue.
      /// </summary>
      Unknown,
      CheckInTime,
      CheckInLocation,
      CheckOutTime,
      CheckOutLocation
    }

    /// <summary>
    /// Validates only the field that changed, then recomputes Continue from every field in the
    /// flow. Continue stays disabled until each required field of that flow reports valid and no
    /// longer needs validation.
    /// </summary>
    private void ValidateField(MismatchFlow flow, TimeLocationMismatchFieldEnum field)
    {
      switch (field)
      {
        case TimeLocationMismatchFieldEnum.CheckInTimeMismatchReason:
          CheckInTimeMismatchReason.Validate();
          break;
        case TimeLocationMismatchFieldEnum.CheckInOnsiteManager:
          CheckInOnsiteManager.Validate();
          break;
        case TimeLocationMismatchFieldEnum.CheckInLocationMismatchReason:
          CheckInLocationMismatchReason.Validate();
          break;
        case TimeLocationMismatchFieldEnum.CheckOutTimeMismatchReason:
          CheckOutTimeMismatchReason.Validate();
          break;
        case TimeLocationMismatchFieldEnum.CheckOutOnsiteManager:
          CheckOutOnsiteManager.Validate();
          break;
        case TimeLocationMismatchFieldEnum.CheckOutHoursWorked:
          CheckOutHoursWorked.Validate();
          break;
        case TimeLocationMismatchFieldEnum.CheckOutLocationMismatchReason:
          CheckOutLocationMismatchReason.Validate();
          break;
      }

      IsMismatchContinueButtonEnabled = GetIsMismatchContinueButtonEnabled(flow);
    }

    private bool GetIsMismatchContinueButtonEnabled(MismatchFlow flow)
    {
      // Each flow checks only its text fields; the photo proof is checked later, when the finish
      // command runs.
      switch (flow)
      {
        case MismatchFlow.CheckInTime:
          return GetCheckInTimeMismatchFieldsValid();
        case MismatchFlow.CheckInLocation:
          return GetCheckInLocationMismatchFieldsValid();
        case MismatchFlow.CheckOutTime:
          return GetCheckOutTimeMismatchFieldsValid();
        case MismatchFlow.CheckOutLocation:
          return GetCheckOutLocationMismatchFieldsValid();
      }

      return false;
    }

    private bool GetCheckOutLocationMismatchFieldsValid()
    {
      // Both check-out flows also require hours worked, unlike the check-in flows.
      return CheckOutLocationMismatchReason.IsValid && !CheckOutLocationMismatchReason.NeedsValidation &&
        CheckOutOnsiteManager.IsValid && !CheckOutOnsiteManager.NeedsValidation &&
        CheckOutHoursWorked.IsValid && !CheckOutHoursWorked.NeedsValidation;
    }

    private bool GetCheckOutTimeMismatchFieldsValid()
    {
      return CheckOutTimeMismatchReason.IsValid && !CheckOutTimeMismatchReason.NeedsValidation &&
        CheckOutOnsiteManager.IsValid && !CheckOutOnsiteManager.NeedsValidation &&
        CheckOutHoursWorked.IsValid && !CheckOutHoursWorked.NeedsValidation;
    }

    private bool GetCheckInLocationMismatchFieldsValid()
    {
      return CheckInLocationMismatchReason.IsValid && !CheckInLocationMismatchReason.NeedsValidation &&
        CheckInOnsiteManager.IsValid && !CheckInOnsiteManager.NeedsValidation;
    }

    private bool GetCheckInTimeMismatchFieldsValid()
    {
      return CheckInTimeMismatchReason.IsValid && !CheckInTimeMismatchReason.NeedsValidation &&
        CheckInOnsiteManager.IsValid && !CheckInOnsiteManager.NeedsValidation;
    }

    private bool _isMismatchContinueButtonEnabled = false;
    /// <summary>
    /// Notifies only on a real change, so repeated validations with the same outcome do not refresh
    /// the button.
    /// </summary>
    public bool IsMismatchContinueButtonEnabled
    {
      get { return _isMismatchContinueButtonEnabled; }
      set
      {
        if (_isMismatchContinueButtonEnabled != value)
        {
          _isMismatchContinueButtonEnabled = value;
          OnPropertyChanged(nameof(IsMismatchContinueButtonEnabled));
        }
      }
    }

    #endregion
  }
}
