/*
 * Handles the card actions on the job matches page: passing, reserving and releasing a job,
 * switching between the guaranteed and waitlist tabs, and finding the card a notification or deep
 * link points to. PassJob saves the card's right-button state and certificate flag in page fields,
 * and CancelPassJob puts them back, so those two calls work as a pair. SubmitPassJob sends the
 * chosen reason through the view model. Reserve and release change a card's Date text, then
 * rebuild the waitlist by grouping on Date. The Date text is therefore both the card's data and
 * its group header.
 */
using Core.Base;
using FFImageLoading.Forms;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.Utilities;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using Xamarin.Essentials;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DraveRel.Extensions;

namespace DraveRel.Candidate.UI.JobOffers.Views
{
    public partial class JobMatches : BaseView
    {
        #region Methods

        /// <summary>
        /// Undoes PassJob by restoring the values PassJob saved in the page fields. Those fields
        /// hold one card's state at a time, so this is correct only for the card last passed to
        /// PassJob.
        /// </summary>
        void CancelPassJob(JobCardModel selectedJob)
        {
            try
            {
                // Description and dress code reappear only when they have text, so an empty field
                // stays hidden after cancelling.
                selectedJob.IsDescriptionVisible = !string.IsNullOrEmpty(selectedJob.JobDescription);
                selectedJob.IsDressCodeVisible = !string.IsNullOrEmpty(selectedJob.DressCode);
                selectedJob.IsShiftVisible = true;
                selectedJob.IsLocationVisible = true;
                selectedJob.IsPassReasonVisible = false;
                // HasPendingCerts was forced to true by PassJob; the value saved before that is
                // put back here.
                selectedJob.HasPendingCerts = _cerficatesRequired;
                selectedJob.BottomRightButtonText = _previousRightText;
                selectedJob.IsSubmitPassEnabled = true;
                selectedJob.ButtonUpperColor = _previousRightTopColor;
                selectedJob.BottomRightButtonAction = _previousRightAction;
                selectedJob.ButtonLowerColor = _previousRightLowerColor;
                selectedJob.BottomRightButtonAction = _previousRightAction;
                selectedJob.PassJobReasonText = string.Empty;
                selectedJob.IsReasonTextFieldVisible = false;
                // Clears any radio choice made in the pass-reason list, so reopening the pass
                // panel starts with nothing selected.
                foreach (PassReasonModel itemVal in selectedJob.PassReasonsList)
                {
                    itemVal.ReasonItemImageSource = "radio_unselected_black.png";
                }
                // The left button goes back to PASS, and its action string must match what PassJob
                // sets it to, CANCEL.
                selectedJob.BottomLeftButtonText = Localize.GetString("res_cand_jobmatches_pass_text");
                selectedJob.BottomLeftButtonAction = "PASS";
                // On iOS the native table is refreshed twice; on other platforms it is refreshed
                // once. This makes the list pick up the changed visibility flags.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    WaitListJobList.ForceNativeTableUpdate();
                }
                WaitListJobList.ForceNativeTableUpdate();
            }
            catch (System.Exception ex)
            {
                Logger.Log("JobMatches - CancelPassJob", ex, AppLogLevel.Debug);
            }
        }

        /// <summary>
        /// Sends the pass reason for the offer. It runs only when IsSubmitPassEnabled is true.
        /// PassJob sets that flag to false, so a submit right after PassJob does nothing until the
        /// flag is set true again.
        /// </summary>
        async void SubmitPassJob(JobCardModel selectedJob, int offerId)
        {
            if (selectedJob != null && selectedJob.IsSubmitPassEnabled)
            {
                // The reason text and code come from the card, where the pass-reason panel wrote
                // them.
                WithdrawReason passReason = new WithdrawReason();
                passReason.description = selectedJob.PassJobReasonText;
                passReason.code = selectedJob.PassJobReasonCode;
                try
                {
                    // BusyLoading wraps the server call. On failure the catch clears it before
                    // showing the error alert.
                    _vmObj.BusyLoading = true;
                    await _vmObj.CandidatePassJobOffer(passReason, offerId);
                    _vmObj.BusyLoading = false;
                    // The offer count is refreshed only after the pass succeeds.
                    _vmObj.UpdateJobOfferCount();
                }
                catch (Exception ex)
                {
                    Logger.Log("JobMatches - Pass job offer", ex, AppLogLevel.Debug);
                    _vmObj.BusyLoading = false;
                    await HandleExceptionAlert(ex);
                }
            }
        }

