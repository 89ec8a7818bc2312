using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Core;
using Core.Base;
using Essential.Interfaces;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.ServiceModels;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.Timesheets.ViewModels
{
    public class JobTrackerVM : BaseViewModel
    {
        private string _estimatedWage;
        public string EstimatedWage
        {
            get => _estimatedWage;
            set
            {
                _estimatedWage = value;
                OnPropertyChanged(nameof(EstimatedWage));
            }
        }

        private string _canclelledReasonText;
        public string CanclelledReasonText
        {
            get => _canclelledReasonText;
            set
            {
                _canclelledReasonText = value;
                OnPropertyChanged(nameof(CanclelledReasonText));
            }
        }

        public string CanclelledReasonCode;

        private string _rollName;
        public string RollName
        {
            get => _rollName;
            set
            {
                _rollName = value;
                OnPropertyChanged(nameof(RollName));
            }
        }

        private string _clientName;
        public string ClientName
        {
            get => _clientName;
            set
            {
                _clientName = value;
                OnPropertyChanged(nameof(ClientName));
            }
        }

        private string _shiftDate;
        public string ShiftDate
        {
            get => _shiftDate;
            set
            {
                _shiftDate = value;
                OnPropertyChanged(nameof(ShiftDate));
            }
        }

        private string _shiftTime;
        public string ShiftTime
        {
            get => _shiftTime;
            set
            {
                _shiftTime = value;
                OnPropertyChanged(nameof(ShiftTime));
            }
        }

        private string _getDirectionText;
        public string GetDirectionText
        {
            get => _getDirectionText;
            set
            {
                _getDirectionText = value;
                OnPropertyChanged(nameof(GetDirectionText));
            }
        }

        private bool _isViewSummaryVisible;
        public bool IsViewSummaryVisible
        {
            get => _isViewSummaryVisible;
            set
            {
                _isViewSummaryVisible = value;
                OnPropertyChanged(nameof(IsViewSummaryVisible));
            }
        }

        private ObservableCollection<TrackerItemTemplate> _trackerTemplateItemSource;

        public ObservableCollection<TrackerItemTemplate> TrackerTemplateItemSource
        {
            get => _trackerTemplateItemSource;
            set
            {
                _trackerTemplateItemSource = value;
                OnPropertyChanged(nameof(TrackerTemplateItemSource));
            }

        }

        AssignmentStatus _trackerStatus;
        public AssignmentStatus TrackerStatus 
        { 
            get => _trackerStatus;
            set
            {
                _trackerStatus = value;
                OnPropertyChanged(nameof(TrackerStatus));
            }
        }

        public MyShiftDetails ShiftDetails { get; set; }

        List<WithdrawReason> ReasonList;
        ObservableCollection<WithdrawReasonModel> withdrawReasonsList;
        public ObservableCollection<WithdrawReasonModel> WithdrawReasonsList
        {
            get => withdrawReasonsList;
            set
            {
                if (withdrawReasonsList != value)
                {
                    withdrawReasonsList = value;
                    OnPropertyChanged(nameof(WithdrawReasonsList));
                }
            }
        }

        string withdrawReasonCode;
        public string WithdrawReasonCode
        {
            get => withdrawReasonCode;
            set
            {
                if (withdrawReasonCode != value)
                {
                    withdrawReasonCode = value;
                    OnPropertyChanged(nameof(WithdrawReasonCode));
                }
            }
        }

        bool isEnableSubmitButton;
        public bool IsEnableSubmitButton
        {
            get => isEnableSubmitButton;
            set
            {
                isEnableSubmitButton = value;
                IsDisabledSubmitButton = !value;
                OnPropertyChanged(nameof(IsEnableSubmitButton));
            }
        }

        bool isDisabledSubmitButton = true;
        public bool IsDisabledSubmitButton
        {
            get => isDisabledSubmitButton;
            set
            {
                isDisabledSubmitButton = value;
                OnPropertyChanged(nameof(IsDisabledSubmitButton));
            }
        }

        bool _isLoading;
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        TrackerItemTemplate _nextActiveItem;
        public TrackerItemTemplate NextActiveItem
        {
            get => _nextActiveItem;
            set
            {
                _nextActiveItem = value;
            }
        }

        bool _isChatAndCallEnabled;
        public bool IsChatAndCallEnabled
        {
            get => _isChatAndCallEnabled;
            set
            {
                _isChatAndCallEnabled = value;
                OnPropertyChanged(nameof(IsChatAndCallEnabled));
            }
        }

        public int TimeShetId { get; set; }

        public JobTrackerVM(int timeSheetId)
        {
            try
            {
                TimeShetId = timeSheetId;
                CreateMainItemsList();
                WithdrawReasonsList = new ObservableCollection<WithdrawReasonModel>();
            }
            catch(Exception ex) 
            {
                Logger.Log("JobTrackerVM", ex, AppLogLevel.Error, ErrorInducedIn.Client);
            }
        }

        public void CreateMainItemsList()
        {
            ShiftDetails = TimeSheetService.Instance().GetYouJobTrackerItem(TimeShetId);
            var activeIndex = TimeSheetService.Instance().GetActiveStepIndex();

            if (ShiftDetails != null)
            {
                EstimatedWage = $"{"$"}{Math.Round(ShiftDetails.TotalEarning, 2)}";
                RollName = $"{ShiftDetails.Role} {"@"} {"$"}{Math.Round(ShiftDetails.HourlyRate, 2)}/{Localize.GetString("res_cand_jobtracker_hours_txt")}";
                ShiftTime = $"{ShiftDetails.PlannedCheckInTime.ToString("h:mm tt").ToLower()} - {ShiftDetails.PlannedCheckOutTime.ToString("h:mm tt").ToLower()}";
                ShiftDate = $"{ShiftDetails.PlannedCheckInTime.ToString("dddd MM/dd")}";
                GetDirectionText = $"{Localize.GetString("res_cand_jobtracker_getdirection")} {">"}";
                ClientName = $"{ShiftDetails.EventName}";
                IsChatAndCallEnabled = ShiftDetails.IsinteractivityEnabled == 1;
                CreateMainItemSource();
                if (TrackerTemplateItemSource != null && TrackerTemplateItemSource.Count > 0 && TrackerTemplateItemSource.Count > activeIndex)
                {
                    NextActiveItem = TrackerTemplateItemSource[activeIndex];
                }
            }
        }

        public void SendLocationPreference(bool status)
        {
            Task.Run(async () =>
            {
                try
                {
                    await ProfileService.Instance().SaveGeoLocationAllowedPreference(status ? "1" : "0");
                }
                catch (Exception ex)
                {
                    Logger.Log("SendLocationPreference", ex, AppLogLevel.Error, ErrorInducedIn.GeoLocation);
                }
            });
        }

        public void SetIsViewSummaryVisible()
        {
            IsViewSummaryVisible = ShiftDetails != null ? ShiftDetails.ActualCheckOutTime != DateTime.MinValue : false;
        }

        public void CreateMainItemSource()
        {
            TrackerTemplateItemSource = new ObservableCollection<TrackerItemTemplate>();
            if (ShiftDetails != null && ShiftDetails.JobTrackerItemList != null && ShiftDetails.JobTrackerItemList.Count > 0)
            {
                foreach (var model in ShiftDetails.JobTrackerItemList)
                {
                    switch (model.ActionType)
                    {
                        case YouTrackerActionType.RSVP:
                            CreateRSVPTemplate(model);
                            break;
                        case YouTrackerActionType.CheckIn:
                            CreateCheckInTemplate(model);
                            break;
                        case YouTrackerActionType.PaidBreak:
                            CreateRestBreakTemplate(model, YouTrackerActionType.PaidBreak);
                            break;
                        case YouTrackerActionType.UnpaidBreak:
                            CreateRestBreakTemplate(model, YouTrackerActionType.UnpaidBreak);
                            break;
                        case YouTrackerActionType.Meal_Break:
                            CreateMealBreakTemplate(model);
                            break;
                        case YouTrackerActionType.CheckOut:
                            CreateCheckOutTemplate(model);
                            break;
                        case YouTrackerActionType.GetPaid:
                            CreateGetPaidTemplate(model);
                            break;
                    }
                }
            }
        }

        private void CreateRSVPTemplate(JobTrackerTemplateBaseModel model)
        {
            if (TrackerTemplateItemSource != null)
            {
                var template = new TrackerItemTemplate();
                template.ShiftActionType = model.ActionType;
                template.ShiftStartDateTime = ShiftDetails.PlannedCheckInTime;
                template.TopLineVisible = false;
                template.BottomLineVisible = true;
                template.TrackerIconSource = "ConfirmShiftIcon.png";
                template.ShiftActionText = Localize.GetString("res_cand_jobtracker_rsvp");
                template.IsCompleted = false;
                template.IsAnimationVisible = model.IsAnimationVisible;
                template.IsClickable = false;
                if (model.TrackerStatus == YouTrackerStatus.Completed)
                {
                    template.ShiftTimeDetails = $"{ShiftDetails.ConfirmedDate.ToString("M/dd")} @ {(global::Core.Common.GetFormattedTime("h:mm tt", ShiftDetails.ConfirmedDate).ToLower())}";
                    template.IsClickable = false;
                    template.AnimationSource = "";
                    template.IsCompleted = true;
                    template.StatusFontAttribute = FontAttributes.Bold;
                }
                else if (model.TrackerStatus == YouTrackerStatus.Past)
                {
                    template.ShiftTimeDetails = string.Empty;
                    template.IsClickable = false;
                    template.AnimationSource = "";
                    template.IsCompleted = false;
                }
                else if (model.TrackerStatus == YouTrackerStatus.Provisional)
                {
                    template.ShiftTimeDetails = $"{ShiftDetails.PlannedCheckInTime.ToString("M/dd")} @ {(global::Core.Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckInTime).ToLower())}";
                    template.IsClickable = false;
                    template.AnimationSource = "";
                    template.IsCompleted = false;
                    template.ShiftActionText = Localize.GetString("res_cand_jobtracker_confirm_before_24_hours");
                }
                else if (model.TrackerStatus == YouTrackerStatus.Available)
                {
                    template.ShiftTimeDetails = $"{ShiftDetails.PlannedCheckInTime.ToString("M/dd")} @ {(global::Core.Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckInTime).ToLower())}";
                    if (model.IsAnimationVisible)
                    {
                        template.IsClickable = true;
                        template.IsCompleted = false;
                        if (model.AnimationType == JobTrackerAnimationType.Red)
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

                var template = new TrackerItemTemplate();
                template.ShiftActionType = YouTrackerActionType.CheckIn;
                template.CheckInDateTime = ShiftDetails.PlannedCheckInTime;
                template.TopLineVisible = true;
                template.BottomLineVisible = true;
                template.TrackerIconSource = "CheckInShiftIcon.png";
                template.ShiftActionText = Localize.GetString("res_cand_shift_checkin");
                template.IsCompleted = false;
                template.IsAnimationVisible = model.IsAnimationVisible;
                if (model.TrackerStatus == YouTrackerStatus.Completed)
                {
                    template.ShiftTimeDetails = $"{(global::Core.Common.GetFormattedTime("h:mm tt", ShiftDetails.ActualCheckInTime).ToLower())}";
                    template.IsClickable = false;
                    template.AnimationSource = "";
                    template.IsCompleted = true;
                    template.StatusFontAttribute = FontAttributes.Bold;
                }
                else if (model.TrackerStatus == YouTrackerStatus.Past)
                {
                    template.ShiftTimeDetails = $"{(global::Core.Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckInTime).ToLower())}";
                    template.IsClickable = false;
                    template.AnimationSource = "";
                    template.IsCompleted = false;
                }
                else if (model.TrackerStatus == YouTrackerStatus.Available)
                {
                    template.ShiftTimeDetails = $"{(global::Core.Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckInTime).ToLower())}";
                    if (model.IsAnimationVisible)
                    {
                        template.IsClickable = true;
                        template.IsCompleted = false;
                        if (model.AnimationType == JobTrackerAnimationType.Red)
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
            var template = new TrackerItemTemplate();
            var shiftBreak = ShiftDetails.BreakDetails?.FirstOrDefault(x => x.BreakId == model.BreakId);
            if (shiftBreak != null)
            {
                template.BreakId = shiftBreak.BreakId;
                template.BreakCategory = shiftBreak.BreakCategory;
                template.BreakPaymentType = shiftBreak.BreakPaymenttype;
                template.TopLineVisible = true;
                template.BottomLineVisible = true;
                template.TrackerIconSource = "RestBreakIcon.png";
                template.IsClickable = false;
                template.AnimationSource = "";
                template.IsAnimationVisible = false;
                template.IsCompleted = false;
                if (breakType == YouTrackerActionType.PaidBreak)
                {
                    template.ShiftActionType = YouTrackerActionType.PaidBreak;
                    template.PlannedBreakCheckInDateTime = shiftBreak.PlannedBreakCheckInTime;
                    template.PlannedBreakCheckOutDateTime = shiftBreak.PlannedBreakCheckOutTime;
                    template.IsCompleted = false;
                    template.ShiftTimeDetails = $"{(global::Core.Common.GetFormattedTime("h:mm tt", shiftBreak.PlannedBreakCheckInTime))} {(global::Core.Common.GetFormattedTime("h:mm tt", shiftBreak.PlannedBreakCheckOutTime))}".ToLower();
                    template.ShiftActionText = Localize.GetString("res_cand_shift_restBreak");
                    if (model.TrackerStatus == YouTrackerStatus.Completed)
                    {
                        template.StatusFontAttribute = FontAttributes.Bold;
                        template.IsCompleted = true;
                    }
                }
                else if (breakType == YouTrackerActionType.UnpaidBreak)
                {
                    template.ShiftActionType = YouTrackerActionType.UnpaidBreak;
                    template.ShiftTimeDetails = $"{shiftBreak.ActualBreakDuration} Min";
                    template.ShiftActionText = Localize.GetString("res_cand_jobtracker_break_text");
                }
            }

            TrackerTemplateItemSource.Add(template);
        }

        private void CreateMealBreakTemplate(JobTrackerTemplateBaseModel model)
        {
            if (TrackerTemplateItemSource != null)
            {
                var template = new TrackerItemTemplate();
                var shiftBreak = ShiftDetails.BreakDetails?.FirstOrDefault(x => x.BreakId == model.BreakId);
                if (shiftBreak != null)
                {
                    template.ShiftActionType = model.ActionType;
                    template.BreakId = shiftBreak.BreakId;
                    template.BreakCategory = shiftBreak.BreakCategory;
                    template.BreakPaymentType = shiftBreak.BreakPaymenttype;
                    template.PlannedBreakCheckInDateTime = shiftBreak.PlannedBreakCheckInTime;
                    template.PlannedBreakCheckOutDateTime = shiftBreak.PlannedBreakCheckOutTime;
                    template.ShiftTimeDetails = $"{(global::Core.Common.GetFormattedTime("h:mm tt", shiftBreak.PlannedBreakCheckInTime))} {(global::Core.Common.GetFormattedTime("h:mm tt", shiftBreak.PlannedBreakCheckOutTime))}".ToLower();
                    template.TopLineVisible = true;
                    template.BottomLineVisible = true;
                    template.TrackerIconSource = "MealBreakIcon.png";
                    template.ShiftActionText = Localize.GetString("res_cand_shift_mealBreak");
                    template.IsCompleted = false;
                    template.IsAnimationVisible = model.IsAnimationVisible;
                    if (model.TrackerStatus == YouTrackerStatus.Completed)
                    {
                        template.ShiftTimeDetails = $"{(global::Core.Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.HOUR_12_TIMER_TEXT), shiftBreak.ActualBreakCheckInTime))} {(global::Core.Common.GetFormattedTime("h:mm tt", shiftBreak.ActualBreakCheckOutTime))}".ToLower();
                        template.IsClickable = false;
                        template.AnimationSource = "";
                        template.IsCompleted = true;
                        template.StatusFontAttribute = FontAttributes.Bold;
                    }
                    else if (model.TrackerStatus == YouTrackerStatus.Past)
                    {
                        template.ShiftTimeDetails = $"{(global::Core.Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.HOUR_12_TIMER_TEXT), shiftBreak.PlannedBreakCheckInTime))} {(global::Core.Common.GetFormattedTime("h:mm tt", shiftBreak.PlannedBreakCheckOutTime))}".ToLower();
                        template.IsClickable = false;
                        template.AnimationSource = "";
                        template.IsCompleted = false;
                    }
                    else if (model.TrackerStatus == YouTrackerStatus.Available)
                    {
                        template.ShiftTimeDetails = $"{(global::Core.Common.GetFormattedTime(DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.HOUR_12_TIMER_TEXT), shiftBreak.PlannedBreakCheckInTime))} {(global::Core.Common.GetFormattedTime("h:mm tt", shiftBreak.PlannedBreakCheckOutTime))}".ToLower();
                        if (model.IsAnimationVisible)
                        {
                            template.IsClickable = true;
                            template.IsCompleted = false;
                            if (model.AnimationType == JobTrackerAnimationType.Red)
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
                var template = new TrackerItemTemplate();
                template.ShiftActionType = model.ActionType;
                template.CheckOutDateTime = ShiftDetails.PlannedCheckOutTime;
                template.ShiftTimeDetails = $"{(global::Core.Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckOutTime).ToLower())}";
                template.TopLineVisible = true;
                template.BottomLineVisible = true;
                template.TrackerIconSource = "CheckOutIcon.png";
                template.ShiftActionText = Localize.GetString("res_cand_shift_checkOut");
                template.IsCompleted = false;
                template.IsAnimationVisible = model.IsAnimationVisible;
                if (model.TrackerStatus == YouTrackerStatus.Completed)
                {
                    template.ShiftTimeDetails = $"{(global::Core.Common.GetFormattedTime("h:mm tt", ShiftDetails.ActualCheckOutTime).ToLower())}";
                    template.IsClickable = false;
                    template.AnimationSource = "";
                    template.IsCompleted = true;
                    template.StatusFontAttribute = FontAttributes.Bold;
                }
                else if (model.TrackerStatus == YouTrackerStatus.Past)
                {
                    template.ShiftTimeDetails = $"{(global::Core.Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckOutTime).ToLower())}";
                    template.IsClickable = false;
                    template.AnimationSource = "";
                    template.IsCompleted = false;
                }
                else if (model.TrackerStatus == YouTrackerStatus.Available)
                {
                    template.ShiftTimeDetails = $"{(global::Core.Common.GetFormattedTime("h:mm tt", ShiftDetails.PlannedCheckOutTime).ToLower())}";
                    template.IsClickable = true;
                    template.IsCompleted = false;
                    if (model.IsAnimationVisible)
                    {
                        if (model.AnimationType == JobTrackerAnimationType.Red)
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
                var template = new TrackerItemTemplate();
                template.ShiftActionType = model.ActionType;
                template.CheckOutDateTime = ShiftDetails.PlannedCheckOutTime;
                template.ShiftTimeDetails = $"{ShiftDetails.PaymentDate.ToString("M/dd")}";
                template.TopLineVisible = true;
                template.IsAnimationVisible = false;
                template.BottomLineVisible = false;
                template.TrackerIconSource = "GetPaidIcon.png";
                template.ShiftActionText = Localize.GetString("res_cand_jobtracker_getpaid");
                template.IsAnimationVisible = model.IsAnimationVisible;
                template.IsClickable = false;
                template.AnimationSource = "";
                template.IsAnimationVisible = false;
                template.IsCompleted = false;
                if (model.TrackerStatus == YouTrackerStatus.Completed)
                {
                    template.IsClickable = true;
                    template.AnimationSource = "";
                    template.IsCompleted = true;
                    template.ShiftActionText = Localize.GetString("res_cand_jobtracker_payment_processing_text");
                    if (ShiftDetails.TimesheetStatus == AssignmentStatus.Invoiced && ShiftDetails.PaymentDate < DateTime.Now)
                    {
                        template.ShiftActionText = string.Empty;
                        template.StatusFontAttribute = FontAttributes.Bold;
                    }

                }
                else if (model.TrackerStatus == YouTrackerStatus.Past)
                {
                    template.IsClickable = false;
                    template.AnimationSource = "";
                    template.IsCompleted = false;
                }
                else if (model.TrackerStatus == YouTrackerStatus.Provisional)
                {
                    template.ShiftActionText = Localize.GetString("res_cand_jobtracker_payment_processing_text");
                }
                else if (model.TrackerStatus == YouTrackerStatus.Available)
                {
                    if (model.IsAnimationVisible)
                    {
                        template.IsClickable = true;
                        template.IsCompleted = false;
                        if (model.AnimationType == JobTrackerAnimationType.Red)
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

        public async Task GetWithdrawalReasons()
        {
            if (WithdrawReasonsList == null || (WithdrawReasonsList != null && WithdrawReasonsList.Count == 0))
            {
                ReasonList = await ProfileService.Instance().GetCandidateShiftCancelReasons();
                if (WithdrawReasonsList == null)
                {
                    WithdrawReasonsList = new ObservableCollection<WithdrawReasonModel>();
                }
                if (ReasonList != null && ReasonList.Count != 0)
                {
                    foreach (var item in ReasonList)
                    {
                        var model = new WithdrawReasonModel();
                        model.WithdrawReasonText = item.description;
                        model.WithdrawReasonCode = item.code;
                        model.ImageSource = "radio_unselected_black.png";
                        WithdrawReasonsList.Add(model);
                    }
                }
            }
        }

        public async Task SendShiftConfirm(bool confirmOrCancel)
        {
            if (ShiftDetails != null)
            {
                ShiftConfirmRequest confirmRequest = new ShiftConfirmRequest();
                var jobOrderId = GetJobOrderIdFromBusiness();
                if (ShiftDetails.JobOrderId <= 0)
                {
                    Logger.Log("Invalid job", $"Invalid JobOrderID in RSVP confirm, JobOrderId from Business:{jobOrderId}, JoborderId from VM:{ShiftDetails.JobOrderId}, Time:{DateTime.Now}", AppLogLevel.Error, ErrorInducedIn.ShiftConfirm, isSystemLog: false);
                    confirmRequest.jobOrderId = jobOrderId;
                }
                else
                {
                    confirmRequest.jobOrderId = ShiftDetails.JobOrderId;
                }
                confirmRequest.staffRequestId = ShiftDetails.StaffRequestId;
                confirmRequest.timesheetId = ShiftDetails.TimesheetId;
                if (confirmOrCancel)
                {
                    confirmRequest.confirmationStatus = 1;
                }
                else
                {
                    confirmRequest.confirmationStatus = 2;
                    confirmRequest.reasonCode = CanclelledReasonCode;
                    confirmRequest.reasonText = CanclelledReasonText;
                }
                var status = await TimeSheetService.Instance().ShiftConfirm(confirmRequest, CalculateConfirmationTime(DateTime.Now));
                if (status)
                {
                    await ChatService.Instance().GetAllNewMessagesFromServer();
                    CreateMainItemsList();
                    ActiveCandidateDashboardService.Instance().SetValueOfShiftBadgeCount();
                }
            }
        }

        ChatDialogModel chatDialogModel;

        string badgeCount;
        public string BadgeCount
        {
            get
            {
                return badgeCount;
            }
            set
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    badgeCount = value;
                    OnPropertyChanged(nameof(BadgeCount));
                });
            }
        }

        bool isBadgeVisible;
        public bool IsBadgeVisible
        {
            get
            {
                return isBadgeVisible;
            }
            set
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    isBadgeVisible = value;
                    OnPropertyChanged(nameof(IsBadgeVisible));
                });
            }
        }

        public void SubscribeToEvents()
        {
            ChatService.Instance().ChatListEvent += UpdateBadgeCount;
        }

        public void UnsubscribeToEvents()
        {
            ChatService.Instance().ChatListEvent -= UpdateBadgeCount;
        }

        public void UpdateBadgeCount(object sender, EventArgs e)
        {
            chatDialogModel = ChatService.Instance().GetChatDialogFoStaffRequestId(ShiftDetails.StaffRequestId);
            if (chatDialogModel != null)
            {
                BadgeCount = chatDialogModel.NewmessageCount.ToString();
                IsBadgeVisible = chatDialogModel.NewmessageCount > 0;
            }
        }

        private int GetJobOrderIdFromBusiness()
        {
            return TimeSheetService.Instance().GetJobOderIdForTimeSheet(TimeShetId);
        }

        public async Task UpdateMyShiftCheckInCheckOutTime(DateTime checkInTime)
        {
            MyShiftsCheckInCheckOut model = new MyShiftsCheckInCheckOut();
            var candidateID = Settings.getSettings("candidateId");
            if (!string.IsNullOrEmpty(candidateID))
            {
                model.candidateId = Convert.ToInt32(candidateID);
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
            var status = await TimeSheetService.Instance().CheckInCheckOutTimeSheet(model, "Check-in", ShiftDetails.TimesheetId, ShiftDetails.IsLocationCaptureEnabled);
            if (status)
            {
                CreateMainItemsList();
            }
        }

        public async Task UpdateBreakDetails(ShiftBreakTime shiftBreak, TrackerItemTemplate template)
        {
            if (shiftBreak != null && template != null)
            {
                SaveBreakRequestModel model = new SaveBreakRequestModel()
                {
                    BreakId = template.BreakId,
                    BreakCategory = template.BreakCategory,
                    BreakType = template.BreakPaymentType,
                    BreakDuration = (int)(shiftBreak.BreakEndTime - shiftBreak.BreakStartTime).TotalMinutes,
                    ActualBreakStartTime = template.PlannedBreakCheckInDateTime.Date.Add(shiftBreak.BreakStartTime),
                    ActualBreakEndTime = template.PlannedBreakCheckOutDateTime.Date.Add(shiftBreak.BreakEndTime),
                };
                var status = await TimeSheetService.Instance().SaveBreakDetails(model, ShiftDetails.TimesheetId);
                if (status)
                {
                    CreateMainItemsList();
                }
            }
        }

        public int CheckIfValidCheckInCheckOutTime()
        {
            if (ShiftDetails.ActualCheckInTime > DateTime.Now)
            {
                return 1;
            }
            if (ShiftDetails.ActualCheckOutTime > DateTime.Now)
            {
                return 2;
            }
            if (ShiftDetails.ActualCheckInTime > ShiftDetails.ActualCheckOutTime)
            {
                return 3;
            }
            if (ShiftDetails.ActualCheckInTime.TimeOfDay == ShiftDetails.ActualCheckOutTime.TimeOfDay)
            {
                return 4;
            }
            if ((ShiftDetails.ActualCheckOutTime - ShiftDetails.ActualCheckInTime).TotalMinutes > 840)
            {
                return 5;
            }
            return 0;
        }

        public bool CheckIfvalidDate()
        {
            if (ShiftDetails.ActualCheckInTime.Date != ShiftDetails.ActualCheckOutTime.Date)
            {
                return false;
            }

            return true;
        }

        public bool CheckIfValidDurationIncludingBreak()
        {
            var status = CheckIfBreakIsValid();
            if (status == false)
            {
                MessagingCenter.Send(this, "InvalidBreaktimeNotification");
                return false;
            }
            return true;
        }

        public bool CheckIfBreakIsValid()
        {
            var ShiftDuration = CalculateTotalDurationinDateTime();
            if (ShiftDetails.BreakPaid == false && (ShiftDuration > TimeSpan.Zero && ShiftDuration <= ShiftDetails.BreakTime))
            {
                return false;
            }
            return true;
        }

        public TimeSpan CalculateTotalDurationinDateTime()
        {
            return ShiftDetails.ActualCheckOutTime - ShiftDetails.ActualCheckInTime;
        }

        public async Task<ClientRatingDetails> SubmitTimeSheet()
        {
            ShiftSubmitForApproval shiftSubmitData = new ShiftSubmitForApproval();
            shiftSubmitData.BreakDetails = new List<ShiftBreakRequestModel>();
            shiftSubmitData.AssignmentId = ShiftDetails.TimesheetId;
            shiftSubmitData.staffRequestID = ShiftDetails.StaffRequestId;
            shiftSubmitData.jobOrderID = ShiftDetails.JobOrderId;
            shiftSubmitData.checkInTime = ShiftDetails.ActualCheckInTime == ShiftDetails.PlannedCheckInTime ? ShiftDetails.PlannedCheckInTime.Add(TimeSpan.FromSeconds(1)) : ShiftDetails.ActualCheckInTime;
            shiftSubmitData.checkOutTime = ShiftDetails.ActualCheckOutTime == ShiftDetails.PlannedCheckOutTime ? ShiftDetails.PlannedCheckOutTime.Add(TimeSpan.FromSeconds(1)) : ShiftDetails.ActualCheckOutTime;
            shiftSubmitData.TipAmount = ShiftDetails.TipReceived;
            shiftSubmitData.assignedCandidateID = Convert.ToInt32(Settings.getSettings("candidateId"));
            shiftSubmitData.assignmentDate = DateTime.Parse(DateTime.Now.ToString());
            shiftSubmitData.IsBreakPaid = ShiftDetails.BreakPaid;
            shiftSubmitData.BreakDuration = ShiftDetails.PlannedBreakDuration;
            shiftSubmitData.StateCode = ShiftDetails.StateCode;
            if (ShiftDetails.BreakDetails != null && ShiftDetails.BreakDetails.Count > 0)
            {
                foreach (var item in ShiftDetails.BreakDetails)
                {
                    ShiftBreakRequestModel model = new ShiftBreakRequestModel();
                    model.Type = item.BreakCategory;
                    model.PlannedBreakCheckInTime = item.PlannedBreakCheckInTime == DateTime.MinValue ? DateTimeOffset.MinValue : item.PlannedBreakCheckInTime;
                    model.PlannedBreakCheckOutTime = item.PlannedBreakCheckOutTime == DateTime.MinValue ? DateTimeOffset.MinValue : item.PlannedBreakCheckOutTime;
                    if (item.BreakCategory == BreakType.Meal)
                    {
                        // condition Added to pass break check-in and check-out time as Minvalue for meal breaks if shift end prior to planned break time
                        if (ShiftDetails.ActualCheckOutTime < item.PlannedBreakCheckInTime)
                        {
                            model.ActualBreakCheckInTime = DateTimeOffset.MinValue;
                            model.ActualBreakCheckOutTime = DateTimeOffset.MinValue;
                        }
                        else
                        {
                            model.ActualBreakCheckInTime = item.ActualBreakCheckInTime == DateTime.MinValue ? DateTimeOffset.MinValue : item.ActualBreakCheckInTime;
                            model.ActualBreakCheckOutTime = item.ActualBreakCheckOutTime == DateTime.MinValue ? DateTimeOffset.MinValue : item.ActualBreakCheckOutTime;
                        }
                    }
                    else
                    {
                        model.ActualBreakCheckInTime = item.ActualBreakCheckInTime == DateTime.MinValue ? DateTimeOffset.MinValue : item.ActualBreakCheckInTime;
                        model.ActualBreakCheckOutTime = item.ActualBreakCheckOutTime == DateTime.MinValue ? DateTimeOffset.MinValue : item.ActualBreakCheckOutTime;
                    }

                    model.Editable = item.Editable;
                    shiftSubmitData.BreakDetails.Add(model);
                }
            }
            try 
            {
                var result = await TimeSheetService.Instance().SubmitForApproval(shiftSubmitData, ShiftDetails.IsLocationCaptureEnabled);
                if(result != null)
                {
                    CreateMainItemsList();
                    SetIsViewSummaryVisible();
                    TimeSheetService.Instance().UpdateLogicalCheckInAndCheckout(ShiftDetails.TimesheetId, shiftSubmitData);
                    ShiftDetails.EstimatedCost = result.totalEarnings;
                    ShiftDetails.TotalEarning = result.totalEarnings;
                    ShiftDetails.TimesheetStatus =  AssignmentStatus.Provisional;
                    EstimatedWage = $"{"$"}{Math.Round(ShiftDetails.TotalEarning, 2)}";
                    return new ClientRatingDetails { ClientId = result.clientId, PlannerId = result.plannerId, IsAllShiftSubmitted = result.isAllShiftSubmitted, CandidateId = Convert.ToInt32(ShiftDetails.CandidateId), JobOrderId = ShiftDetails.JobOrderId, ClientName = ShiftDetails.ClientName };
                }
            }
            catch(Exception ex)
            {
                Logger.Log("JobTrackerVM", ex, AppLogLevel.Warning, ErrorInducedIn.Server);
                throw ex;
            }
            return null;
        }

        public async Task RefreshShifts()
        {
            try
            {
                // refresh my shifts here for timer on landing page
                await TimeSheetService.Instance().ReloadShiftsData(DateTime.Now);
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.Error, ErrorInducedIn.Server);
            }
        }

        public DateTime CalculateCheckIntime(TimeSpan checkinTime)
        {
            return ShiftDetails.PlannedCheckInTime.Date + checkinTime;
        }

        /// <summary>
        /// This function recalculates Logical Checkout time based on Time Entered
        /// and Logical CheckIn Time.
        /// </summary>
        /// <param name="checkoutTime"></param>
        /// <returns></returns>
        public DateTime CalculateCheckoutTime(TimeSpan checkoutTime)
        {
            DateTime LogicalCheckOutTime;
            TimeSpan timeSpan = new TimeSpan(23, 59, 59);

            // This Situation represents Above Midnight case i.e. Logical CheckIn and CheckOut are on different dates.
            if (ShiftDetails.PlannedCheckInTime.Date != ShiftDetails.PlannedCheckOutTime.Date
                && checkoutTime >= ShiftDetails.PlannedCheckInTime.TimeOfDay && checkoutTime <= timeSpan)
            {
                LogicalCheckOutTime = ShiftDetails.PlannedCheckInTime.Date.Add(checkoutTime);
            }

            // This Situation represents Midnight case i.e. Logical CheckOut Date is next date of Logical CheckIn Date.
            else if (ShiftDetails.PlannedCheckInTime.Date == ShiftDetails.PlannedCheckOutTime.Date
                && checkoutTime < ShiftDetails.PlannedCheckInTime.TimeOfDay)
            {
                LogicalCheckOutTime = ShiftDetails.PlannedCheckOutTime.Date.AddDays(1).Add(checkoutTime);
            }

            else
            {
                LogicalCheckOutTime = ShiftDetails.PlannedCheckOutTime.Date.Add(checkoutTime);
            }

            var diff = LogicalCheckOutTime.Subtract(ShiftDetails.ActualCheckInTime).TotalHours;
            if (diff < 0 || diff > 14)
            {
                Logger.Log("ShiftCheckOutTimeLog", $"Shift Issue :- ActualCheckIn :- {new DateTimeOffset(ShiftDetails.ActualCheckInTime)}:- ActualCheckOut :-{new DateTimeOffset(LogicalCheckOutTime)}:- PlannedCheckIn :-{ShiftDetails.PlannedCheckInTimeForLogging}:- PlannedCheckOut :-{ShiftDetails.PlannedCheckOutTimeForLogging}:- OriginalDate:-{DateTimeOffset.Now}:- TimesheetId :-{ShiftDetails.TimesheetId.ToString()}:- ClientName :-{ShiftDetails.ClientName}:- Shift Duration :- {diff.ToString()}", AppLogLevel.Info, ErrorInducedIn.Client, isSystemLog: false);
            }
            return LogicalCheckOutTime;
        }

        /// <summary>
        /// This function recalculates Logical Confirmation time as per  
        /// Planned date and time while sending confirmation to server.
        /// NOTE : Use this funcation only for Confirmation, don't use anywhere else.
        /// </summary>
        /// <param name="confirmTime"></param>
        /// <returns></returns>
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
    }
}
