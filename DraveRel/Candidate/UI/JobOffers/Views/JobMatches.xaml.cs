/*
 * Shows a candidate's job matches as a guaranteed list and a waitlist list, with a JobMatchesVM as
 * the binding context that holds the card data and does the service work. OnAppearing loads the
 * view model, subscribes to notification and deep-link messages, and refreshes offers when the job
 * offer service asks for it. It then handles any pending deep-link or notification values stored
 * in Configuration by expanding the matching offer card, and clears those values. After that it
 * shows any survey and picks which list to open. Card taps go through ActionButton_Clicked, which
 * switches on the action text to book, reserve, release, pass, share or open the certificate
 * upload. Font and button sizes live in the page's resource dictionary, keyed by property name.
 */
using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.UI.DashBoard.Views;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.UI.JobOffers.Views;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;



namespace DraveRel.Candidate.UI.JobOffers.Views
{
    public partial class JobMatches : BaseView
    {
        /// <summary>
        /// Because the event is static, subscribers attach to the type rather than to one page
        /// instance, and they stay attached until they unsubscribe.
        /// </summary>
        public static event Action ViewCellSizeChangedEvent;

        /// <summary>
        /// The double constant converts to a uniform Thickness, so the padding starts at 20 on all
        /// four sides.
        /// </summary>
        private Thickness _mainContainerPadding = (Thickness)DefaultMainContainerPadding;
        public Thickness MainContainerPadding
        {
            get => _mainContainerPadding;
            set
            {
                _mainContainerPadding = value;
                // With no argument, the caller's member name is used, so bindings to
                // MainContainerPadding are notified.
                OnPropertyChanged();
            }
        }

        const int keyboardTranslationY0 = 200;
        double keyboardTranslationOriginal;
        bool isKeyboardTranslation;

        public const int SmallScreenHeight = 700;
        public const int MediumScreenHeight = 800;
        #region FontSize
        /// <summary>
        /// Feeds the initial value of _mainContainerPadding above; the other padding constants are
        /// alternatives for other screen sizes.
        /// </summary>
        protected const double DefaultMainContainerPadding = 20;
        //Large Font
        protected const double LargeSpecialBigFont = 20;
        protected const double LargeBigFont = 24;
        protected const double LargeMediumFont = 18;
        protected const double LargeSmallFont = 16;
        protected const double LargeExtraBigFont = 27;
        protected const double LargeMainContainerPadding = 20;
        protected const double LargeJobCardMarginRight = 14;

        protected const double LargeButtonSize = 41;

        //Small Font
        protected const double SmallSpecialBigFont = 18;
        protected const double SmallBigFont = 18;
        protected const double SmallMediumFont = 14;
        protected const double SmallSmallFont = 12;
        protected const double SmallExtraBigFont = 18;
        protected const double SmallMainContainerPadding = 15;
        protected const double SmallJobCardMarginRight = 13;
        protected const double SmallButtonSize = 35;

        //Medium Font
        protected const double MediumSpecialBigFont = 20;
        protected const double MediumBigFont = 20;
        protected const double MediumMediumFont = 16;
        protected const double MediumSmallFont = 14;
        protected const double MediumExtraBigFont = 20;
        protected const double MediumMainContainerPadding = 15;
        protected const double MediumJobCardMarginRight = 9;
        protected const double MediumButtonSize = 40;
        /// <summary>
        /// The key defaults to the calling member's name, so a property named ExtraBigFont reads
        /// Resources["ExtraBigFont"]. A missing key returns default(T), which is 0.0 for double,
        /// instead of throwing. A stored value of another type throws on the unboxing cast.
        /// </summary>
        protected T GetValueFromResource<T>([CallerMemberName] string resourceKey = null)
        {
            if (!Resources.ContainsKey(resourceKey))
                return default(T);

            return (T)Resources[resourceKey];
        }

        protected double GetDoubleValueFromResource([CallerMemberName] string resourceKey = null)
        {
            return (double)GetValueFromResource<double>(resourceKey);
        }

        /// <summary>
        /// Adding a key that already exists would throw, so this overwrites when the key is present
        /// and adds it otherwise. Called from a property setter, the caller name is the property
        /// name, so the getter and setter share one key.
        /// </summary>
        protected void SetValueToResource([CallerMemberName] string resourceKey = null, object value = null)
        {
            if (Resources.ContainsKey(resourceKey))
                Resources[resourceKey] = value;
            else
                Resources.Add(resourceKey, value);
        }