        /// <summary>
        /// Builds a new card from selected fields of the given one and forces its expanded-view
        /// flags: shift, location, share and pass are shown, and the book-gig button is hidden.
        /// Pass-panel state, reason text and button actions are not carried over.
        /// </summary>
        JobCardModel GetSelectedJob(JobCardModel selectedJob)
        {
            // The custom-shift button corner radius depends on the platform: 15 on Android and 10
            // elsewhere.
            JobCardModel jobcard = new JobCardModel { RoleImage = selectedJob.RoleImage, RoleName = selectedJob.RoleName, JobOfferID = selectedJob.JobOfferID, EventName = selectedJob.EventName, JobDescription = selectedJob.JobDescription, JobOfferDeeplink = selectedJob.JobOfferDeeplink, ClientName = selectedJob.ClientName, JobStartTime = selectedJob.JobStartTime, DressCode = selectedJob.DressCode, VenueAddress = selectedJob.VenueAddress, Latitude = selectedJob.Latitude, IsComplainceMet = selectedJob.IsComplainceMet, Longitude = selectedJob.Longitude, IsFlexibleShift = selectedJob.IsFlexibleShift, SelectedPartialShiftCountText = selectedJob.SelectedPartialShiftCountText, IsShiftSecondCardVisible = selectedJob.IsShiftSecondCardVisible, IsMoreShiftCardVisible = selectedJob.IsMoreShiftCardVisible, MoreShiftText = selectedJob.MoreShiftText, Date = selectedJob.Date, IsCertificationRequired = selectedJob.IsCertificationRequired, IsShiftVisible = true, IsLocationVisible = true, BookGigVisible = false, IsShareJobVisible = true, PassButtonVisibility = true, ExpandedBookGigButtonVisible = true, CardBottonButtonAreaVisible = true, IsGuaranteed = selectedJob.IsGuaranteed, IsReserved = selectedJob.IsReserved, TopActionButtonText = selectedJob.TopActionButtonText, FlexibleShiftCornerRadius = selectedJob.FlexibleShiftCornerRadius, CustomisrShiftButtonCornerRadius = (Device.RuntimePlatform == Device.Android) ? 15 : 10, Appointments = selectedJob.Appointments, Shifts = selectedJob.Shifts, SelectedShifts = selectedJob.SelectedShifts, ClientAssessmentStatus = selectedJob.ClientAssessmentStatus, VenueLocation = selectedJob.VenueLocation, HourlyRate = selectedJob.HourlyRate, DistanceToVenue = selectedJob.DistanceToVenue, RoleImageHint = selectedJob.RoleImageHint, BottomRightButtonText = selectedJob.BottomRightButtonText, BottomLeftButtonText = selectedJob.BottomLeftButtonText  };
                return jobcard;
        }

        /// <summary>
        /// Switches a card into the pass-reason panel and turns its bottom buttons into Cancel and
        /// Submit.
        /// </summary>
        void PassJob(JobCardModel tapDetails)
        {
            try
            {
                // Hides the detail sections so only the reason list shows.
                tapDetails.IsDescriptionVisible = false;
                tapDetails.IsDressCodeVisible = false;
                tapDetails.IsShiftVisible = false;
                tapDetails.IsLocationVisible = false;
                tapDetails.IsPassReasonVisible = true;
                // These saved values are what CancelPassJob restores. Calling PassJob on a second
                // card before cancelling overwrites them.
                _cerficatesRequired = tapDetails.HasPendingCerts;
                _previousRightText = tapDetails.BottomRightButtonText;
                _previousRightAction = tapDetails.BottomRightButtonAction;
                _previousRightTopColor = tapDetails.ButtonUpperColor;
                _previousRightLowerColor = tapDetails.ButtonLowerColor;
                _previousRightAction = tapDetails.BottomRightButtonAction;

                // The original value was saved just above, so forcing it to true here can be
                // undone.
                tapDetails.HasPendingCerts = true;
                tapDetails.BottomLeftButtonText = Localize.GetString("res_cand_jobmatches_pass_cancel_text");
                tapDetails.BottomLeftButtonAction = "CANCEL";
                tapDetails.BottomRightButtonText = Localize.GetString("res_cand_jobmatches_pass_submit_text");
                tapDetails.BottomRightButtonAction = "SUBMIT";
                // Submit stays disabled until something sets the flag back to true.
                tapDetails.IsSubmitPassEnabled = false;
            }
            catch (Exception ex)
            {
                Logger.Log("JobMatches - PassJob", ex, AppLogLevel.Debug);
            }

        }

