/*
 * Backs the active candidate dashboard screen. It picks a top and a bottom tile, sizes the cards
 * from the screen height, builds the welcome text from the profile, and exposes the chat unread
 * badge, offline state and pull-to-refresh. GetDataFromBusiness reads the cached dashboard model
 * from ActiveCandidateDashboardService, sets profileData and the welcome message, then picks the
 * top tile and fills the bottom one while excluding the top tile's type. The tile setters raise
 * OnTileChanged only when the tile type changes. Server reloads come from RefreshCommand or
 * UpdateBusinessObjectsFromServer, and several lookups run as fire-and-forget background tasks.
 */
using Core.Base;
using DraveRel.Business.Interface;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Localization;
using DraveRel.Models;
using DraveRel.UI.DashBoard;
using DraveRel.UI.DashBoard.Views.Tiles;
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel
{
    public class ActiveCandidateDashboardVM : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Each card is the screen height divided by this factor; for example, an 810-unit screen
        /// gives cards 300 units high.
        /// </summary>
        private const double CardHeightDivisionFactor = 2.7;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Set by GetDataFromBusiness from the service model, or to null when that model is null,
        /// in which case SetWelcomeMessage leaves the welcome text as it was.
        /// </summary>
        public CandidateProfileDetails profileData;

        /// <summary>
        /// Raised by the FirstTile and SecondTile setters with the slot that changed, and only when
        /// the tile's runtime type changes.
        /// </summary>
        public EventHandler<TilePosition> OnTileChanged;

        /// <summary>
        /// Candidate tiles for both slots; GetPositionCard walks it in enumeration order and takes
        /// the first whose condition holds.
        /// </summary>
        private TileConditionMatcherList tileConditionMatcherList;

        private View _firstTile;

        public View FirstTile
        {
            get => _firstTile;
            // The comparison is by runtime type, so a new instance of the same tile type is not
            // stored: the old instance stays and no event fires. A change from null to a tile, or
            // from a tile to null, counts as a change.
            private set
            {
                if (!AreEqualViewNames(_firstTile, value))
                {
                    _firstTile = value;
                    OnTileChanged?.Invoke(this, TilePosition.Top);
                }
            }
        }

        private View _secondTile;

        public View SecondTile
        {
            get => _secondTile;
            // Same type-based rule as FirstTile, reported as the Bottom position.
            private set
            {
                if (!AreEqualViewNames(_secondTile, value))
                {
                    _secondTile = value;
                    OnTileChanged?.Invoke(this, TilePosition.Bottom);
                }
            }
        }


        /// <summary>
        /// Gets or sets the height of the card.
        /// </summary>
        /// <value>The height of the card.</value>
        private double _mCardHeight;
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public double CardHeight
        {
            get
            {
                return _mCardHeight;
            }
            set
            {
                _mCardHeight = value;
                OnPropertyChanged("CardHeight");
            }
        }

        /// <summary>
        /// Always given the same value as CardHeight by SetCardHeight.
        /// </summary>
        private double grid2CardHeight;
        /// <summary>
        /// Gets or sets the height of the card.
        /// </summary>
        /// <value>The height of the card.</value>
        public double Grid2CardHeight
        {
            get
            {
                return grid2CardHeight;
            }
            set
            {
                grid2CardHeight = value;
                OnPropertyChanged("Grid2CardHeight");
            }
        }
        private bool isWelcomeVisible;

        /// <summary>
        /// Kept in step with WelcomeMessage by SetWelcomeVisibility.
        /// </summary>
        public bool WelcomeVisible
        {
            get { return isWelcomeVisible; }
            set
            {
                if (isWelcomeVisible == value) return;

                isWelcomeVisible = value;
                OnPropertyChanged("WelcomeVisible");
            }
        }

        public bool isOffline;
        /// <summary>
        /// Filled from the cached profile by SetOfflineData.
        /// </summary>
        public bool IsOffline
        {
            get
            {
                return isOffline;
            }
            set
            {
                isOffline = value;
                OnPropertyChanged("IsOffline");
            }
        }

        private string clientName;
        public string ClientName
        {
            get
            {
                return clientName;
            }
            set
            {
                if (clientName != value)
                {
                    clientName = value;
                    OnPropertyChanged("ClientName");
                }
            }
        }

        bool isUnreadMsgPresent;

        public bool IsUnreadMsgPresent
        {
            get
            {
                return isUnreadMsgPresent;
            }
            set
            {
                isUnreadMsgPresent = value;
                OnPropertyChanged("IsUnreadMsgPresent");
            }
        }

        private string welcomeMessage;
        public string WelcomeMessage
        {
            get
            {
                return welcomeMessage;
            }
            set
            {
                if (welcomeMessage != value)
                {
                    welcomeMessage = value;
                    OnPropertyChanged("WelcomeMessage");
                    // Runs only when the message really changes, so visibility follows the text: a
                    // null or empty message hides the welcome area.
                    SetWelcomeVisibility();
                }
            }
        }

        private bool isLoading;

        public bool IsLoading
        {
            get
            {
                return isLoading;
            }
            set
            {
                isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        private bool isIndicatorLoading;
        public bool IsIndicatorLoading
        {
            get { return isIndicatorLoading; }
            set
            {
                isIndicatorLoading = value;
                OnPropertyChanged("IsIndicatorLoading");
            }
        }

        private bool userProfileDetailsUIConfig_IsNavigationToLeavePlanVisible;
        public bool UserProfileDetailsUIConfig_IsNavigationToLeavePlanVisible
        {
            get
            {
                return userProfileDetailsUIConfig_IsNavigationToLeavePlanVisible;
            }
            set
            {
                userProfileDetailsUIConfig_IsNavigationToLeavePlanVisible = value;
                OnPropertyChanged("UserProfileDetailsUIConfig_IsNavigationToLeavePlanVisible");
            }
        }

        private string unreadMesssages;
        /// <summary>
        /// Badge text; SetChatFields leaves it empty when the count is above 9.
        /// </summary>
        public string UnreadMesssages
        {
            get
            {
                return unreadMesssages;
            }
            set
            {
                unreadMesssages = value;
                OnPropertyChanged("UnreadMesssages");
            }
        }
        #endregion Properties
        private bool countryConfig_IsPaystream;
        public bool CountryConfig_IsPaystream
        {
            get
            {
                return countryConfig_IsPaystream;
            }
            set
            {
                countryConfig_IsPaystream = value;
                OnPropertyChanged("CountryConfig_IsPaystream");
            }
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public ActiveCandidateDashboardVM()
        {
            // SetCardHeight reads App.ScreenHeight here, so card sizes reflect the screen height
            // at the moment of construction. The matcher list is created last and must exist
            // before GetDataFromBusiness or GetPositionCard runs.
            SetCardHeight();
            IsUnreadMsgPresent = false;
            SetUIBasedOnConfig();
            tileConditionMatcherList = new TileConditionMatcherList();
        }

        #endregion Constructor

        #region Methods

        void SetCardHeight()
        {
            CardHeight = App.ScreenHeight / CardHeightDivisionFactor;
            Grid2CardHeight = App.ScreenHeight / CardHeightDivisionFactor;
        }


        /// <summary>
        /// Rebuilds the dashboard from already-loaded data without calling the server; tiles are
        /// chosen one after the other because the bottom choice depends on the top one.
        /// </summary>
        public async Task GetDataFromBusiness() {
            try
            {
                ActiveDashboardModel data = ActiveCandidateDashboardService.Instance().GetDataFromBusiness();

                // When the service returns no model, profileData becomes null.
                profileData = data?.profileData;
                SetWelcomeMessage();
                UpdateBadgeCount();

                // The top slot is chosen first so that its type can be excluded from the bottom
                // slot.
                FirstTile = await GetPositionCard(TilePosition.Top);
                // The vaccine tile is checked before the BaseTile branch, so it always gets a
                // bottom tile and ShowAlone is not consulted for it.
                if (FirstTile is VaccineInfoNeededTile)
                {
                    List<string> exclusions = new List<string>();
                    // Exclusion is by type name, matched against
                    // TileConditionMatcher.TileTypeName, so the same kind of tile cannot fill both
                    // slots.
                    if (!string.IsNullOrWhiteSpace(FirstTile?.GetType().Name))
                    {
                        exclusions.Add(FirstTile.GetType().Name);
                    }

                    SecondTile = await GetPositionCard(TilePosition.Bottom, exclusions);
                }
                else if (FirstTile is BaseTile baseTile)
                {
                    // A tile that must show alone clears the bottom slot. If the top tile is null
                    // or not a BaseTile, neither branch runs and SecondTile keeps its earlier
                    // value.
                    if (baseTile.ShowAlone)
                        SecondTile = null;
                    else
                    {
                        List<string> exclusions = new List<string>();
                        if (!string.IsNullOrWhiteSpace(FirstTile?.GetType().Name))
                        {
                            exclusions.Add(FirstTile.GetType().Name);
                        }

                        SecondTile = await GetPositionCard(TilePosition.Bottom, exclusions);
                    }
                }

                // Both slots use CardHeight; Grid2CardHeight is not applied here.
                if (FirstTile != null)
                {
                    FirstTile.HeightRequest = CardHeight;
                }
                if (SecondTile != null)
                {
                    SecondTile.HeightRequest = CardHeight;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged as warnings; tiles already assigned before the throw stay in
                // place.
                Logger.Log("ActiveCandidateDashBoard", ex, AppLogLevel.Warning, ErrorInducedIn.Client);
            }
        }

        public void UpdateFromServer()
        {
            // Starts a service load; the call's outcome is not observed here.
            ActiveCandidateDashboardService.Instance().LoadDataFromService();
        }

        public bool IsPhotoUploadFailed()
        {
            // The flag is cleared when it is read, so a true result is returned only once for each
            // failed upload.
            if (ProfileService.Instance().shouldShowPromtForProfileUploadFail)
            {
                ProfileService.Instance().shouldShowPromtForProfileUploadFail = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        public void GetLeavePlans()
        {
            // Runs on a thread-pool task, so the caller is not blocked; the visibility flag is
            // read when the task starts, not when this method is called.
            Task.Run(async () =>
            {
                if (UserProfileDetailsUIConfig_IsNavigationToLeavePlanVisible)
                {
                    try
                    {
                        // Leave plans already cached in ProfileService are not fetched again.
                        if (ProfileService.Instance().LeavePlans == null)
                        {
                            await ProfileService.Instance().GetLeavePlan();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("ActiveDashBoardVM:- LeavePlans", ex, AppLogLevel.Warning, ErrorInducedIn.Client);
                    }
                }
            });
        }

        public void SetChatFields()
        {
            try
            {
                // Examples: 12 unread gives an empty label with the badge shown; 3 gives "3"; 0
                // gives "0" with the badge hidden.
                int totalUnreadMessageCount = ChatService.Instance().GetTotalUnreadMessageCount();
                if (totalUnreadMessageCount > 9)
                {
                    UnreadMesssages = string.Empty;
                }
                else
                {
                    UnreadMesssages = totalUnreadMessageCount.ToString();
                }
                IsUnreadMsgPresent = totalUnreadMessageCount > 0;
            }
            catch (Exception ex)
            {
                Logger.Log("DashBoard: Updating Chat Unread count", ex, AppLogLevel.Error, ErrorInducedIn.Client);
            }
        }

        /// <summary>
        /// Returns the first tile for the slot whose condition is met and that passes the job-offer
        /// check, after it has been initialised; returns null when none qualifies or on error.
        /// </summary>
        private async Task<View> GetPositionCard(TilePosition tilePosition, IList<string> exclusions = null)
        {
            try
            {
                if (exclusions == null) { exclusions = new List<string>(); }

                View tile = null;
                // A deferred query, filtered by slot and by the excluded type names; order follows
                // tileConditionMatcherList.
                var viewProducers = tileConditionMatcherList.Where(t => t.TilePosition == tilePosition && !exclusions.Contains(t.TileConditionMatcher.TileTypeName)).Select(t => t.TileConditionMatcher);

                foreach (var tileConditionMatcher in viewProducers)
                {
                    // Conditions are awaited one at a time, so a later matcher is not evaluated
                    // once an earlier one is accepted.
                    if (await tileConditionMatcher.IsConditionMet())
                    {
                        tile = tileConditionMatcher.GetViewInstance();

                        if (tile is JobOfferTile jobOfferTile)
                        {
                            await jobOfferTile.Init();
                            short count;
                            // The offer count is read back from the tile's label; text that does
                            // not parse gives 0.
                            short.TryParse(jobOfferTile.JobOfferCountLabel.Text, out count);
                            // A job-offer tile with no offers is dropped and the loop moves to the
                            // next matcher; if none qualifies afterwards, the result is null.
                            if (count <= 0) { tile = null; continue; }
                        }

                        if (tile is IInitable initableTile)
                        {
                            await initableTile.Init();
                        }

                        if (tile is INotifyDismiss notifyDismissTile)
                        {
                            // Dismissing the tile rebuilds both slots. The handler is attached to
                            // each new instance this method produces.
                            notifyDismissTile.OnDismiss += async (object sender, EventArgs arg) => await GetDataFromBusiness();
                        }

                        // Stop at the first accepted tile.
                        break;
                    }
                }
                return tile;
            }
            catch (Exception ex)
            {
                // Any error is logged and the slot is left empty.
                Logger.Log("ActiveCandidateDashBoard", ex, AppLogLevel.Error, ErrorInducedIn.Client);
            }
            return null;
        }

        /// <summary>
        /// Font size for shift card text. The 12-hour "h:mm tt" format gets the smaller size: 12 or
        /// 15 below 600 screen units, and 15 or 19 otherwise.
        /// </summary>
        public int SetFontsForShiftCardText()
        {
            string timeFormatAMPM = DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.morningStartDateFormat);
            if (App.ScreenHeight < 600)
            {
                if (timeFormatAMPM == "h:mm tt")
                    return 12;
                else
                    return 15;
            }
            else
            {
                if (timeFormatAMPM == "h:mm tt")
                {
                    return 15;
                }
                else
                {
                    return 19;
                }
            }
        }

        public void SetClientName(string clientname)
        {
            // Builds up to two initials from the first two space-separated parts, for example
            // "north star" gives "NS" and "north" gives "N". A double space, as in "north  star",
            // leaves an empty second part and so gives no initials.
            string[] names = clientname.Split(' ');

            ClientName = string.Empty;

            if (names.Length > 1 && !string.IsNullOrWhiteSpace(names[0]) && !string.IsNullOrWhiteSpace(names[1]))
            {
                ClientName = names[0].Substring(0, 1) + names[1].Substring(0, 1);
            }
            else if (names.Length == 1 && !string.IsNullOrWhiteSpace(names[0]))
            {
                ClientName = names[0].Substring(0, 1);
            }

            // Upper-cases only for non-blank input; for blank input ClientName is already empty.
            if (!string.IsNullOrWhiteSpace(clientname))
            {
                ClientName = ClientName.ToUpper();
            }

        }

        public void SetOfflineData()
        {
            // Without cached profile details, IsOffline keeps its current value.
            if (ProfileService.Instance().ProfileDetails != null)
            {
                IsOffline = ProfileService.Instance().ProfileDetails.IsCandidateOffline;
            }
        }

        private void SetWelcomeMessage()
        {
            if (profileData != null)
            {

                // The localized label is followed by a space, the first name and "!", so a label
                // "Hello" and name "Sam" give "Hello Sam!". A null first name gives "Hello !".
                WelcomeMessage = string.Format(Localize.GetString("res_cand_welcome_happyLabel") + " {0}!", profileData.FirstName ?? string.Empty);
            }
        }

        bool isBusy;
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                if (isBusy == value)
                    return;

                isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        ICommand refreshCommand;
        /// <summary>
        /// Created lazily on first access and reused after that.
        /// </summary>
        public ICommand RefreshCommand =>
                refreshCommand ?? (refreshCommand = new Command(async () => await ExecuteRefreshCommand()));

        /// <summary>
        /// Reloads config, waits for the server load, then rebuilds the tiles after a two-second
        /// delay. IsBusy is cleared once GetDataFromBusiness has been started, without waiting for
        /// it to finish.
        /// </summary>
        async Task ExecuteRefreshCommand()
        {
            try
            {
                SetUIBasedOnConfig();
                await ActiveCandidateDashboardService.Instance().LoadDataFromServiceAwaited();
                // Returning false from the callback makes the timer fire only once.
                Device.StartTimer(TimeSpan.FromSeconds(2), () =>
                {
                    GetDataFromBusiness();
                    IsBusy = false;
                    return false;
                });
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(ActiveCandidateDashboardVM), ex, AppLogLevel.Warning, ErrorInducedIn.Client);
                // On failure the busy state is cleared at once, so the refresh indicator stops.
                IsBusy = false;

            }
        }

        public void SetWelcomeVisibility()
        {
            if (string.IsNullOrEmpty(WelcomeMessage))
            {
                WelcomeVisible = false;
            }
            else
            {
                WelcomeVisible = true;
            }
        }

        /// <summary>
        /// Forwards the offline request and its time window to ProfileService.
        /// </summary>
        public async Task GoOffline(bool isOffline,DateTime fromTime,DateTime toDate)
        {
            await ProfileService.Instance().GoOffline(isOffline, fromTime, toDate);
        }

        public void ResetValues(bool isOfflineStatus, DateTimeOffset toTime)
        {
            // Updates only the cached profile, not the server, and assumes ProfileDetails is
            // already loaded.
            ProfileService.Instance().ProfileDetails.IsCandidateOffline = isOfflineStatus;
            ProfileService.Instance().ProfileDetails.OfflineTill = toTime;
        }

        public List<MutipleSurveyQuestions> GetAppSurveyQuestions()
        {
            return ActiveCandidateDashboardService.Instance().GetAppSurveyQuestions();
        }

        /// <summary>
        /// Keeps only multiple-choice questions. A null or empty source gives an empty list, so the
        /// result is never null.
        /// </summary>
        public List<MutipleSurveyQuestions> GetDashboardAppSurveyQuestions()
        {
            List<MutipleSurveyQuestions> appSurveyQuestions = new List<MutipleSurveyQuestions>();
            var surveyQuestions = GetAppSurveyQuestions();
            if (surveyQuestions != null && surveyQuestions.Any())
            {
                appSurveyQuestions = surveyQuestions.Where(q => q.Type == (int)QuestionType.MultipleChoiceOptions)?.ToList();
            }
            return appSurveyQuestions;
        }

        public async Task LoadAllSurveyQuestions()
        {
            await ActiveCandidateDashboardService.Instance().LoadAllSurveyQuestions();
        }

        public void UpdateBadgeCount()
        {
            ActiveCandidateDashboardService.Instance().SetBadgeCount();
        }

        /// <summary>
        /// Starts five independent background loads that run concurrently in no fixed order, each
        /// logging its own failure. The outer catch sees only errors raised while the tasks are
        /// being scheduled.
        /// </summary>
        public void PregetTheRolesLanguage()
        {
            try
            {
                Task.Run(async () =>
                {
                    try
                    {
                        await DataService.Instance().GetCategoryRole();
                    }
                    catch(Exception ex)
                    {
                        Logger.Log("Dashboard category", ex, AppLogLevel.Warning, ErrorInducedIn.Client);
                    }
                });

                Task.Run(async () =>
                {
                    try
                    {
                        await DataService.Instance().GetMasterLanguageDetails(forceUpdateFromServer: false);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Dashboard language", ex, AppLogLevel.Warning, ErrorInducedIn.Client);
                    }
                });

                Task.Run(async () =>
                {
                    try
                    {
                        await DataService.Instance().GetAllCompliances();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Dashboard compliance", ex, AppLogLevel.Warning, ErrorInducedIn.Client);
                    }
                });

                Task.Run(async () =>
                {  try
                    {
                        await ProfileService.Instance().GetMasterDataFromServer();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Dashboard master", ex, AppLogLevel.Warning, ErrorInducedIn.Client);
                    }
                });

                Task.Run(async () =>
                {
                    try
                    {
                        await JobOfferService.Instance().GetPendingJobComplianceTagIds();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Dashboard pending job compliance", ex, AppLogLevel.Warning, ErrorInducedIn.Client);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex, AppLogLevel.Warning, ErrorInducedIn.Client);
            }
        }

        /// <summary>
        /// Returns 12 below 600 screen units, otherwise 14.
        /// </summary>
        public int SetFontsForText()
        {
            if (App.ScreenHeight < 600)
            {
                return 12;
            }
            else
            {
                return 14;
            }
        }

        /// <summary>
        /// Starts a server reload only when the detail navigation's current page has the given type
        /// and the app is in the foreground. The server-thread status is set to false when the
        /// reload is skipped and to true before it starts.
        /// </summary>
        public bool UpdateBusinessObjectsFromServer(Type type)
        {
            try
            {
                // A Detail that is not a NavigationPage makes the cast throw; this is caught below
                // and returns false.
                if (((NavigationPage)App.mdpage.Detail).CurrentPage != null && ((NavigationPage)App.mdpage.Detail).CurrentPage.GetType() != type)
                {
                    ActiveCandidateDashboardService.Instance().SetThreadStatus(DashboardThreads.ServerThread, false);
                    return false;
                }
                if (App.IsAppInBackground)
                {
                    ActiveCandidateDashboardService.Instance().SetThreadStatus(DashboardThreads.ServerThread, false);
                    return false;
                }
                ActiveCandidateDashboardService.Instance().SetThreadStatus(DashboardThreads.ServerThread, true);
                UpdateFromServer();
            }
            catch (Exception ex)
            {
                Logger.Log("Active dashboard", ex, AppLogLevel.Warning, ErrorInducedIn.Client);
                ActiveCandidateDashboardService.Instance().SetThreadStatus(DashboardThreads.ServerThread, false);
                return false;
            }
            // True means a reload was started, not that it succeeded.
            return true;
        }

        private bool AreEqualViewNames(View v1, View v2)
        {
            // Compares runtime types, so two nulls count as equal.
            return v1?.GetType() == v2?.GetType();
        }

        #endregion Methods
    }
}