        /// <summary>
        /// Each size property below passes only value: by name, so resourceKey falls back to the
        /// property name. XAML that refers to that resource key therefore sees whatever the code
        /// sets here.
        /// </summary>
        protected double ExtraBigFont
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }

        protected double SpecialBigFont
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }

        protected double BigFont
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }

        protected double MediumFont
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }

        protected double SmallFont
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }

        /// <summary>
        /// Starts at the large-screen margin of 14.
        /// </summary>
        private double JobCardMarginRight = LargeJobCardMarginRight;
        /// <summary>
        /// Card width is the page width minus the right margin. For example, a 375-wide page with
        /// margin 14 gives 361. Before layout, Width is -1, so the result is negative until the
        /// page is sized.
        /// </summary>
        public double JobCardWidht
        {
            get => Width - JobCardMarginRight;
        }
        /// <summary>
        /// The getter returns the stored size minus the border size, while the setter stores the
        /// raw value. For example, a stored 41 with a border of 2 reads back as 39. An unset border
        /// resource reads as 0 and subtracts nothing.
        /// </summary>
        protected double ButtonSize
        {
            get => GetDoubleValueFromResource() - ButtonBorderSize;
            set => SetValueToResource(value: value);
        }

        protected double ButtonBorderSize
        {
            get => GetDoubleValueFromResource();
            set => SetValueToResource(value: value);
        }
        #endregion
        #region Properties

        JobMatchesVM _vmObj;
        private int _prevSelectedIndex = -1;
        /// <summary>
        /// Card that the latest action acts on; ActionButton_Clicked sets it and the certificate
        /// popup flow reads it.
        /// </summary>
        private JobCardModel _selectedJobModel;
        private string _screenName;
        private double _currentHeight;
        private bool _cerficatesRequired;
        private string _previousRightText;
        private string _previousRightAction;
        private Color _previousRightTopColor;
        private Color _previousRightLowerColor;
        #endregion

        /// <summary>
        /// JobCardWidht is computed and has no setter that notifies, so it is raised once here to
        /// make bindings read it after construction.
        /// </summary>
        public JobMatches()
        {
            PageInitialize();
            OnPropertyChanged("JobCardWidht");
        }
        /// <summary>
        /// InitializeComponent must run first, because it assigns the named XAML elements, such as
        /// the two buttons, that are wired below.
        /// </summary>
        void PageInitialize()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            _vmObj = new JobMatchesVM();
            BindingContext = _vmObj;
            // The guaranteed tab switch is synchronous, while the waitlist one is awaited inside
            // an async lambda.
            guaranteedjobButton.Clicked += (sender, e) =>
            {
                ShowGuaranteedJobs();
            };

            waitlistjobButton.Clicked += async (sender, e) =>
            {
                {
                    await ShowWaitListJobs();
                }
            };
        }
        /// <summary>
        /// LoadData is awaited before anything else, so the card lists are populated before the
        /// deep-link and notification lookups search them.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await LoadData();
            //Analytics tracking *Event - View job matches
            LogAnalyticsEvents("view_job_matches", new Dictionary<string, string>
            {
                {"phone_number",ProfileService.Instance().GetPhoneNo()},
                {"email_id",ProfileService.Instance().GetEmail()},
                {"candidate_id",Settings.getSettings("candidateId")}
            });

            // The subscriptions are added on every appearance and removed in OnDisappearing, so
            // each visible period of the page has exactly one of each.
            MessagingCenter.Subscribe<string>(string.Empty, "UpdateJobOfferUIOnNotification", (sender) =>
            {
                UpdateUIWhenNotificationIsRecievedByApp();
            });

            MessagingCenter.Subscribe<string>(string.Empty, "UpdateJobOfferUIOnDeepLink", async (sender) =>
            {
                await UpdateJobOfferStackOnDeepLink();
            });
            // When the service flags a refresh, the offers are reloaded for the stored candidate
            // id. A failed reload is only logged, and the UI update still runs with whatever data
            // is present.
            if (JobOfferService.Instance().RefreshJobOffersUI())
            {
                try
                {
                    await JobOfferService.Instance().GetCandidateJobOffersForDashboard(Settings.getSettings("candidateId"));
                }
                catch (Exception ex)
                {
                    Logger.Log("JobOffersCard notification update", ex, AppLogLevel.Error);
                }
                UpdateUIWhenNotificationIsRecievedByApp();
            }

            try
            {
                // A non-empty order id from a deep link takes priority over the notification path
                // below.
                if (Configuration.GetConfigValue("orderIdfromDeepLink").Length > 0)
                {
                    _vmObj.BusyLoading = true;
                    // This branch expands a card when the link names a specific order ("yes",
                    // compared case-sensitively) or when an existing offer matches. It expands
                    // only when the match has a positive JobOfferID. Any other link goes through
                    // the force-match path.
                    if (Configuration.GetConfigValue(nameof(Constants.IsDeepLinkWithSpecificJobOrderID)).Equals("yes")
                        || ExistingOfferCheck() != null)
                    {
                        var matchJobModel = ExistingOfferCheck();

                        if (matchJobModel != null && matchJobModel.JobOfferID > 0)
                        {
                            await ExpandSelectedOfferCard(matchJobModel);
                        }
                    }
                    else
                    {
                        await UpdateUIUsingForceMatch();
                    }

                    // Clearing these values makes the deep link one-shot, so the next appearance
                    // does not handle it again.
                    Configuration.UpdateConfigValue("orderIdfromDeepLink", string.Empty);
                    Configuration.UpdateConfigValue("groupid", string.Empty);
                    Configuration.UpdateConfigValue(nameof(Constants.IsDeepLinkWithSpecificJobOrderID), string.Empty);
                    App.Jobdetails = null;
                    _vmObj.BusyLoading = false;
                }
                else if (Configuration.GetConfigValue(nameof(Constants.IsNotificationWithSpecificJobID)).Equals("yes", StringComparison.CurrentCultureIgnoreCase))
                {
                    _vmObj.BusyLoading = true;
                    var jobmodel = ExistingOfferFromNotificationCheck();
                    if (jobmodel != null)
                    {
                        if (jobmodel.JobOfferID > 0)
                        {
                            await ExpandSelectedOfferCard(jobmodel);
                        }
                    }
                    else
                    {
                        // No matching offer means the notified job is invalid or expired. It is
                        // logged with the order id, candidate id and local time.
                        Logger.Log(
                         "Invalid job",
                         string.Format("Invalid or expired joboffer JobOrderID:{0} CandidateID:{1} Time:{2} ",
                         Configuration.GetConfigValue("jobOrderIdFromNotification"),
                         Settings.getSettings("candidateId"),
                         DateTime.Now),
                        AppLogLevel.Error,
                         ErrorInducedIn.Notification);
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // The expiry alert shows only when the guaranteed list exists, is
                            // empty, and the candidate is not outside the region.
                            if (_vmObj.GuaranteedJobCardsList != null && !_vmObj.GuaranteedJobCardsList.Any() && !_vmObj.IsCandidateOutsideRegion())
                            {
                                await DisplayAlert(string.Empty, Localize.GetString("res_cand_jobcard_expireWithoutJobs"), Localize.GetString("res_cand_ok"));
                            }
                        });
                    }
                    // These values are cleared whether or not a match was found, so the
                    // notification is handled only once.
                    _vmObj.BusyLoading = false;
                    Configuration.UpdateConfigValue("jobOrderIdFromNotification", string.Empty);
                    Configuration.UpdateConfigValue("groupIdFromNotification", string.Empty);
                    Configuration.UpdateConfigValue(nameof(Constants.IsNotificationWithSpecificJobID), string.Empty);
                }
            }
            catch (Exception ex)
            {
                // An exception in either branch turns off the busy indicator and shows an alert on
                // the main thread. The one-shot configuration values are not cleared on this path.
                Logger.Log("JobOffersCard", ex, AppLogLevel.Warn);
                _vmObj.BusyLoading = false;
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await HandleExceptionAlert(ex);
                });
            }

            // Resetting the flag after handling stops the next appearance from reloading offers
            // again.
            JobOfferService.Instance().SetRefreshRequired(false);

            await DisplayJobMatchesSurvey();

            // Queued on the main thread so the tab choice runs after the work above.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await SetPageNavigation();
            });
        }

        /// <summary>
        /// The popup is pushed only when the survey list is non-null and has items. Failures are
        /// logged and never shown to the user.
        /// </summary>
        private async Task DisplayJobMatchesSurvey()
        {
            try
            {
                var surveys = _vmObj.GetJobMatchesAppSurveyQuestions();
                if (surveys != null && surveys.Any())
                {
                    await Navigation.PushPopupAsync(new AppSurveyPopUpPage(surveys));
                }
            }
            catch (Exception ex)
            {
                Logger.Log("JobMatches DisplayJobMatchesSurvey", ex, AppLogLevel.Error, ErrorInducedIn.UI);
            }
        }

        /// <summary>
        /// Errors are caught here, so OnAppearing carries on with its remaining steps after a
        /// failed load.
        /// </summary>
        private async Task LoadData()
        {
            try
            {
                await _vmObj.SetData();
            }
            catch (Exception ex)
            {
                Logger.Log("JobMatches", ex, AppLogLevel.Error, ErrorInducedIn.Services);
                _vmObj.BusyLoading = false;
                await HandleExceptionAlert(ex);
            }
        }
        /// <summary>
        /// Re-enables gestures on the app's master-detail page when leaving.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            App.mdpage.IsGestureEnabled = true;
            MessagingCenter.Unsubscribe<string>(string.Empty, "UpdateJobOfferUIOnNotification");
            MessagingCenter.Unsubscribe<string>(string.Empty, "UpdateJobOfferUIOnDeepLink");
            // Marking offers as viewed runs in the background and is not awaited, so leaving the
            // page is not held up.
            UpdateJobOfferStatusAsViewed();
        }
        /// <summary>
        /// The waitlist opens only when there are no guaranteed jobs, at least one waitlist job,
        /// and IsDisabledOrOOB is false. For example, 0 guaranteed and 3 waitlist opens the
        /// waitlist, while 1 guaranteed and 3 waitlist opens the guaranteed list.
        /// </summary>
        private async Task SetPageNavigation()
        {
            if (_vmObj.GuaranteedCount == 0 && _vmObj.WaitlistCount > 0 && !_vmObj.IsDisabledOrOOB)
            {
                await ShowWaitListJobs();
            }
            else
            {
                ShowGuaranteedJobs();
            }
        }
        public void UpdateJobOfferStatusAsViewed()
        {
            // Any exception inside the task is not observed by the caller.
            Task.Run(async () =>
            {
                await _vmObj.CandidateViewedJobOffers();
            });
        }

        /// <summary>
        /// The tap parameter is either a JobMatchAction, which carries both the card and the
        /// action, or a JobCardModel, whose action comes from the tapped Label's text. If it is
        /// neither, _selectedJobModel keeps its previous value and actionText stays empty, so no
        /// case matches.
        /// </summary>
        async void ActionButton_Clicked(object sender, EventArgs e)
        {
            var tappedEvent = (TappedEventArgs)e;
            string actionText = "";

            var jobMatchActionModel = tappedEvent.Parameter as JobMatchAction;
            if (jobMatchActionModel != null)
            {
                _selectedJobModel = jobMatchActionModel.Model;
                actionText = jobMatchActionModel.Action;
            }
            else
            {
                var jobCardModel = tappedEvent.Parameter as JobCardModel;
                if (jobCardModel != null)
                {
                    _selectedJobModel = jobCardModel;
                    actionText = (sender as Label).Text;
                }
            }


            int lastJobID = _selectedJobModel.JobOfferID;
            // The match is exact and case-sensitive. The lowercase and uppercase forms of an
            // action do the same work and differ only in the analytics label for collapsed versus
            // expanded cards.
            switch (actionText)
            {
                case "Book Gig":
                    _vmObj.Analytics("Job offer book collapsed button click", "Guranteed", _selectedJobModel.JobOfferID);
                    await BookGigClick(_selectedJobModel);
                    break;
                case "BOOK GIG":
                    _vmObj.Analytics("Job offer book expanded button click", "Guranteed", _selectedJobModel.JobOfferID);
                    await BookGigClick(_selectedJobModel);
                    break;
                case "Notify me":
                    _vmObj.Analytics("Job matches reserve collapsed button click", "Waitlist", _selectedJobModel.JobOfferID);
                    await ReserveJob(_selectedJobModel);
                    break;
                case "NOTIFY ME":
                    _vmObj.Analytics("Job matches reserve expanded button click", "Waitlist", _selectedJobModel.JobOfferID);
                    await ReserveJob(_selectedJobModel);
                    break;
                case "No longer interested":
                    _vmObj.Analytics("Release expanded button click", "Waitlist", _selectedJobModel.JobOfferID);
                    await ReleaseJobClick(_selectedJobModel);
                    break;
                case "PASS":
                    PassJob(_selectedJobModel);
                    break;
                case "CANCEL":
                    CancelPassJob(_selectedJobModel);
                    break;
                case "SUBMIT":
                    {
                        // The analytics job type comes from whether the card is in the guaranteed
                        // list.
                        var jobType = _selectedJobModel.IsGuaranteed ? "Guranteed" : "Waitlist";
                        _vmObj.Analytics("Job offer pass button click", jobType, _selectedJobModel.JobOfferID);
                        SubmitPassJob(_selectedJobModel, lastJobID);
                        break;
                    }
                case "Share":
                    await ShareJobDetailsWithSocialMedia(_selectedJobModel);
                    break;
                case "CertStatus":
                    await ShowUpdateCertificatesPopupAsync();
                    break;
            }
            // On iOS, after every action except CertStatus, a 5 ms delay runs first. Then the
            // native table of the list that holds the card is refreshed on the main thread, so
            // cell size changes take effect.
            if (Device.RuntimePlatform == "iOS" && actionText != "CertStatus")
            {
                await Task.Delay(5);//iOS custom cell accessory delay

                if (_selectedJobModel.IsGuaranteed)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        GuaranteedJobList.ForceNativeTableUpdate();
                    });
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        WaitListJobList.ForceNativeTableUpdate();
                    });
                }
            }
            // Runs for every action, including unmatched ones.
            ScrollToExpanded();
        }

        /// <summary>
        /// Loads every compliance record, shows the upload dialog for the selected card along with
        /// the waitlist cards, and then updates the card locally. Errors are logged only.
        /// </summary>
        private async Task ShowUpdateCertificatesPopupAsync()
        {
            try
            {
                List<ComplianceModel> complianceModels = await DataService.Instance().GetAllCompliances();
                await UploadCertsPopup.ShowDialog(Navigation, complianceModels, _selectedJobModel, _vmObj.WaitListCardsList);
                await UpdateModelForCertificatesAsync(_selectedJobModel);
            }
            catch (Exception ex)
            {
                Logger.Log($"JobMatches - Certificate - Opening Cert popup and updating values locally", ex);
            }
        }

        /// <summary>
        /// A null result from the confirm popup does nothing. "Book Gig" books the shifts selected
        /// in the popup, passing the flexible-shift flag and the total shift count. A "PASS" result
        /// routes to PassJob.
        /// </summary>
        private async Task BookGigClick(JobCardModel jobModel)
        {
            JobMatchAction jobAction = await JobConfirmPopup.ShowDialog(jobModel, jobModel.IsGuaranteed);
            if (jobAction != null)
            {
                JobCardModel selectedJob = jobAction.Model;
                if (jobAction.Action == "Book Gig")
                {
                    try
                    {
                        _vmObj.BusyLoading = true;
                        if (await _vmObj.CandidateBookGigJobOffer(jobModel.JobOfferID.ToString(), selectedJob.SelectedShifts, jobModel.IsFlexibleShift, selectedJob.Shifts.Count))
                        {
                            _vmObj.BusyLoading = false;
                            // The alert's result is true when the first button is chosen. That
                            // opens MyShiftPage at the booked job's start time.
                            if (await DependencyService.Get<IDisplayAlertDependencyService>().DisplayAlert(Localize.GetString("res_cand_jobmatches_confirmed_job_msg_header", string.Empty, null),
                                Localize.GetString("res_cand_jobmatches_confirmed_job_msg_description", string.Empty, null),
                                Localize.GetString("res_cand_jobmatches_confirmed_job_msg_myshift", string.Empty, null),
                                Localize.GetString("res_cand_jobmatches_confirmed_job_msg_ok", string.Empty, null)))
                            {
                                await Navigation.PushAsync(new MyShiftPage(jobModel.JobStartTime, 0, EventFlow.JobOffersCard));
                            }
                        }
                    }
                    catch (CandidateDisabledException ex)
                    {
                        // A disabled candidate gets an alert, the cached offers are cleared, and
                        // the lists are refreshed.
                        await DisplayAlert(Localize.GetString("res_cand_disabledAlertTitle"), Localize.GetString("res_cand_disabledJobAlertMessage"), Localize.GetString("res_cand_ok"));
                        JobOfferService.Instance().ClearCandidateJobOffer();
                        await _vmObj.RefreshListData();
                        Logger.Log($"JobMatches - Book gig - when worker got disabled from Ops", ex, AppLogLevel.Trace, ErrorInducedIn.Operations);

                    }
                    catch (AlreadyHiredForAnotherJobException ex)
                    {
                        // Hire conflicts and closed positions show the alert and then refresh the
                        // lists, so the stale card reflects the new state.
                        await HandleExceptionAlert(ex);
                        await _vmObj.RefreshListData();
                    }
                    catch (PositionAlreadyClosedJobException ex)
                    {
                        await HandleExceptionAlert(ex);
                        await _vmObj.RefreshListData();
                    }
                    catch (DuplicateHireException ex)
                    {
                        await HandleExceptionAlert(ex);
                        await _vmObj.RefreshListData();
                    }
                    catch (Exception ex)
                    {
                        // Other failures are logged and alerted, but the lists are not refreshed.
                        // The finally block still clears the busy indicator.
                        Logger.Log($"JobMatches - Book gig job offer", ex, AppLogLevel.Error, ErrorInducedIn.Services);
                        await HandleExceptionAlert(ex);
                    }
                    finally
                    {
                        _vmObj.BusyLoading = false;
                    }
                }
                else if (jobAction.Action == "PASS")
                {
                    PassJob(jobModel);
                }
            }
        }
        /// <summary>
        /// When compliance is not met, the prompt text depends on whether the candidate is
        /// activated. Accepting stores the job's tags as the selected offer and opens the
        /// compliance page for the reserve flow, while declining only records analytics. When
        /// compliance is met, the reservation goes through the overload taking the offer id as a
        /// string.
        /// </summary>
        public async Task ReserveJob(JobCardModel selectedJob)
        {
            try
            {
                if (!selectedJob.IsComplainceMet)
                {
                    _vmObj.Analytics(eventName: "Job card compliance popup", jobType: "Waitlist");
                    bool shouldShowCertDataPopup;
                    if (_vmObj.IsCandidateActivated())
                    {
                        shouldShowCertDataPopup = await DependencyService.Get<IDisplayAlertDependencyService>().DisplayAlert(Localize.GetString("res_cand_profile_uploadDiploma_headingLabel", string.Empty, null),
                        Localize.GetString("res_cand_jobmatches_activatemsg_on_reserve_upload_cert"),
                        Localize.GetString("res_can_profile_upload_headingLabel"),
                        Localize.GetString("res_cand_jobmatches_activatemsg_cancel_on_reserve", string.Empty, null));
                    }
                    else
                    {
                        shouldShowCertDataPopup = await DependencyService.Get<IDisplayAlertDependencyService>().DisplayAlert(Localize.GetString("res_cand_jobmatches_activatemsg_on_reserve_header", string.Empty, null),
                        Localize.GetString("res_cand_jobmatches_activatemsg_on_reserve"),
                        Localize.GetString("res_cand_jobmatches_activatemsg_on_reserve_activateBtn_txt"),
                        Localize.GetString("res_cand_jobmatches_activatemsg_cancel_on_reserve", string.Empty, null));
                    }

                    if (shouldShowCertDataPopup)
                    {
                        _vmObj.Analytics(eventName: "Job card compliance popup ok click", jobType: "Waitlist");
                        await _vmObj.UpdateSelectedJobOffer(selectedJob.Tags);
                        await NavigateToNextPage(new CandidateJobCompliance(EventFlow.ReserveSelect));

                    }
                    else
                    {
                        _vmObj.Analytics(eventName: "Job card compliance popup cancel click", jobType: "Waitlist");
                        var eventName = "Waitlist Viewed";

                        _vmObj.Analytics(eventName: eventName, jobType: "Waitlist");
                    }
                }
                else
                {
                    _vmObj.BusyLoading = true;
                    await ReserveJob(selectedJob, selectedJob.JobOfferID.ToString());
                    _vmObj.BusyLoading = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the prompt or navigation, turns off the busy
                // indicator and shows an alert.
                Logger.Log($"JobMatches - Reserve job offer", ex, AppLogLevel.Error, ErrorInducedIn.Services);
                _vmObj.BusyLoading = false;
                await HandleExceptionAlert(ex);
            }
        }
    }
}