        /// <summary>
        /// Removes a card from the reserved group and returns it to its date group. If there is no
        /// reserved group at all, the method does nothing.
        /// </summary>
        void ReleaseJob(JobCardModel tapDetails)
        {
            // The reserved group is any waitlist group whose title contains the localized
            // reserve-button text.
            var downReservedGroup = _vmObj.WaitListCardsList.Where(x => x.GroupTitle != null && x.GroupTitle.Contains(Localize.GetString("res_cand_jobmatches_reserve_btn_text"))); //Jobs which are reserved jobs
            if (downReservedGroup.Any())
            {
                var downReservedItems = downReservedGroup.SelectMany(x => x); //Reserved jobs

                // The query is lazy, so Count() walks the groups again each time. Membership comes
                // from the existing group lists, which means changing Date does not move a card
                // until the list is rebuilt below.
                if (downReservedItems.Count() > 1)
                {
                    foreach (JobCardModel item in downReservedItems)
                    {
                        // The count passed is one less than the current reserved total. With three
                        // reserved cards, each gets the header built from 2 and 3. This loop also
                        // touches the tapped card if it is in the group, and its Date is
                        // overwritten on the next line.
                        item.Date = string.Format(Localize.GetString("res_cand_jobmatches_waitlist_reserveditems_header_text"), (downReservedItems.Count() - 1), 3);
                    }
                }
                // Resetting Date to the start date, e.g. "MONDAY, MARCH 04, 2024", is what places
                // the card in its date group when the list is regrouped.
                tapDetails.Date = tapDetails.JobStartTime.ToString("dddd, MMMM dd, yyyy").ToUpper();
				tapDetails.IsReserved = false;
				tapDetails.PassButtonVisibility = true;
				tapDetails.ExpandedBookGigButtonVisible = true;
				tapDetails.ReleaseMySpotButtonVisibility = false;
				tapDetails.BookGigVisible = true;
                tapDetails.IsShareJobVisible = false;
                (tapDetails.IsLocationVisible, tapDetails.CardBottonButtonAreaVisible, tapDetails.IsShiftVisible, tapDetails.IsDressCodeVisible, tapDetails.IsDescriptionVisible, tapDetails.IsItemExpanded) = (false, false, false, false, false, false);
                tapDetails.TopActionButtonText = Localize.GetString("res_cand_jobmatches_reserve_btn_text");
                var tempWaitList = new ObservableCollection<JobCardListModel>();
                // Cards are regrouped by their Date text. LINQ keeps groups in the order their
                // first card appears in the flattened old list.
                foreach (var group in _vmObj.WaitListCardsList.SelectMany(x => x).GroupBy(x => x.Date)) //Grouping jobs by date
                {
                    var jobCardGroup = new JobCardListModel(group.Key); //Creating list with Date as key and jobs as list
                    jobCardGroup.AddRange(group);
                    tempWaitList.Add(jobCardGroup);
                }
                // The reserved group survives only if other reserved cards still carry the
                // reserved header.
                JobCardListModel reservedCards = tempWaitList.FirstOrDefault(x => x.GroupTitle != null && x.GroupTitle.Contains(Localize.GetString("res_cand_jobmatches_reserve_btn_text")));
                if (reservedCards != null)
                {
                    tempWaitList.Remove(reservedCards);
                    // A reserved group found here means the released card now sits in its own date
                    // group. So at least one other group exists, and index 1 is valid.
                    tempWaitList.Insert(1, reservedCards);
                }
                _vmObj.WaitListCardsList = null;
                _vmObj.WaitListCardsList = tempWaitList;
            }
        }
        /// <summary>
        /// Reserves a waitlisted offer, allowing at most three reserved at once, then regroups the
        /// waitlist. Nothing happens when the waitlist is null.
        /// </summary>
        async Task ReserveJob(JobCardModel tapDetails, string OfferId)
        {
            bool isReserved = false;
            try
            {
                if (_vmObj.WaitListCardsList != null)
                {
                    // The reserved group is found by the same title match that ReleaseJob uses.
                    var downReservedGroup = _vmObj.WaitListCardsList.Where(x => x.GroupTitle != null && x.GroupTitle.Contains(Localize.GetString("res_cand_jobmatches_reserve_btn_text"))); //Jobs which are reserved jobs
                    if (downReservedGroup != null && downReservedGroup.Any())
                    {
                        var reservedItems = downReservedGroup.SelectMany(x => x); //Reserved jobs

                        // The server is called only when fewer than three cards are reserved. At
                        // three or more, isReserved stays false and the limit alert below is
                        // shown. That alert is also shown if the call returns false.
                        if (reservedItems.Count() < 3) isReserved = await _vmObj.CandidateReserveOrReleaseJobOffer(OfferId);

                        if (isReserved)
                        {
                            foreach (JobCardModel item in reservedItems)
                            {
                                // Every reserved card gets the new total. For example, with two
                                // already reserved, all three cards get the header built from 3
                                // and 3, which keeps them in one group.
                                item.Date = string.Format(Localize.GetString("res_cand_jobmatches_waitlist_reserveditems_header_text"), (reservedItems.Count() + 1), 3);
                            }
                            // The tapped card gets the same header text, so regrouping puts it
                            // with the other reserved cards.
                            tapDetails.Date = string.Format(Localize.GetString("res_cand_jobmatches_waitlist_reserveditems_header_text"), (reservedItems.Count() + 1), 3);
                            isReserved = true;
                        }
                        else await DisplayAlert("", Localize.GetString("res_cand_jobmatches_reserve_upto_three_msg"), Localize.GetString("res_cand_jobmatches_activatemsg_OK_on_reserve"));
                    }
                    else if (await _vmObj.CandidateReserveOrReleaseJobOffer(OfferId)) //If there is no reserved job then it is the first reserved job
                    {
                        // The first reservation starts the header count at 1 of 3.
                        tapDetails.Date = string.Format(Localize.GetString("res_cand_jobmatches_waitlist_reserveditems_header_text"), 1, 3);
                        isReserved = true;
                    }
                    if (isReserved)
                    {
                        // The confirmation alert is awaited before the card's buttons and sections
                        // are updated.
                        await DisplayAlert("We'll let you know!", "If a spot opens up, we'll give you a chance to book the gig.", "Ok");
						tapDetails.IsReserved = true;
						tapDetails.PassButtonVisibility = false;
						tapDetails.ExpandedBookGigButtonVisible = false;
						tapDetails.ReleaseMySpotButtonVisibility = true;
						tapDetails.BookGigVisible = true;
                        tapDetails.IsShareJobVisible = false;
                        (tapDetails.IsLocationVisible, tapDetails.CardBottonButtonAreaVisible, tapDetails.IsShiftVisible, tapDetails.IsDressCodeVisible, tapDetails.IsDescriptionVisible, tapDetails.IsItemExpanded) = (false, false, false, false, false, false);
                        tapDetails.TopActionButtonText = Localize.GetString("res_cand_jobmatches_release_btn_text");

                        var tempWaitList = new ObservableCollection<JobCardListModel>();
                        // This rebuilds the list by date, the same way as in ReleaseJob.
                        foreach (var group in _vmObj.WaitListCardsList.SelectMany(x => x).GroupBy(x => x.Date)) //Grouping jobs by date
                        {
                            var jobCardGroup = new JobCardListModel(group.Key); //Creating list with Date as key and jobs as list
                            jobCardGroup.AddRange(group);
                            tempWaitList.Add(jobCardGroup);
                        }
                        JobCardListModel reservedCards = tempWaitList.FirstOrDefault(x => x.GroupTitle != null && x.GroupTitle.Contains(Localize.GetString("res_cand_jobmatches_reserve_btn_text")));
                        if (reservedCards != null)
                        {
                            tempWaitList.Remove(reservedCards);
                            // The reserved group goes to index 1, or to index 0 when it is the
                            // only group left after removal. For example, with only the reserved
                            // group, Count is 0 and it is inserted at 0.
                            tempWaitList.Insert(Math.Min(1, tempWaitList.Count), reservedCards);
                        }
                        _vmObj.WaitListCardsList = null;
                        _vmObj.WaitListCardsList = tempWaitList;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from the server call or the alerts end up here. BusyLoading is cleared
                // in case it was left set.
                Logger.Log("ReserveJob", ex, AppLogLevel.Debug);
                _vmObj.BusyLoading = false;
                await HandleExceptionAlert(ex);
            }
        }

        /// <summary>
        /// Switches to the guaranteed tab. For a disabled candidate only the empty-card handling
        /// runs, and the tab is not switched.
        /// </summary>
        public void ShowGuaranteedJobs()
        {
            if (_vmObj.CandidateIsDisabled)
            {
                _vmObj.HandleEmptyeCardForGuaranteedJobs();
                return;
            }

            _screenName = "Job Matches - Guaranteed Screen";
            string screen = "Guranteed Viewed";
            _vmObj.Analytics(screen, "Guranteed", 0);
            // The waitlist content and indicator are hidden and the guaranteed header is bolded,
            // so exactly one tab looks active.
            StandbyTabContent.IsVisible = false;
            waitlistBoxView.IsVisible = false;
            cand_jobmatches_waitlist_tab_header.FontAttributes = FontAttributes.None;
            BookNowTabContent.IsVisible = true;
            guarateedBoxView.IsVisible = true;
            cand_jobmatches_guarateed_tab_header.FontAttributes = FontAttributes.Bold;
            _vmObj.HandleEmptyeCardForGuaranteedJobs();
        }

        /// <summary>
        /// Switches to the waitlist tab. Waitlisted offers are fetched only when the list is null
        /// or empty and no load is already running.
        /// </summary>
        public async Task ShowWaitListJobs()
        {
            if (_vmObj.CandidateIsDisabled)
            {
                _vmObj.HandleEmptyeCardForWaitListJobs();
                return;
            }

            // If a load is in progress, the fetch is skipped but the tab still switches, showing
            // whatever list is present.
            if (!_vmObj.BusyLoading)
            {
                if (_vmObj.WaitListCardsList == null || _vmObj.WaitListCardsList.Count == 0)
                {
                    _vmObj.BusyLoading = true;
                    await _vmObj.LoadWaitlistedOffers();
                    _vmObj.BusyLoading = false;
                }
            }
            _screenName = "Job Matches - Waitlist Screen";
            string screen = "Waitlist Viewed";
            _vmObj.Analytics(screen, "Waitlist", 0);
            StandbyTabContent.IsVisible = true;
            waitlistBoxView.IsVisible = true;
            cand_jobmatches_waitlist_tab_header.FontAttributes = FontAttributes.Bold;
            BookNowTabContent.IsVisible = false;
            guarateedBoxView.IsVisible = false;
            cand_jobmatches_guarateed_tab_header.FontAttributes = FontAttributes.None;
            _vmObj.HandleEmptyeCardForWaitListJobs();
        }

        /// <summary>
        /// Runs on the main thread because it may expand a card in the UI.
        /// </summary>
        void UpdateUIWhenNotificationIsRecievedByApp()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // The config value is compared case-insensitively against "yes". Any other
                    // value skips the lookup.
                    if (Configuration.GetConfigValue("IsNotificationWithSpecificJobID").Equals("yes", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var cardModelexists = ExistingOfferFromNotificationCheck();
                        // A card is expanded only if one was found and it has a positive offer ID.
                        if ( cardModelexists != null && cardModelexists.JobOfferID > 0)
                        {
                            await ExpandSelectedOfferCard(cardModelexists);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors are logged at Info level, and BusyLoading is cleared in case the
                    // expansion left it set.
                    Logger.Log("JobOffersCard notification update", ex, AppLogLevel.Info);
                    _vmObj.BusyLoading = false;
                }
            });
        }

        /// <summary>
        /// Finds the card for the order ID and group ID stored in configuration from a deep link.
        /// Guaranteed groups are searched first, so a match there wins over the waitlist.
        /// </summary>
        JobCardModel ExistingOfferCheck()
        {
            foreach (JobCardListModel jobCardList in _vmObj.GuaranteedJobCardsList)
            {
                // A group matches only if one of its cards matches both the order ID and the group
                // ID. The IDs are compared as strings with ordinal equality.
                if (jobCardList.Any(x => x.JobOrderID.ToString().Equals(Configuration.GetConfigValue("orderIdfromDeepLink")) && x.GroupID.ToString().Equals(Configuration.GetConfigValue("groupid"))))
                {
                    // The card returned is the first in the group with the matching order ID. The
                    // group ID is not checked again here.
                    return jobCardList.FirstOrDefault(x => x.JobOrderID.ToString().Equals(Configuration.GetConfigValue("orderIdfromDeepLink")));
                }
            }

            foreach (JobCardListModel JobCardList in _vmObj.WaitListCardsList)
            {
                if (JobCardList.Any(x => x.JobOrderID.ToString().Equals(Configuration.GetConfigValue("orderIdfromDeepLink")) && x.GroupID.ToString().Equals(Configuration.GetConfigValue("groupid"))))
                {
                    return JobCardList.FirstOrDefault(x => x.JobOrderID.ToString().Equals(Configuration.GetConfigValue("orderIdfromDeepLink")));
                }
            }
            // Null means no group in either list holds a card matching both IDs.
            return null;
        }
        #endregion
    }
}
