/*
 * Drives a page that asks the user to turn on push notifications and then sends them on to the
 * next screen. The button click runs TurnNotificationOn. On Android it may open the phone's
 * notification settings, enables push and navigates at once. On other platforms it enables push
 * and navigates only when a "OpenDashBoardFromNotifOptInPage" message arrives. Either way the user
 * goes to JobMatches, after LoadDashBoardData, when both applied ids on ProfileService are
 * nonzero, and to the dashboard otherwise. Font sizes and padding are kept as page resources and
 * are reset each time the allocated height changes.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using DraveRel.Utilities;
using DraveRel.Core;
using DraveRel.Core.Extensions;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.JobOffers.Views;
using Core.Base;

namespace DraveRel.UI.Profile.Views
{
    public partial class NotificationOptIn : BaseView
    {
        #region Resource Variables UI
        /// <summary>
        /// Starts at 20 on every side, using Thickness's implicit conversion from a double.
        /// </summary>
        private Thickness _mainContainerPadding = DefaultMainContainerPadding;

        public Thickness MainContainerPadding
        {
            get => _mainContainerPadding;
            set
            {
                _mainContainerPadding = value;
                // Raises change notification so bindings to MainContainerPadding update. Unlike
                // the font values, this one lives in a field rather than in the page resources.
                OnPropertyChanged(nameof(MainContainerPadding));
            }
        }
        #endregion Resource Variables UI

        #region Property
        /// <summary>
        /// Each of these properties is a typed view over the resource entry with the same key:
        /// reads use GetDoubleValueFromResourceEx and writes use SetValueToResourceEx. Only
        /// ExtraBigFont is public.
        /// </summary>
        public double ExtraBigFont
        {
            get => this.GetDoubleValueFromResourceEx("ExtraBigFont");
            set => this.SetValueToResourceEx("ExtraBigFont", value);
        }

        protected double SpecialBigFont
        {
            get => this.GetDoubleValueFromResourceEx("SpecialBigFont");
            set => this.SetValueToResourceEx("SpecialBigFont", value);
        }

        protected double BigFont
        {
            get => this.GetDoubleValueFromResourceEx("BigFont");
            set => this.SetValueToResourceEx("BigFont", value);
        }

        protected double MediumFont
        {
            get => this.GetDoubleValueFromResourceEx("MediumFont");
            set => this.SetValueToResourceEx("MediumFont", value);
        }

        protected double SmallFont
        {
            get => this.GetDoubleValueFromResourceEx("SmallFont");
            set => this.SetValueToResourceEx("SmallFont", value);
        }

        protected double ButtonSize
        {
            get => this.GetDoubleValueFromResourceEx("ButtonSize");
            set => this.SetValueToResourceEx("ButtonSize", value);
        }

        /// <summary>
        /// None of the size-tier methods below assign this value.
        /// </summary>
        protected double ButtonBorderSize
        {
            get => this.GetDoubleValueFromResourceEx("ButtonBorderSize");
            set => this.SetValueToResourceEx("ButtonBorderSize", value);
        }

        #endregion property

        #region Constructor

        /// <summary>
		/// Initializes the notification opt-in page.
		/// </summary>
		public NotificationOptIn()
        {
            // Must run before SetClickAndTapEvents, because it creates the button that the handler
            // is attached to.
            InitializeComponent();
            SetClickAndTapEvents();
            NavigationPage.SetHasNavigationBar(this, false);
        }
        #endregion Constructor
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        /// <summary>
        ///Method to Sets the click and tap events.
        /// </summary>
        public void SetClickAndTapEvents()
        {
            // Each call adds another handler, so calling SetClickAndTapEvents a second time would
            // run TurnNotificationOn twice per click.
            cd_Notification_opt_in_btn.Clicked += async (sender, e) => await TurnNotificationOn();

        }

        /// <summary>
        ///Method to Turns the notification on.
        /// </summary>
        /// <returns>The notification on.</returns>
        public async Task TurnNotificationOn()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // When notifications are off at device level, the system settings are opened. The
                // method does not wait for the user to come back; it enables push and navigates
                // straight after.
                if (!DependencyService.Get<INotificationDependancy>().CheckNotificationStatusInDevice())
                {
                    DependencyService.Get<INotificationDependancy>().OpenNotificationSettingsInPhone();
                }

                // The string tags the caller; the other platform's path passes the "B" variant.
                DependencyService.Get<INotificationDependancy>().EnablePushNotifications("NotificationOptIn.TurnNotificationOn.A");
                // Both ids must be nonzero to go to JobMatches. For example, AppliedJobOrderId 12
                // with AppliedGroupId 0 falls through to App.ActiveDashBoard.
                if (DraveRel.Candidate.Business.ProfileService.Instance().AppliedJobOrderId != 0 && ProfileService.Instance().AppliedGroupId != 0)
                {
                    await LoadDashBoardData();
                    DraveRel.App.SetMasterDetailPage(typeof(JobMatches), null);
                }
                else
                {
                    App.ActiveDashBoard();
                }
            }
            else
            {
                DependencyService.Get<INotificationDependancy>().EnablePushNotifications("NotificationOptIn.TurnNotificationOn.B");
                // On other platforms, navigation is deferred until a string-typed message with
                // this name is sent, using an empty string as the subscriber key.
                MessagingCenter.Subscribe<string>(string.Empty, "OpenDashBoardFromNotifOptInPage", (sender) =>
                {
                    // Marshals the navigation onto the UI thread, since the message may be sent
                    // from any thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (DraveRel.Candidate.Business.ProfileService.Instance().AppliedJobOrderId != 0 && ProfileService.Instance().AppliedGroupId != 0)
                        {
                            await LoadDashBoardData();
                            DraveRel.App.SetMasterDetailPage(typeof(JobMatches), null);
                        }
                        else
                        {
                            App.ActiveDashBoard();
                        }
                    });
                    // Runs as soon as the navigation work is queued, not when it finishes, so only
                    // the first message triggers navigation.
                    MessagingCenter.Unsubscribe<string>(string.Empty, "OpenDashBoardFromNotifOptInPage");
                });
            }
        }

        /// <summary>
        /// Stores the platform-specific notification preference, then saves the geolocation
        /// preference, then applies the same routing as TurnNotificationOn. Each step is awaited in
        /// turn.
        /// </summary>
        public async Task TurnNotificationOff()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                await App.CheckAndSetDroidCandidateNotificationPreference();
            }
            else
            {
                await App.CheckAndSetiOSCandidateNotificationPreference();
            }
            await App.SaveGeoLocationPreference();
            if (DraveRel.Candidate.Business.ProfileService.Instance().AppliedJobOrderId != 0 && ProfileService.Instance().AppliedGroupId != 0)
            {
                await LoadDashBoardData();
                DraveRel.App.SetMasterDetailPage(typeof(JobMatches), null);
            }
            else
            {
                App.ActiveDashBoard();
            }
        }
        /// <summary>
        /// Loads the dash board data.
        /// </summary>
        /// <returns>The dash board data.</returns>
        public async Task LoadDashBoardData()
        {
            // Loads data only when the stored flag is exactly "1". A missing or null setting just
            // returns false here, so nothing is loaded and no exception is thrown.
            if ("1".Equals(Settings.getSettings("isAlreadyLoggedIn")))
            {
                var candidateId = Settings.getSettings("candidateId");

                try
                {
                    // Only the profile fetch is awaited. The calls after it are started without
                    // waiting, so this catch sees their synchronous throws but not later failures
                    // of their tasks.
                    await ProfileService.Instance().GetProfileDetails();
                    _ = JobOfferService.Instance().GetCandidateJobOffersForDashboard(candidateId);

                    _ = DataService.Instance().LoadCountryDataFromServerAsync();
#pragma warning disable RECS0165 // Asynchronous methods should return a Task instead of void
                    // This call returns void, as the suppressed warning indicates, so it cannot be
                    // awaited or discarded like the others.
                    ChatService.Instance().GetAllDialogsMessagesAndSave();
#pragma warning restore RECS0165 // Asynchronous methods should return a Task instead of void

                    _ = TimeSheetService.Instance().GetMyShiftData();
                    _ = DataService.Instance().GetCategoryRole(false);
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown, so callers still go on to navigate.
                    Logger.Log("Load dashboard data - NotificationOptIn", ex, AppLogLevel.Error, ErrorInducedIn.Candidate, false, "", "LoadDashBoardData");
                }
            }
        }
        #region VS Management
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Reruns the adjustments only once the height is known (not -1) and differs from the
            // last handled value. _currentHeight starts at 0, so the first real allocation always
            // triggers them; for example, a change from 800 to 400 on rotation reruns them.
            if (this.Height != -1 && _currentHeight != height)
            {
                SetUIAdjustments();
                _currentHeight = height;
            }
        }
        #endregion
        #region UI Adjustment management
        /// <summary>
        /// Small means a height of 700 or less, and medium means above 700 up to 800. For example,
        /// 750 counts as medium and 820 as neither.
        /// </summary>
        private bool IsSmallScreen() => Height != -1 && Height <= SmallScreenHeight;
        private bool IsMediumScreen() => Height != -1 && Height > SmallScreenHeight && Height <= MediumScreenHeight;

        #region Appearance default
        /// <summary>
        /// Screen-height thresholds, in the same units as Height, for the size tiers.
        /// </summary>
        public const int SmallScreenHeight = 700;
        public const int MediumScreenHeight = 800;

        protected const double DefaultMainContainerPadding = 20d;

        protected const double LargeSpecialBigFont = 20d;
        protected const double LargeBigFont = 24d;
        protected const double LargeMediumFont = 18d;
        protected const double LargeSmallFont = 16d;
        protected const double LargeExtraBigFont = 27d;
        protected const double LargeMainContainerPadding = 20d;
        protected const double LargeButtonSize = 41d;

        protected const double SmallSpecialBigFont = 18d;
        protected const double SmallBigFont = 18d;
        protected const double SmallMediumFont = 14d;
        protected const double SmallSmallFont = 12d;
        protected const double SmallExtraBigFont = 18d;
        protected const double SmallMainContainerPadding = 15d;
        protected const double SmallButtonSize = 35d;

        protected const double MediumSpecialBigFont = 20d;
        protected const double MediumBigFont = 20d;
        protected const double MediumMediumFont = 16d;
        protected const double MediumSmallFont = 14d;
        protected const double MediumExtraBigFont = 20d;
        protected const double MediumMainContainerPadding = 15d;
        protected const double MediumButtonSize = 40d;

        /// <summary>
        /// Last height for which adjustments ran, compared against in OnSizeAllocated.
        /// </summary>
        private double _currentHeight = 0;
        #endregion
        /// <summary>
        /// Set Ui adjustments
        /// </summary>
        private void SetUIAdjustments()
        {
            // Applies only the large tier, whatever the height.
            SetLargeSizes();
        }
        #region Screen size UI adjustment methods
        /// <summary>
        /// Virtual, so a subclass can change a tier. Each tier method writes the same seven values
        /// in turn, and each write updates a resource entry or raises a change notification.
        /// </summary>
        protected virtual void SetSmallSizes()
        {
            SpecialBigFont = SmallSpecialBigFont;
            BigFont = SmallBigFont;
            MediumFont = SmallMediumFont;
            SmallFont = SmallSmallFont;
            ExtraBigFont = SmallExtraBigFont;
            MainContainerPadding = new Thickness(SmallMainContainerPadding);
            ButtonSize = SmallButtonSize;
        }
        protected virtual void SetMediumSizes()
        {
            SpecialBigFont = MediumSpecialBigFont;
            BigFont = MediumBigFont;
            MediumFont = MediumMediumFont;
            SmallFont = MediumSmallFont;
            ExtraBigFont = MediumExtraBigFont;
            MainContainerPadding = new Thickness(MediumMainContainerPadding);
            ButtonSize = MediumButtonSize;
        }
        protected virtual void SetLargeSizes()
        {
            SpecialBigFont = LargeSpecialBigFont;
            BigFont = LargeBigFont;
            MediumFont = LargeMediumFont;
            SmallFont = LargeSmallFont;
            ExtraBigFont = LargeExtraBigFont;
            MainContainerPadding = new Thickness(LargeMainContainerPadding);
            ButtonSize = LargeButtonSize;
        }
        #endregion Screen size UI adjustment methods
        #endregion
    }
}
