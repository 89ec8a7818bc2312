/*
 * Builds and pages the two job-offer lists of the job matches screen, one of bookable offers and
 * one of waitlisted offers, as date-titled groups of cards, and swaps in a placeholder tile when a
 * list cannot or does not show offers. SetData reads the cached profile, sets the disabled flag
 * and card height, then SetJobMatchDetails clears both lists, resets paging and fetches page 1
 * through JobOfferService. Card building runs in GetAllGuaranteedJobs or GetAllWaitListedJobs,
 * which end by choosing the empty-list tile. LoadMoreGuaranteed and LoadMoreStandBy append later
 * pages until a page comes back with fewer than 20 offers. Booking, passing and refreshing call
 * the services and then reload through the same path, so the profile snapshot, paging counters and
 * disabled flag are shared state that each reload recomputes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Data;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Resources;
using DraveRel.ServiceModels;
using DraveRel.UI.DashBoard.Views.Tiles;
using DraveRel.UI.JobOffers.Views;
using DraveRel.Utilities;
using Microsoft.AppCenter.Crashes;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.ViewModels
{
  public class JobMatchesVM : BaseViewModel
  {
    /// <summary>
    /// Screen height is divided by this to size a card; on a screen 810 units tall, SetData sets
    /// CardHeight to 300.
    /// </summary>
    private const double CardHeightDivisionFactor = 2.7;
    /// <summary>
    /// Used only to persist the local certificate list in UpdateLocalCertTags.
    /// </summary>
    private readonly CacheServiceAgent _cacheAgent;
    /// <summary>
    /// Drives the full loading indicator during loads and page fetches; IsListBusy is the separate
    /// flag for pull-to-refresh.
    /// </summary>
    private bool _busyLoading = false;
    private bool _isListBusy;

    private bool _activateAccountOrEmptyCardVisible;
    private string _activateAccountOrEmptyCardHeaderText;
    private string _activateAccountOrEmptyCardContentText1;
    private string _activateAccountOrEmptyCardButtonText;
    private bool _activateAccountButtonVisible;
    private double _activateAccountCardHeight;
    private double _emptyWaitListJobtCardHeight;
    private bool _waitListJobEmptyCardVisible;
    private string _waitListJobEmptyCardHeaderText;
    private string _waitListJobEmptyCardContentText1;
    private string _emptyCardWaitlistButtonText;
    private bool _isReserveTipVisible = false;
    private ICommand _refreshCommand;
    /// <summary>
    /// Last result of the verification check in IsCandidateActivated, written as a side effect of
    /// each call.
    /// </summary>
    private bool _isCandidateVerified;
    private bool _isCandidateOutofRegion;
    /// <summary>
    /// Profile snapshot taken by SetCandidateProfile; it is null until SetData runs, and while null
    /// IsCandidateActivated and IsCandidateOutsideRegion both return false.
    /// </summary>
    private CandidateProfileDetails _profileData;
    /// <summary>
    /// Plain property with no change notification; set from the profile's account status in
    /// SetCandidateProfile and forced to true when SetData catches CandidateDisabledException. It
    /// hides the counts in the tab texts and stops paging.
    /// </summary>
    public bool CandidateIsDisabled { get; set; }
    private bool _isDisabledOrOob;

    /// <summary>
    /// Both start as empty collections, so the null checks in the list builders only matter if a
    /// caller or binding assigns null.
    /// </summary>
    private ObservableCollection<JobCardListModel> _guaranteedJobCardLists = new ObservableCollection<JobCardListModel>();
    private ObservableCollection<JobCardListModel> _waitListCardLists = new ObservableCollection<JobCardListModel>();

    private double _guaranteedCardLabelWidth = 250;
    private double _guaranteedCardButtonWidth = 120;
    private double _waitListCardLabelWidth = 250;
    private double _waitListCardButtonWidth = 120;

    /// <summary>
    /// Last page fetched for each list; SetJobMatchDetails resets both to 1 and each LoadMore call
    /// increments before fetching, so the first load-more asks for page 2.
    /// </summary>
    private int _guaranteedPageNumber = 1;
    private int _waitlistedPageNumber = 1;
    private int _guaranteedCount;
    private int _waitlistCount;
    private readonly ICustomResourceManager _resourceManager = CustomResourceManager.Instance;
    /// <summary>
    /// Set once a page returns fewer than 20 offers; while true, LoadMoreGuaranteed or
    /// LoadMoreStandBy returns at once.
    /// </summary>
    private bool _guaranteedListReachEnd;
    private bool _waitlistListReachEnd;
    /// <summary>
    /// Placeholder views shown in place of each list; null means the list itself is shown. The
    /// HandleEmptyeCard methods choose them.
    /// </summary>
    private View _bookNowEmptyListCard;
    private View _standByEmptyListCard;
    public bool BusyLoading
    {
      get => _busyLoading;
      set
      {
        _busyLoading = value;
        OnPropertyChanged(nameof(BusyLoading));
      }
    }

    /// <summary>
    /// Bound to the pull-to-refresh state and set only by ExecuteRefreshCommandAsync.
    /// </summary>
    public bool IsListBusy
    {
      get => _isListBusy;
      set
      {
        _isListBusy = value;
        OnPropertyChanged(nameof(IsListBusy));
      }
    }

    /// <summary>
    /// The setter replaces the whole collection, as the empty-card handlers do, so views must
    /// follow the change notification to the new instance.
    /// </summary>
    public ObservableCollection<JobCardListModel> GuaranteedJobCardsList
    {
      get => _guaranteedJobCardLists;
      set
      {
        _guaranteedJobCardLists = value;
        OnPropertyChanged(nameof(GuaranteedJobCardsList));
      }
    }

    /// <summary>
    /// Changing the count also rebuilds the tab header text; an unchanged value skips both the
    /// notification and the text, which is why SetJobMatchDetails calls UpdateJobOfferCount
    /// afterward.
    /// </summary>
    public int GuaranteedCount
    {
      get => _guaranteedCount;
      set
      {
        if (_guaranteedCount != value)
        {
          _guaranteedCount = value;
          OnPropertyChanged(nameof(GuaranteedCount));
          SetGuaranteedText();
        }
      }
    }
    private string _guaranteedText;
    public string GuaranteedText
    {
      get => _guaranteedText;
      set
      {
        if (_guaranteedText != value)
        {
          _guaranteedText = value;
          OnPropertyChanged(nameof(GuaranteedText));
        }
      }
    }

    /// <summary>
    /// Appends the count in brackets only when it is positive and the candidate is not disabled: a
    /// count of 5 gives the header followed by " (5)", while 0 or a disabled candidate gives the
    /// bare header.
    /// </summary>
    private void SetGuaranteedText()
    {
      var text = GuaranteedCount > 0 && !CandidateIsDisabled ?
        $"{Localize.GetString("res_cand_jobmatches_guaranteed_tab_headertext")} ({GuaranteedCount})" : Localize.GetString("res_cand_jobmatches_guaranteed_tab_headertext");
      GuaranteedText = text;
    }

    /// <summary>
    /// Same rule as GuaranteedCount, applied to the waitlist tab header.
    /// </summary>
    public int WaitlistCount
    {
      get => _waitlistCount;
      set
      {
        if (_waitlistCount != value)
        {
          _waitlistCount = value;
          OnPropertyChanged(nameof(WaitlistCount));
          SetWaitListText();
        }
      }
    }
    private string _waitListText;
    public string WaitListText
    {
      get => _waitListText;
      set
      {
        if (_waitListText != value)
        {
          _waitListText = value;
          OnPropertyChanged(nameof(WaitListText));
        }
      }
    }

    /// <summary>
    /// Waitlist counterpart of SetGuaranteedText, with the same rule for when the count is shown.
    /// </summary>
    private void SetWaitListText()
    {
      var text = WaitlistCount > 0 && !CandidateIsDisabled ?
        $"{Localize.GetString("res_cand_jobmatches_waitlist_tab_headertext")} ({WaitlistCount})" : Localize.GetString("res_cand_jobmatches_waitlist_tab_headertext");
      WaitListText = text;
    }

    public ObservableCollection<JobCardListModel> WaitListCardsList
    {
      get => _waitListCardLists;
      set
      {
        _waitListCardLists = value;
        OnPropertyChanged(nameof(WaitListCardsList));
      }
    }

    public bool ActivateAccountOrEmptyCardVisible
    {
      get => _activateAccountOrEmptyCardVisible;
      set
      {
        _activateAccountOrEmptyCardVisible = value;
        OnPropertyChanged(nameof(ActivateAccountOrEmptyCardVisible));
      }
    }

    public bool WaitListJobEmptyCardVisible
    {
      get => _waitListJobEmptyCardVisible;
      set
      {
        _waitListJobEmptyCardVisible = value;
        OnPropertyChanged(nameof(WaitListJobEmptyCardVisible));
      }
    }

    public string WaitListJobEmptyCardHeaderText
    {
      get => _waitListJobEmptyCardHeaderText;
      set
      {
        _waitListJobEmptyCardHeaderText = value;
        OnPropertyChanged(nameof(WaitListJobEmptyCardHeaderText));
      }
    }
    public string WaitListJobEmptyCardContentText1
    {
      get => _waitListJobEmptyCardContentText1;
      set
      {
        _waitListJobEmptyCardContentText1 = value;
        OnPropertyChanged(nameof(WaitListJobEmptyCardContentText1));
      }
    }
    public string EmptyCardWaitlistButtonText
    {
      get => _emptyCardWaitlistButtonText;
      set
      {
        _emptyCardWaitlistButtonText = value;
        OnPropertyChanged(nameof(EmptyCardWaitlistButtonText));
      }
    }
    public string ActivateAccountOrEmptyCardHeaderText
    {
      get => _activateAccountOrEmptyCardHeaderText;
      set
      {
        _activateAccountOrEmptyCardHeaderText = value;
        OnPropertyChanged(nameof(ActivateAccountOrEmptyCardHeaderText));
      }
    }
    public string ActivateAccountOrEmptyCardContentText1
    {
      get => _activateAccountOrEmptyCardContentText1;
      set
      {
        _activateAccountOrEmptyCardContentText1 = value;
        OnPropertyChanged(nameof(ActivateAccountOrEmptyCardContentText1));
      }
    }
    public string ActivateAccountOrEmptyCardButtonText
    {
      get => _activateAccountOrEmptyCardButtonText;
      set
      {
        _activateAccountOrEmptyCardButtonText = value;
        OnPropertyChanged(nameof(ActivateAccountOrEmptyCardButtonText));
      }
    }
    public double GuaranteedCardLabelWidth
    {
      get => _guaranteedCardLabelWidth;
      set
      {
        _guaranteedCardLabelWidth = value;
        OnPropertyChanged(nameof(GuaranteedCardLabelWidth));
      }
    }
    public double GuaranteedCardButtonWidth
    {
      get => _guaranteedCardButtonWidth;
      set
      {
        _guaranteedCardButtonWidth = value;
        OnPropertyChanged(nameof(GuaranteedCardButtonWidth));
      }
    }
    public double WaitListCardLabelWidth
    {
      get => _waitListCardLabelWidth;
      set
      {
        _waitListCardLabelWidth = value;
        OnPropertyChanged(nameof(WaitListCardLabelWidth));
      }
    }
    public double WaitListCardButtonWidth
    {
      get => _waitListCardButtonWidth;
      set
      {
        _waitListCardButtonWidth = value;
        OnPropertyChanged(nameof(WaitListCardButtonWidth));
      }
    }

    public bool ActivateAccountButtonVisible
    {
      get => _activateAccountButtonVisible;
      set
      {
        _activateAccountButtonVisible = value;
        OnPropertyChanged(nameof(ActivateAccountButtonVisible));
      }
    }

    public double ActivateAccountCardHeight
    {
      get => _activateAccountCardHeight;
      set
      {
        _activateAccountCardHeight = value;
        OnPropertyChanged(nameof(ActivateAccountCardHeight));
      }
    }

    public double EmptyWaitListJobtCardHeight
    {
      get => _emptyWaitListJobtCardHeight;
      set
      {
        _emptyWaitListJobtCardHeight = value;
        OnPropertyChanged(nameof(EmptyWaitListJobtCardHeight));
      }
    }

    public bool IsReserveTipVisible
    {
      get => _isReserveTipVisible;
      set
      {
        _isReserveTipVisible = value;
        OnPropertyChanged(nameof(IsReserveTipVisible));
      }
    }

    public bool IsDisabledOrOOB
    {
      get => _isDisabledOrOob;
      set
      {
        _isDisabledOrOob = value;
        OnPropertyChanged(nameof(IsDisabledOrOOB));
      }
    }

    /// <summary>
    /// Assigning the view instance already held raises no notification; a new tile instance always
    /// does.
    /// </summary>
    public View BookNowEmptyListCard
    {
      get => _bookNowEmptyListCard;

      set
      {
        if (_bookNowEmptyListCard == value)
          return;
        _bookNowEmptyListCard = value;
        OnPropertyChanged(nameof(BookNowEmptyListCard));
      }
    }

    public View StandByEmptyListCard
    {
      get => _standByEmptyListCard;

      set
      {
        if (_standByEmptyListCard == value)
          return;
        _standByEmptyListCard = value;
        OnPropertyChanged(nameof(StandByEmptyListCard));
      }
    }

    private double _cardHeight;
    /// <summary>
    /// Set from screen height in SetData; an equal value raises no notification.
    /// </summary>
    public double CardHeight
    {
      get => _cardHeight;

      set
      {
        if (_cardHeight == value) return;
        _cardHeight = value;
        OnPropertyChanged(nameof(CardHeight));
      }
    }

    /// <summary>
    /// Created on first access and reused, so bindings always receive the same command instance.
    /// </summary>
    public ICommand RefreshCommand => _refreshCommand ?? (_refreshCommand = new Command(async (param) => await ExecuteRefreshCommandAsync()));

    /// <summary>
    /// The cache agent is the only state created here; profile, lists and counts are filled by
    /// SetData.
    /// </summary>
    public JobMatchesVM()
    {
      _cacheAgent = new CacheServiceAgent();
    }

    /// <summary>
    /// Entry point for loading the screen. The profile is read first because the disabled flag, tab
    /// texts and activation checks all depend on it. A disabled candidate skips the server fetch
    /// and reaches the disabled tiles through the exception path. A null profile makes
    /// SetCandidateProfile throw InvalidOperationException, which the general handler only logs,
    /// leaving the lists as they were.
    /// </summary>
    public async Task SetData()
    {
      try
      {
        BusyLoading = true;
        SetCandidateProfile();
        CardHeight = (App.ScreenHeight / CardHeightDivisionFactor);
        // Refreshes the tab headers before any fetch, so a disabled candidate sees headers without
        // counts.
        UpdateJobOfferCount();
        if (CandidateIsDisabled)
          throw new CandidateDisabledException();

        await SetJobMatchDetails();
      }
      catch (CandidateDisabledException candidateDisabled)
      {
        CandidateIsDisabled = true;
        // Clears the cached offers and, with the flag now true, replaces both lists with the
        // disabled tile.
        await UpdateDisableStateJobCard();
        Logger.Log("JobMatchesVM SetData candidate disabled", candidateDisabled, AppLogLevel.Warning, ErrorInducedIn.Service, false);
      }
      catch (Exception ex)
      {
        Logger.Log("GetCandidateJobOffers", ex, AppLogLevel.Warning, ErrorInducedIn.DataProcessing);
      }

      // Reached after either handler as well as on success, so the loading indicator is always
      // cleared.
      BusyLoading = false;
    }

    /// <summary>
    /// Returns the service's full list unfiltered; GetJobMatchesAppSurveyQuestions narrows it.
    /// </summary>
    public List<MutipleSurveyQuestions> GetAppSurveyQuestions()
    {
      return ProfileService.Instance().GetAppSurveyQuestions();
    }

    /// <summary>
    /// Keeps only questions whose Type is the job type or the shared type; a null or empty source
    /// gives an empty list, never null.
    /// </summary>
    public List<MutipleSurveyQuestions> GetJobMatchesAppSurveyQuestions()
    {
      var jobMatchesSurveyQuestions = new List<MutipleSurveyQuestions>();
      var allSurveyQuestion = GetAppSurveyQuestions();
      if (allSurveyQuestion != null && allSurveyQuestion.Any())
      {
        jobMatchesSurveyQuestions = allSurveyQuestion
          .Where(q => q.Type == (int)SurveyMobileType.Job || q.Type == (int)SurveyMobileType.Both)
          .ToList();
      }
      return jobMatchesSurveyQuestions;
    }

    /// <summary>
    /// Appends to the existing list rather than replacing it, which is how LoadMoreGuaranteed adds
    /// later pages; SetJobMatchDetails clears the list before page 1. The placeholder tile is
    /// re-chosen after every append.
    /// </summary>
    public async Task GetAllGuaranteedJobs(List<CandidateJobOffer> jobOffers)
    {
      if (GuaranteedJobCardsList == null)
      {
        GuaranteedJobCardsList = new ObservableCollection<JobCardListModel>();
      }
      var guarantedList = await GetGuaranteedJobOffers(jobOffers);
      foreach (var jobs in guarantedList)
      {
        GuaranteedJobCardsList.Add(jobs);
      }
      HandleEmptyeCardForGuaranteedJobs();
    }
    /// <summary>
    /// Turns bookable offers into cards grouped under a date title. An offer whose shifts fall on
    /// several dates yields one card per date, each carrying all of the offer's shifts; an offer
    /// with partial shifts enabled yields only the card for its first date group. Offers without
    /// shifts yield no cards. On any exception it logs and returns null.
    /// </summary>
    private async Task<IEnumerable<JobCardListModel>> GetGuaranteedJobOffers(List<CandidateJobOffer> jobOffers)
    {
      try
      {
        var appliedJobCards = new List<JobCardModel>();
        if (jobOffers != null && jobOffers.Count > 0)
        {
          // Only BookingGig offers are used; other offer types in the page are ignored.
          foreach (var candidateJobOffer in jobOffers.Where(j => j.OfferType.Equals((int)OfferType.BookingGig)))
          {
            // Groups by calendar date, so three shifts on two dates give two groups and a
            // shiftsCount of 2.
            var shiftsGroupedByDate = candidateJobOffer.Shifts?.GroupBy(x => x.FromTime.Date)?.ToList();
            if (shiftsGroupedByDate != null && shiftsGroupedByDate.Any())
            {
              var shiftsCount = shiftsGroupedByDate.Count;

              foreach (var singleDateGroup in shiftsGroupedByDate)
              {
                // Each card takes its Date from its own date group but its start and end times,
                // JobStartTime and Shifts from the offer as a whole. MoreShiftText receives
                // shiftsCount - 2, so 4 date groups give 2; with fewer than 3 groups the number is
                // zero or negative, but IsMoreShiftCardVisible is then false. Withdrawal reasons
                // are fetched again for each card, all shifts start selected, and every section
                // starts collapsed except the book and pass buttons.
                var jobCard = new JobCardModel()
                {
                  RoleImage = GetJobStatusImage(candidateJobOffer),
                  RoleImageHint = GetJobStatusHint(candidateJobOffer),
                  RoleName = candidateJobOffer.RoleName,
                  JobOfferID = candidateJobOffer.OfferId,
                  JobOrderID = candidateJobOffer.OrderId,
                  GroupID = candidateJobOffer.GroupId,
                  EventName = GetEventName(candidateJobOffer.EventName),
                  JobDescription = GetJobDescription(candidateJobOffer),
                  JobOfferDeeplink = candidateJobOffer.JobOfferDeeplink,
                  ClientName = candidateJobOffer.CompanyName,
                  ShiftsCount = shiftsCount,
                  FirstShiftStartTime = GetShiftsStartTime(candidateJobOffer.Shifts),
                  FirstShiftEndTime = GetShiftsEndTime(candidateJobOffer.Shifts),
                  HourlyRate = candidateJobOffer.HourlyRate,
                  DressCode = candidateJobOffer.DressCode,
                  IsComplainceMet = candidateJobOffer.IsComplainceMet,

                  IsShiftSecondCardVisible = shiftsCount > 1,
                  IsMoreShiftCardVisible = shiftsCount > 2,
                  MoreShiftText = string.Format(Localize.GetString("res_cand_jobmatches_more_shift_txt"), shiftsCount - 2),
                  VenueAddress = candidateJobOffer.VenueAddress,
                  Latitude = candidateJobOffer.Latitude,
                  Longitude = candidateJobOffer.Longitude,
                  Date = singleDateGroup?.FirstOrDefault()?.FromTime.ToString("dddd, MMMM dd, yyyy").ToUpper(),
                  JobStartTime = candidateJobOffer.Shifts.Any() ? candidateJobOffer.Shifts.FirstOrDefault().FromTime : DateTime.MinValue,

                  IsDescriptionVisible = false,
                  IsShiftVisible = false,
                  IsDressCodeVisible = false,
                  IsLocationVisible = false,
                  IsPassReasonVisible = false,
                  BookGigVisible = true,
                  IsShareJobVisible = false,
                  PassButtonVisibility = true,
                  ExpandedBookGigButtonVisible = true,
                  CardBottonButtonAreaVisible = false,

                  IsGuaranteed = true,
                  IsReserved = false,
                  TopActionButtonText = Localize.GetString("res_cand_jobmatches_bookgig_text"),
                  BottomLeftButtonText = Localize.GetString("res_cand_jobmatches_pass_text"),
                  BottomLeftButtonAction = "PASS",
                  BottomRightButtonText = Localize.GetString("res_cand_jobmatches_bookgig_text"),
                  BottomRightButtonAction = "Book Gig",
                  FlexibleShiftCornerRadius = Device.RuntimePlatform == "Android" ? 15 : 7,
                  IsSubmitPassEnabled = true,
                  PassReasonsList = await GetWithdrawalReasons(),
                  IsFlexibleShift = candidateJobOffer.PartialShiftEnabled && candidateJobOffer.Shifts.Count > 1,
                  SelectedPartialShiftCountText = Localize.GetString("res_cand_jobmatches_allShiftSelected_txt"),
                  Shifts = candidateJobOffer.Shifts,
                  Tags = candidateJobOffer.Tags,
                  SelectedShifts = candidateJobOffer.Shifts.Select((shift) => new ShiftModel
                  {
                    ShiftId = shift.ShiftId,
                    FromTime = shift.FromTime,
                    ToTime = shift.ToTime,
                    IsSelected = true
                  }).ToList(),
                  ViewedDate = candidateJobOffer.ViewedDate,
                  ClientAssessmentStatus = candidateJobOffer.ClientAssessmentStatus,
                  VenueLocation = Localize.GetString("res_cand_my_shift_card_label_location", string.Empty) + " - " +
                                  Common.ConvertDecimalToString(candidateJobOffer.DistanceToVenue, "0.#")
                                  + " " + Localize.GetString("res_cand_shiftDetails_location_awayFrom_home", string.Empty),
                  DistanceToVenue = candidateJobOffer.DistanceToVenue
                };
                // Added before Appointments is filled; it is the same object, so the later
                // assignment still reaches the card in the list.
                appliedJobCards.Add(jobCard);

                // Builds one single-point calendar event per shift day; a shift is skipped when an
                // event with the same day of month already exists.
                jobCard.Appointments = new CalendarEventCollection();
                foreach (var shift in candidateJobOffer.Shifts)
                {
                  if (!jobCard.Appointments.Any(x => x.StartTime.Day == shift.FromTime.Day))
                  {
                    CalendarInlineEvent calendarEvent = new CalendarInlineEvent()
                    {
                      StartTime = shift.FromTime,
                      EndTime = shift.FromTime,
                      Subject = candidateJobOffer.EventName,
                      Color = Colors.MyShiftCalenderDaySelectedTextBavkgroundColor
                    };
                    jobCard.Appointments.Add(calendarEvent);
                  }
                }
                // Shifts cannot be empty here because at least one date group exists, so the first
                // event is present; it is recoloured white, as the waitlist builder does with the
                // event it names selectedDate.
                jobCard.Appointments.FirstOrDefault().Color = Color.White;
                // For a flexible-shift offer one card stands for the whole offer, so the loop over
                // date groups stops after the first card.
                if (candidateJobOffer.PartialShiftEnabled)
                  break;
              }
            }
          }
        }

        // Sorting before grouping makes groups appear in order of their earliest card, since LINQ
        // grouping keeps first-occurrence order; cards inside a group stay sorted by their offer's
        // first shift time.
        var jobsOrdered = from x in appliedJobCards
                          orderby x.JobStartTime
                          group x by x.Date into grp
                          let key = grp.Key
                          select grp;
        // Each group becomes a JobCardListModel titled with its date key.
        var group = new List<JobCardListModel>();
        foreach (var item in jobsOrdered)
        {
          var list = new JobCardListModel(item.Key);
          list.AddRange(item);
          group.Add(list);
        }
        return group;
      }
      catch (Exception e)
      {
        Logger.Log("Get guaranteed job offers", e);
      }
      // Reached only from the catch; callers then receive null.
      return null;
    }

    public async Task LoadMoreGuaranteed()
    {
      // Paging stops for a disabled candidate or once a short page has been seen. A reload of
      // page 1 (SetJobMatchDetails) restarts paging.
      if (CandidateIsDisabled == true || _guaranteedListReachEnd) return;

      try
      {
        BusyLoading = true;
        _guaranteedPageNumber++;
        // Uses the already incremented page number; a null result is logged and treated as an
        // empty page, which also ends paging.
        var jobOffers = await GetJobOffersFromServerPage(OfferType.BookingGig, _guaranteedPageNumber);
        if (jobOffers == null)
        {
          Logger.Log("Job offers from server", "Job offers came back null");
          jobOffers = new List<CandidateJobOffer>();
        }
        
        // Pages are taken to hold 20 offers: a page of 20 allows another request, while a page of
        // 7 or 0 marks the end.
        _guaranteedListReachEnd = jobOffers.Count < 20;
        await GetAllGuaranteedJobs(jobOffers);
      }
      catch(Exception ex)
      {
        // Reported to App Center and shown to the user; the page number stays incremented, so the
        // next call asks for the following page.
        Crashes.TrackError(ex);
        await AlertHelper.DisplayAlert(_resourceManager.GetString("GenericErrorTitle"), 
                                       _resourceManager.GetString("ErrorLoadingJobMatches"), 
                                       _resourceManager.GetString("Ok"),
                                       ex);
      }
      finally
      {
        BusyLoading = false;
      }
    }

    /// <summary>
    /// Waitlist counterpart of LoadMoreGuaranteed with the same 20-offer end rule; failures are
    /// written to the log instead of Crashes.TrackError, and an alert is shown.
    /// </summary>
    public async Task LoadMoreStandBy()
    {
      if (CandidateIsDisabled == true || _waitlistListReachEnd) return;

      try
      {
        BusyLoading = true;
        _waitlistedPageNumber++;
        var jobOffers = await GetJobOffersFromServerPage(OfferType.Waitlist, _waitlistedPageNumber);
        _waitlistListReachEnd = jobOffers.Count < 20;
        await GetAllWaitListedJobs(jobOffers);
      }
      catch (Exception ex)
      {
        Logger.Log("Load More Standby Jobs Error", ex);
        await AlertHelper.DisplayAlert(_resourceManager.GetString("GenericErrorTitle"), 
                                       _resourceManager.GetString("ErrorLoadingJobMatches"), 
                                       _resourceManager.GetString("Ok"),
                                       ex);
      }
      finally
      {
        BusyLoading = false;
      }
    }

    /// <summary>
    /// Picks one badge by fixed priority: missing compliance (only for an activated candidate),
    /// liked, pay raise, close to home, starts today, hot job. An offer that is both liked and a
    /// hot job shows only the liked badge; none of them gives null. GetJobStatusHint uses the same
    /// order, so the two must change together.
    /// </summary>
    public string GetJobStatusImage(CandidateJobOffer candidateJobOffer)
    {
      if (IsCandidateActivated() && candidateJobOffer.IsComplainceMet == false)
      {
        return "Cert.svg";
      }
      if (candidateJobOffer.IsLiked)
      {
        return "YouGotLiked.svg";
      }
      if (candidateJobOffer.IsPayRaise)
      {
        return "PayRaise.svg";
      }
      if (candidateJobOffer.IsCloseHome)
      {
        return "CloseToHome.svg";
      }
      if (candidateJobOffer.IsStartToday)
      {
        return "StartsToday.svg";
      }
      if (candidateJobOffer.IsHotJob)
      {
        return "HotJob.svg";
      }

      return null;
    }

    /// <summary>
    /// Text for the badge chosen by GetJobStatusImage; the checks run in the same order so image
    /// and hint stay paired.
    /// </summary>
    public string GetJobStatusHint(CandidateJobOffer candidateJobOffer)
    {
      if (IsCandidateActivated() && candidateJobOffer.IsComplainceMet == false)
      {
        return Localize.GetString("res_cand_jobmatches_you_certs", string.Empty);
      }
      if (candidateJobOffer.IsLiked)
      {
        return Localize.GetString("res_cand_jobmatches_you_got_liked", string.Empty);
      }
      if (candidateJobOffer.IsPayRaise)
      {
        return Localize.GetString("res_cand_jobmatches_payraise", string.Empty);
      }
      if (candidateJobOffer.IsCloseHome)
      {
        return Localize.GetString("res_cand_jobmatches_close_home", string.Empty);
      }
      if (candidateJobOffer.IsStartToday)
      {
        return Localize.GetString("res_cand_jobmatches_starts_today", string.Empty);
      }
      if (candidateJobOffer.IsHotJob)
      {
        return Localize.GetString("res_cand_jobmatches_hot_job", string.Empty);
      }
      return null;
    }

    /// <summary>
    /// Turns waitlisted offers into one card each, grouped under date titles, and appends the
    /// groups to WaitListCardsList; unlike the bookable list there is no per-date split. Reserved
    /// offers show a release button instead of pass and book, and are gathered into one group. Each
    /// offer is built inside its own try, so a failure drops only that offer, and the outer try
    /// logs anything else.
    /// </summary>
    public async Task GetAllWaitListedJobs(List<CandidateJobOffer> jobOffers)
    {
      try
      {
        // A list replaced from null gets a message-tile group first; AnyNoTileMessage later
        // ignores such groups when deciding whether the list is empty.
        if (WaitListCardsList == null)
        {
          WaitListCardsList = new ObservableCollection<JobCardListModel>()
          {
            new JobCardListModel(string.Empty){ new JobCardModel(){ IsMessageTile = true } }
          };
        }
        var appliedJobCards = new List<JobCardModel>();
        // Fetched once and shared by every card built in this call.
        var withdrawalReasons = await GetWithdrawalReasons();

        if (jobOffers != null && jobOffers.Count > 0)
        {
          foreach (var candidateJobOffer in jobOffers.Where(j => j.OfferType.Equals((int)OfferType.Waitlist)))
          {
            // Offers without tag data are reported and skipped, since the certificate sync below
            // reads the tags.
            if (candidateJobOffer?.Tags == null)
            {
              Crashes.TrackError(new InvalidOperationException("JobMatchesVM.GetAllWaitListedJobs(): Expected tag data but tag came back null"));
              continue;
            }

            try
            {
              // Defaulting to an empty list lets the Shifts calls below run without null checks;
              // such an offer still gets a card, with a null Date and a start time of
              // DateTime.MinValue.
              candidateJobOffer.Shifts ??= new List<Shift>();

              // Syncs this offer's certificate tags into the locally cached profile documents
              // before the card is built.
              await UpdateLocalCertTags(candidateJobOffer.Tags.Where(x => x.Type == (int)CertificateType.Certificate));

              var shiftsGroupedByDate = candidateJobOffer.Shifts?.GroupBy(x => x.FromTime.Date)?.ToList();
              // Counts distinct shift dates; an empty shift list gives 0.
              var shiftsCount = shiftsGroupedByDate?.Any() == true ? shiftsGroupedByDate.Count : 0;
              // Reserved offers get the release text on the top button and hide pass and book;
              // other offers get the reserve text. The card's Date comes from the offer's first
              // shift in list order.
              var jobCard = new JobCardModel()
              {
                RoleImage = GetJobStatusImage(candidateJobOffer),
                RoleImageHint = GetJobStatusHint(candidateJobOffer),
                RoleName = candidateJobOffer.RoleName,
                JobOfferID = candidateJobOffer.OfferId,
                JobOrderID = candidateJobOffer.OrderId,
                GroupID = candidateJobOffer.GroupId,
                EventName = GetEventName(candidateJobOffer.EventName),
                JobDescription = GetJobDescription(candidateJobOffer),
                JobOfferDeeplink = candidateJobOffer.JobOfferDeeplink,
                ClientName = candidateJobOffer.CompanyName,
                ShiftsCount = shiftsCount,
                FirstShiftStartTime = GetShiftsStartTime(candidateJobOffer.Shifts),
                FirstShiftEndTime = GetShiftsEndTime(candidateJobOffer.Shifts),
                HourlyRate = candidateJobOffer.HourlyRate,
                DressCode = candidateJobOffer.DressCode,
                IsComplainceMet = candidateJobOffer.IsComplainceMet,

                IsShiftSecondCardVisible = shiftsCount > 1,
                IsMoreShiftCardVisible = shiftsCount > 2,
                MoreShiftText = string.Format(Localize.GetString("res_cand_jobmatches_more_shift_txt"), shiftsCount - 2),
                VenueAddress = candidateJobOffer.VenueAddress,
                Latitude = candidateJobOffer.Latitude,
                Longitude = candidateJobOffer.Longitude,
                Date = candidateJobOffer.Shifts.FirstOrDefault()?.FromTime.ToString("dddd, MMMM dd, yyyy").ToUpper(),
                JobStartTime = candidateJobOffer.Shifts.Any() ? candidateJobOffer.Shifts.FirstOrDefault().FromTime : DateTime.MinValue,

                IsDescriptionVisible = false,
                IsShiftVisible = false,
                IsDressCodeVisible = false,
                IsLocationVisible = false,
                IsPassReasonVisible = false,
                BookGigVisible = true,
                IsShareJobVisible = false,
                PassButtonVisibility = !candidateJobOffer.IsReserved,
                ExpandedBookGigButtonVisible = !candidateJobOffer.IsReserved,
                ReleaseMySpotButtonVisibility = candidateJobOffer.IsReserved,
                CardBottonButtonAreaVisible = false,

                IsGuaranteed = false,
                IsReserved = candidateJobOffer.IsReserved,
                TopActionButtonText = candidateJobOffer.IsReserved ? Localize.GetString("res_cand_jobmatches_release_btn_text") : Localize.GetString("res_cand_jobmatches_reserve_btn_text"),
                TopActionButtonAction = "No longer interested",
                BottomLeftButtonText = Localize.GetString("res_cand_jobmatches_pass_text"),
                BottomLeftButtonAction = "PASS",
                FlexibleShiftCornerRadius = Device.RuntimePlatform == "Android" ? 15 : 7,
                IsSubmitPassEnabled = true,
                PassReasonsList = withdrawalReasons,
                IsFlexibleShift = candidateJobOffer.PartialShiftEnabled && candidateJobOffer.Shifts.Count > 1,
                SelectedPartialShiftCountText = Localize.GetString("res_cand_jobmatches_allShiftSelected_txt"),
                Shifts = candidateJobOffer.Shifts,
                Tags = candidateJobOffer.Tags,
                SelectedShifts = candidateJobOffer.Shifts.Select((shift) => new ShiftModel
                {
                  ShiftId = shift.ShiftId,
                  FromTime = shift.FromTime,
                  ToTime = shift.ToTime,
                  IsSelected = true
                }).ToList(),
                ViewedDate = candidateJobOffer.ViewedDate,
                ClientAssessmentStatus = candidateJobOffer.ClientAssessmentStatus,
                VenueLocation = Localize.GetString("res_cand_my_shift_card_label_location", string.Empty) + " - " + Common.ConvertDecimalToString(candidateJobOffer.DistanceToVenue, "0.#")
                                + " " + Localize.GetString("res_cand_shiftDetails_location_awayFrom_home", string.Empty),
                DistanceToVenue = candidateJobOffer.DistanceToVenue
              };

              appliedJobCards.Add(jobCard);

              // Same one-event-per-day-of-month rule as the bookable cards.
              jobCard.Appointments = new CalendarEventCollection();
              foreach (var shift in candidateJobOffer.Shifts)
              {
                if (!jobCard.Appointments.Any(x => x.StartTime.Day == shift.FromTime.Day))
                {
                  CalendarInlineEvent calendarEvent = new CalendarInlineEvent()
                  {
                    StartTime = shift.FromTime,
                    EndTime = shift.FromTime,
                    Subject = candidateJobOffer.EventName,
                    Color = Colors.MyShiftCalenderDaySelectedTextBavkgroundColor
                  };
                  jobCard.Appointments.Add(calendarEvent);
                }
              }
              // Null-checked here because an offer with no shifts leaves Appointments empty.
              var selectedDate = jobCard.Appointments.FirstOrDefault();
              if (selectedDate is not null) selectedDate.Color = Color.White;
            }
            catch (Exception ex)
            {
              Logger.Log("Get Waitlisted Jobs Error", ex);
            }
          }
        }

        // Every reserved card gets the same Date, the reserved header formatted with the reserved
        // count and 3, so they all fall into one group; with 2 reserved offers the format receives
        // 2 and 3.
        var reservedJobOfferCount = appliedJobCards.Count(x => x.IsReserved);
        foreach (var item in appliedJobCards.Where(x => x.IsReserved))
        {
          item.Date = string.Format(Localize.GetString("res_cand_jobmatches_waitlist_reserveditems_header_text"), reservedJobOfferCount, 3);
        }
        // Sorted and then grouped as in GetGuaranteedJobOffers, so groups follow the start time of
        // their earliest card.
        var jobsGrouped = from x in appliedJobCards
                          orderby x.JobStartTime
                          group x by x.Date into grp
                          let key = grp.Key
                          select grp;

        foreach (var item in jobsGrouped)
        {
          var list = new JobCardListModel(item.Key);
          list.AddRange(item);
          WaitListCardsList.Add(list);
        }

        // Moves the reserved group, found by a title containing "WILL NOTIFY", out of date order:
        // it goes to index 1 when more than 2 groups remain after removing it, otherwise to the
        // end. With groups A, B, R, C, removing R leaves 3 groups and R is reinserted as A, R, B,
        // C.
        if (reservedJobOfferCount > 0)
        {
          var reservedItms = WaitListCardsList.FirstOrDefault(x => x.GroupTitle.Contains("WILL NOTIFY"));
          WaitListCardsList.Remove(reservedItms);
          if (WaitListCardsList.Count > 2)
          {
            WaitListCardsList.Insert(1, reservedItms);
          }
          else
          {
            WaitListCardsList.Add(reservedItms);
          }
        }

        // Decided after the groups are added, since the empty check looks for groups that hold
        // real cards.
        HandleEmptyeCardForWaitListJobs();
      }
      catch (Exception ex)
      {
        Logger.Log("Job Matches Page", ex);
      }
    }

    /// <summary>
    /// For each certificate tag, finds the profile document whose DocumentName equals the tag name,
    /// adds one keyed by a DiplomaCode attribute when none exists, and copies the tag status onto
    /// it. The list is written to localCerts.json only when a document was added or a status
    /// changed. Errors are logged and not rethrown, so card building continues.
    /// </summary>
    private async Task UpdateLocalCertTags(IEnumerable<ServiceModels.CandidateJobOffersResponse.Tags> jobCertificate)
    {
      try
      {
        var hasChanges = false;
        var profileDocuments = ProfileService.Instance().ProfileDetails?.profileDocumentsUrlList ??
                               new List<profileDocuments>();

        foreach (var item in jobCertificate)
        {
          if (item is not null)
          {
            var localCert = profileDocuments.FirstOrDefault(x => x.DocumentName == item.TagName);
            if (localCert == null)
            {
              localCert = new profileDocuments
              {
                DocumentAttributes = new Dictionary<string, string> { { "DiplomaCode", item.TagName } }
              };
              profileDocuments.Add(localCert);
              hasChanges = true;
            }
            if (localCert.Status != item.Status)
            {
              localCert.Status = item.Status;
              hasChanges = true;
            }
          }
        }

        if (hasChanges)
        {
          await _cacheAgent.SaveDataToCache("localCerts.json", ProfileService.Instance().ProfileDetails?.profileDocumentsUrlList ?? new List<profileDocuments>(), true);
        }
      }
      catch(Exception ex)
      {
        Logger.Log("Updating Local Cert Tags", ex);
      }
    }

    /// <summary>
    /// Shared null-or-empty test for the start and end time helpers.
    /// </summary>
    private bool IsShiftListNullOrEmpty(List<Shift> shifts)
    {
      return shifts == null || !shifts.Any();
    }

    /// <summary>
    /// Uses the first shift in list order, not the earliest by time; a null or empty list gives
    /// null.
    /// </summary>
    private string GetShiftsStartTime(List<Shift> shifts)
    {
      if (IsShiftListNullOrEmpty(shifts))
      {
        return default;
      }

      return GetTimeFormatted(shifts.First().FromTime);
    }

    /// <summary>
    /// End time of that same first shift, so start and end always describe one shift.
    /// </summary>
    private string GetShiftsEndTime(List<Shift> shifts)
    {
      if (IsShiftListNullOrEmpty(shifts))
      {
        return default;
      }

      return GetTimeFormatted(shifts.First().ToTime);
    }

    /// <summary>
    /// Short time in the current culture, lowercased, so "9:30 AM" becomes "9:30 am".
    /// </summary>
    private string GetTimeFormatted(DateTime fromTime)
    {
      return fromTime.ToShortTimeString().ToLower();
    }

    /// <summary>
    /// Instruction first, then the description on a new line, when both have text; otherwise
    /// whichever has text, or an empty string. Whitespace-only values count as empty.
    /// </summary>
    private string GetJobDescription(CandidateJobOffer item)
    {
      if (!string.IsNullOrWhiteSpace(item.JobDescription) && !string.IsNullOrWhiteSpace(item.GeneralInstruction))
      {
        return item.GeneralInstruction + " " + Environment.NewLine + item.JobDescription;
      }

      if (!string.IsNullOrWhiteSpace(item.JobDescription))
      {
        return item.JobDescription;
      }

      if (!string.IsNullOrWhiteSpace(item.GeneralInstruction))
      {
        return item.GeneralInstruction;
      }

      return string.Empty;
    }

    /// <summary>
    /// Maps each pass reason from the profile service to an unselected radio item; a null or empty
    /// result gives an empty collection. The removal below matches the text exactly and
    /// case-sensitively, and All serves only as a loop: Remove returns true for each item, so every
    /// match is removed.
    /// </summary>
    public async Task<ObservableCollection<PassReasonModel>> GetWithdrawalReasons()
    {
      var passReasonList = new ObservableCollection<PassReasonModel>();

      var reasons = await ProfileService.Instance().GetCandidatePassReasons();
      if (reasons != null && reasons.Count != 0)
      {
        foreach (var reason in reasons)
        {
          var item = new PassReasonModel()
          {
            PassReasonText = reason.description,
            PassReasonCode = reason.code,
            ReasonItemImageSource = "radio_unselected_black.png"
          };
          passReasonList.Add(item);
        }
      }

      //removing "Not Vaccinated" from the list
      passReasonList.Where(r => r.PassReasonText == "Not vaccinated").ToList().All(i => passReasonList.Remove(i));

      return passReasonList;
    }

    /// <summary>
    /// With partial shifts the request lists the chosen shifts' from and to times; otherwise it
    /// carries no preferences. On success it queues analytics, refreshes chat dialogs, reloads both
    /// lists and the shift calendar; a failure in those steps is logged and the booking result is
    /// still returned.
    /// </summary>
    public async Task<bool> CandidateBookGigJobOffer(string OfferId, List<ShiftModel> selectedShifts, bool isPartialShift, int shiftCount)
    {
      var gigRequest = new CandidateJobOfferBookRequest();
      //In case of select required shifts
      if (isPartialShift)
      {
        gigRequest.shiftPreference = new List<CandidateJobOfferBookRequest.ShiftPreferences>();
        foreach (var shift in selectedShifts)
        {
          var shiftPreference = new CandidateJobOfferBookRequest.ShiftPreferences()
          {
            fromTime = shift.FromTime,
            toTime = shift.ToTime
          };
          gigRequest.shiftPreference.Add(shiftPreference);
        }
      }

      var status = await JobOfferService.Instance().CandidateBookGigJobOffer(OfferId, gigRequest);

      if (status)
      {
        try
        {
          // A non-numeric OfferId throws here, which skips the remaining refresh steps.
          var offerId = Convert.ToInt32(OfferId);
          Analytics("Job offer booked", "JobConfirmPopup", offerId);
          //We need to call the dialog service because when chat is open, while the app goes into
          //the background the chat feature disconnects from signalR thus when the candidate comes
          //back to the app the chat dialogs which contains the dialog invite does not get updated.
          await ChatService.Instance().GetAllDialogsMessagesAndSave();
          // Reloads both lists from the server so the booked offer leaves the screen.
          await RefreshListData();

          //Update My Shifts Calendar
          await TimeSheetService.Instance().ReloadShiftsData(DateTime.Now, true);
        }
        catch (Exception exception)
        {
          Logger.Log("JobMatches - Book gig update shifts", exception, AppLogLevel.Warning, ErrorInducedIn.DataProcessing);
        }
      }

      return status;
    }

    /// <summary>
    /// Errors are logged and swallowed, so RefreshListData goes on to reload even when marking
    /// offers as viewed fails.
    /// </summary>
    public async Task CandidateViewedJobOffers()
    {
      try
      {
        await JobOfferService.Instance().CandidateViewedJobOffers();
      }
      catch (Exception ex)
      {
        Logger.Log("Ignored Exception", ex);
      }
    }

    /// <summary>
    /// Passes straight to JobOfferService; no list in this class changes.
    /// </summary>
    public void UpdateViewedOffersList(int offerId, DateTimeOffset viewedDate)
    {
      JobOfferService.Instance().UpdateViewedOffersList(offerId, viewedDate);
    }

    /// <summary>
    /// Passes straight to JobOfferService; this method does not change either list.
    /// </summary>
    public async Task<bool> CandidateReserveOrReleaseJobOffer(string offerId)
    {
      return await JobOfferService.Instance().CandidateReserveOrReleaseJobOffer(offerId);
    }

    /// <summary>
    /// On success removes the card locally, first from the bookable list and then from the waitlist
    /// if it was not found, and then reloads everything through SetData. A failed pass leaves both
    /// lists untouched.
    /// </summary>
    public async Task<bool> CandidatePassJobOffer(WithdrawReason passReason, int offerId)
    {
      var status = await JobOfferService.Instance().CandidatePassJobOffer(passReason, $"{offerId}");

      if (status)
      {
        if (!TryRemove(GuaranteedJobCardsList, offerId))
        {
          TryRemove(WaitListCardsList, offerId);
        }
        await SetData();
      }
      return status;
    }

    /// <summary>
    /// Removes the first card with the given offer id and stops; its group stays in the collection
    /// even when it becomes empty. Breaking out right after the removal ends both loops before the
    /// changed group is enumerated again. A null collection returns false.
    /// </summary>
    private bool TryRemove(ObservableCollection<JobCardListModel> collection, int offerId)
    {
      if (collection is null)
        return false;

      bool isFound = false;
      foreach (var jobCardList in collection)
      {
        foreach (var jobCard in jobCardList)
        {
          if (jobCard.JobOfferID == offerId)
          {
            isFound = true;
            jobCardList.Remove(jobCard);
            break;
          }
        }
        if (isFound)
          break;
      }
      return isFound;
    }

    /// <summary>
    /// Backs RefreshCommand; IsListBusy is cleared in finally so the refresh indicator stops even
    /// after an error.
    /// </summary>
    public async Task ExecuteRefreshCommandAsync()
    {
      try
      {
        IsListBusy = true;
        await RefreshListData();
        //Update notification bage count
        DependencyService.Get<INotificationDependancy>().UpdateNotificationBadgeCount();
      }
      catch (Exception ex)
      {
        Logger.Log("MyShiftsPage ExecuteRefreshCommandAsync", ex, AppLogLevel.Error, ErrorInducedIn.DataProcessing);
      }
      finally
      {
        IsListBusy = false;
      }
    }

    /// <summary>
    /// Marks offers as viewed, reloads offers from the server with the flag set to true, then
    /// rebuilds both lists. A CandidateDisabledException clears the cached offers and re-chooses
    /// the placeholder tiles; other errors are only logged.
    /// </summary>
    public async Task RefreshListData()
    {
      try
      {
        //Update the viewed date
        await CandidateViewedJobOffers();

        await JobOfferService.Instance().GetCandidateJobOffers(Settings.getSettings("candidateId"), true);

        await SetJobMatchDetails();
      }
      catch (CandidateDisabledException ex)
      {
        await UpdateDisableStateJobCard();
        Logger.Log("JobMatchesVM RefreshListData candidate disabled", ex, AppLogLevel.Warning,
          ErrorInducedIn.Service, false);
      }
      catch (Exception ex)
      {
        Logger.Log("JobMatchesVM RefreshListData", ex, AppLogLevel.Warning, ErrorInducedIn.BusinessLogic);
      }
    }

    /// <summary>
    /// Picks the bookable list's placeholder by priority: disabled, outside region, not activated,
    /// empty list, and otherwise no tile. The first two also clear the list and zero the count; the
    /// not-activated case clears the list but leaves the count.
    /// </summary>
    public void HandleEmptyeCardForGuaranteedJobs()
    {
      if (CandidateIsDisabled)
      {
        GuaranteedJobCardsList = new ObservableCollection<JobCardListModel>();
        BookNowEmptyListCard = new DisabledCandidateTile();
        GuaranteedCount = 0;
        UpdateJobOfferCount();
      }
      else if (IsCandidateOutsideRegion())
      {
        GuaranteedJobCardsList = new ObservableCollection<JobCardListModel>();
        BookNowEmptyListCard = new OutOfBoundsTile();
        GuaranteedCount = 0;
        UpdateJobOfferCount();
      }
      else if (!IsCandidateActivated())
      {
        GuaranteedJobCardsList = new ObservableCollection<JobCardListModel>();
        BookNowEmptyListCard = new UnlockGigsTile();
      }
      else if (GuaranteedJobCardsList == null || !GuaranteedJobCardsList.Any())
      {
        BookNowEmptyListCard = new NoJobsTile();
      }
      else
      {
        BookNowEmptyListCard = null;
      }
    }

    /// <summary>
    /// Same priority as the bookable list, but empty here means no group holds a real card, so a
    /// list with only the message-tile group counts as empty. A non-activated candidate with real
    /// waitlisted cards falls through to the last branch and keeps the list with no tile.
    /// </summary>
    public void HandleEmptyeCardForWaitListJobs()
    {
      if (CandidateIsDisabled)
      {
        WaitListCardsList = new ObservableCollection<JobCardListModel>();
        StandByEmptyListCard = new DisabledCandidateTile();
        WaitlistCount = 0;
        UpdateJobOfferCount();
      }
      else if (IsCandidateOutsideRegion())
      {
        WaitListCardsList = new ObservableCollection<JobCardListModel>();
        StandByEmptyListCard = new OutOfBoundsTile();
        WaitlistCount = 0;
        UpdateJobOfferCount();
      }
      else if (!IsCandidateActivated() && (WaitListCardsList == null || !WaitListCardsList.Any(AnyNoTileMessage)))
      {
        WaitListCardsList = new ObservableCollection<JobCardListModel>();
        StandByEmptyListCard = new UnlockGigsTile(); 
      }
      else if (WaitListCardsList == null || !WaitListCardsList.Any(AnyNoTileMessage))
      {
        WaitListCardsList = new ObservableCollection<JobCardListModel>();
        StandByEmptyListCard = new NoJobsTile();
      }
      else
      {
        StandByEmptyListCard = null;
      }

      // Evaluated last because it reads IsDisabledOrOOB, which the region check above may have
      // just changed.
      IsReserveTipVisible = CanVisibleReserveTip();
    }

    /// <summary>
    /// True for a group holding at least one card that is not a message tile; passed to Any as the
    /// test for real content.
    /// </summary>
    private bool AnyNoTileMessage(JobCardListModel model)
    {
      return model.Any(s => !s.IsMessageTile);
    }

    /// <summary>
    /// Counts compliance tags from the business layer whose status is anything but Complete.
    /// </summary>
    public int PendingCompliancesCount()
    {
      var pendingComplianceTags = JobOfferService.Instance().GetPendingJobCompliancesTagIdsFromBusiness().Where(s => s.status != CandidateComplianceStatus.Complete);

      return pendingComplianceTags?.Count() ?? 0;
    }

    /// <summary>
    /// Activated means the profile's verification status equals the Verified name or all onboarding
    /// documents are submitted, and no compliance is pending. A missing profile or status returns
    /// false.
    /// </summary>
    public bool IsCandidateActivated()
    {
      if (_profileData != null && _profileData.VerificationStatus != null)
      {
        _isCandidateVerified = _profileData.VerificationStatus.Equals(UserVerificationStatus.Verified.ToString()) || ProfileService.Instance().AreAllOnboardingDocumentsSubmitted();
        return _isCandidateVerified && PendingCompliancesCount() == 0;
      }
      return false;
    }

    /// <summary>
    /// A missing profile counts as inside the region. The result is also written to
    /// IsDisabledOrOOB, so calling this changes a bound property.
    /// </summary>
    public bool IsCandidateOutsideRegion()
    {
      _isCandidateOutofRegion = _profileData is not null && _profileData.IsOutsideRegion;
      IsDisabledOrOOB = _isCandidateOutofRegion;
      return _isCandidateOutofRegion;
    }
    public void UpdateCandidateJobOfferData(int jobOfferId, DateTimeOffset viewedDate)
    {
      JobOfferService.Instance().UpdateCandidateJobOfferData(jobOfferId, viewedDate);
      //Update the offer badge count as from the UI the offer badge count does not update
      ActiveCandidateDashboardService.Instance().SetValueOfOfferBadgeCount();
      //Update notification bage count
      DependencyService.Get<INotificationDependancy>().UpdateNotificationBadgeCount();
    }

    /// <summary>
    /// Converts offer tags to compliance tags, casting the status numbers to their enums and
    /// copying each step, then hands them to the service.
    /// </summary>
    public async Task UpdateSelectedJobOffer(List<ServiceModels.CandidateJobOffersResponse.Tags> tags)
    {
      var compliances = new List<Candidate.Models.Tag>();
      foreach (DraveRel.ServiceModels.CandidateJobOffersResponse.Tags tag in tags)
      {
        var existingTag = new Candidate.Models.Tag()
        {
          TagId = tag.DefinitionId,
          status = (CandidateComplianceStatus)tag.Status,
          steps = tag.Steps.Select((s) => new Candidate.ServiceModels.Steps()
          {
            StepId = s.StepId,
            status = (CandidateWorkflowStatus)s.Status,
            plannedDate = (DateTimeOffset)s.PlannedDate,
            expiryDate = s.ExpiryDate,
            isExpired = s.IsExpired
          }).ToList()
        };
        compliances.Add(existingTag);
      }

      await JobOfferService.Instance().GetJobOfferCompliances(compliances);
    }

    /// <summary>
    /// Sends the request only when both ids are non-zero and the stored candidate id parses as an
    /// int; otherwise returns false without calling the service.
    /// </summary>
    public async Task<bool> ForceMatchCandidate(int appliedJobOrderId, int appliedGroupId)
    {
      var isMatched = false;
      var request = new ForceMatchRequest();
      //Get candidate Id from settings
      if (appliedJobOrderId != 0 && appliedGroupId != 0 && int.TryParse(Settings.getSettings("candidateId"),
        out var candidateId))
      {
        request.CandidateId = candidateId;
        request.JobOrderId = appliedJobOrderId;
        request.GroupId = appliedGroupId;
        isMatched = await OrderService.Instance().ForceMatchCandidate(request);
      }

      return isMatched;
    }
    /// <summary>
    /// Fetches the dashboard offer set for the stored candidate; the lists here are not rebuilt.
    /// </summary>
    internal async Task GetJobOffersFromServer()
    {
      //Get candidate Id from settings
      await JobOfferService.Instance().GetCandidateJobOffersForDashboard(Settings.getSettings("candidateId"));
    }

    /// <summary>
    /// The tip shows only for an activated candidate who has not closed it, with a non-empty
    /// waitlist, while not out of region. The closed flag is stored per candidate under
    /// "reserveTipClosed" plus the id, so candidate 42 reads "reserveTipClosed42", and only the
    /// value "yes" counts as closed.
    /// </summary>
    internal bool CanVisibleReserveTip()
    {

      bool isReserveTipClosed = Settings.getSettings($"reserveTipClosed{Settings.getSettings("candidateId")}").Equals("yes");
      return IsCandidateActivated()
             && !isReserveTipClosed
             && WaitListCardsList != null
             && WaitListCardsList.Any()
             && !IsDisabledOrOOB;
    }
    /// <summary>
    /// Passes the page id before the action, the reverse of this method's parameter order.
    /// </summary>
    internal void Analytics(string action, string pageid, int offerId)
    {
      JobOfferService.Instance().QueueAnalyticsEvents(pageid, action, offerId);
    }

    /// <summary>
    /// Queues an event with no offer id; the job type is passed first.
    /// </summary>
    internal void Analytics(string eventName, string jobType)
    {
      JobOfferService.Instance().QueueAnalyticsEvents(jobType, eventName);
    }

    /// <summary>
    /// The page id is "Guranteed" or "Waitlist" by card type and the action appends " Expand",
    /// giving for example "Waitlist Expand"; errors are logged and ignored.
    /// </summary>
    internal void ExpandOfferCardAnalytics(JobCardModel offer)
    {
      try
      {
        var pageid = offer.IsGuaranteed ? "Guranteed" : "Waitlist";
        var action = pageid + " Expand";
        JobOfferService.Instance().QueueAnalyticsEvents(pageid, action, offer.JobOfferID);
      }
      catch (Exception ex)
      {
        Logger.Log("Ignored Exception", ex);
      }
    }
    /// <summary>
    /// Names longer than 30 characters are cut to 30 and get ".." appended, so a 45-character name
    /// becomes 32 characters; null gives an empty string.
    /// </summary>
    private string GetEventName(string eventName)
    {
      var eventValue = string.Empty;
      if (eventName != null)
      {
        if (eventName.Length > 30)
        {
          eventValue = eventName.Substring(0, 30) + "..";
        }
        else
        {
          return eventName;
        }
      }

      return eventValue;
    }

    /// <summary>
    /// Rebuilds both tab headers; needed after CandidateIsDisabled changes because the count
    /// setters rebuild text only when a count changes.
    /// </summary>
    public void UpdateJobOfferCount()
    {
      SetGuaranteedText();
      SetWaitListText();
    }

    /// <summary>
    /// Throws when the profile is missing. The disabled flag is written only when AccountStatus has
    /// text, and is true only for the Suspended name; a blank status leaves the previous value.
    /// </summary>
    private void SetCandidateProfile()
    {
      _profileData = ProfileService.Instance().ProfileDetails;
      if (_profileData == null)
        throw new InvalidOperationException($"Unable to determine if the candidate is disabled because the profile data came back null");

      if (_profileData != null && !string.IsNullOrWhiteSpace(_profileData.AccountStatus))
      {
        CandidateIsDisabled = _profileData.AccountStatus == AccountStatus.Suspended.ToString();
      }
    }
    /// <summary>
    /// Full reload of page 1. Waitlisted offers are fetched here only when there are no bookable
    /// offers. Errors are logged and shown as an alert and never rethrown, so the callers' handlers
    /// do not see them.
    /// </summary>
    private async Task SetJobMatchDetails()
    {
      try
      {
        GuaranteedJobCardsList?.Clear();
        WaitListCardsList?.Clear();
        // Paging restarts, so the LoadMore methods run again and ask for page 2 next.
        _guaranteedPageNumber = _waitlistedPageNumber = 1;
        _guaranteedListReachEnd = _waitlistListReachEnd = false;
        var guaranteedOffers = await GetJobOffersFromServerPage(OfferType.BookingGig, 1);

        if (guaranteedOffers is null || guaranteedOffers.Count == 0)
        {
          await LoadWaitlistedOffers();
        }
        else
        {
          await GetAllGuaranteedJobs(guaranteedOffers);
        }

        // Counts come from the service counters, not from the cards loaded here.
        GuaranteedCount = JobOfferService.Instance().GetJobCounters().Item1;
        WaitlistCount = JobOfferService.Instance().GetJobCounters().Item2;
        // Reset before SetCandidateProfile because that method leaves the flag unchanged when
        // AccountStatus is blank; without this reset a stale true would persist.
        CandidateIsDisabled = false;
        SetCandidateProfile();
        // Needed because the count setters skip the text when a count is unchanged, while the
        // disabled flag may have changed.
        UpdateJobOfferCount();
      }
      catch (Exception ex)
      {
        Logger.Log("Job Matches", ex);
        await AlertHelper.DisplayAlert(_resourceManager.GetString("GenericErrorTitle"),
                                       _resourceManager.GetString("ErrorLoadingJobMatches"),
                                       _resourceManager.GetString("Ok"),
                                       ex);
      }
    }

    /// <summary>
    /// Loads page 1 of waitlisted offers and builds their cards; errors are logged and shown as an
    /// alert.
    /// </summary>
    public async Task LoadWaitlistedOffers()
    {
      try
      {
        var waitlistOffers = await GetJobOffersFromServerPage(OfferType.Waitlist, 1);
        await GetAllWaitListedJobs(waitlistOffers);
      }
      catch (Exception ex)
      {
        Logger.Log("Job Matches", ex);
        await AlertHelper.DisplayAlert(_resourceManager.GetString("GenericErrorTitle"), 
                                       _resourceManager.GetString("ErrorLoadingJobMatches"), 
                                       _resourceManager.GetString("Ok"),
                                       ex);
      }
    }

    /// <summary>
    /// Every page request uses the candidate id stored in settings.
    /// </summary>
    private async Task<List<CandidateJobOffer>> GetJobOffersFromServerPage(OfferType offerType, int pageNumber)
    {
      var candidateId = Settings.getSettings("candidateId");
      return await JobOfferService.Instance().GetAllCandidateJobOffers(candidateId, offerType, pageNumber);
    }

    /// <summary>
    /// Clears the cached offers, then re-chooses both placeholder tiles; with CandidateIsDisabled
    /// true both lists are emptied and show the disabled tile.
    /// </summary>
    private async Task UpdateDisableStateJobCard()
    {
      await JobOfferService.Instance().ClearJobOffersinCache();
      HandleEmptyeCardForWaitListJobs();
      HandleEmptyeCardForGuaranteedJobs();
    }
  }
}
