/*
 * Handles the events of the job matches page, whose offers appear as date-grouped cards in a
 * guaranteed list and a waitlist list. Each handler works on a JobCardModel and calls the view
 * model _vmObj to book, release, pass, refresh and record analytics, turning BusyLoading on around
 * the remote calls. Only one card per list is meant to be expanded, and that is tracked by the
 * IsItemExpanded flags inside the grouped lists. JobCardTapped and ScrollToExpanded both find the
 * expanded card by those flags. Before JobCardTapped toggles a card, it first recomputes the
 * card's certificate button state and collapses the card that was open.
 */
using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Helpers;
using DraveRel.ServiceModels;
using DraveRel.Services;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.UI.Timesheets.Views;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.SfPdfViewer.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.JobOffers.Views
{
    public partial class JobMatches : BaseView
    {
        /// <summary>
        /// Asks for confirmation before calling CandidateReserveOrReleaseJobOffer, and calls
        /// ReleaseJob to update the page only when that call returns true.
        /// </summary>
        public async Task ReleaseJobClick(JobCardModel selectedJob)
        {
            try
            {
                // Cancelling returns here, before BusyLoading is set and before any request is
                // sent.
                if (!await this.DisplayAlert("Are you sure?", "You would no longer be notified if a spot opens up in this gig.", "Confirm", "Cancel"))
                    return;

                _vmObj.BusyLoading = true;
                if (await _vmObj.CandidateReserveOrReleaseJobOffer(selectedJob.JobOfferID.ToString()))
                {
                    ReleaseJob(selectedJob);
                }
                // This is reached for both true and false results, so the busy state is cleared
                // either way; thrown errors are handled below.
                _vmObj.BusyLoading = false;
            }
            catch (Exception ex)
            {
                Logger.Log("JobMatches - Release job offer", ex);
                // Busy is cleared before the awaited alert, so the loading state does not stay on
                // while the dialog is open.
                _vmObj.BusyLoading = false;
                await HandleExceptionAlert(ex);
            }
        }

        /// <summary>
        /// Opens the shift confirmation popup for the tapped card and books the gig only when the
        /// popup returns the "Book Gig" action. A null result or any other action ends the handler
        /// without a request.
        /// </summary>
        private async void ShowMoreShiftTapped(object sender, EventArgs e)
        {
            var args = e as TappedEventArgs;
            if (args != null)
            {
                var selectedJob = args.Parameter as JobCardModel;
                if (selectedJob != null)
                {
                    var Result = await JobConfirmPopup.ShowDialog(GetSelectedJob(selectedJob), selectedJob.IsGuaranteed);
                    if (Result != null && Result.Action == "Book Gig")
                    {
                        try
                        {
                            _vmObj.BusyLoading = true;
                            JobCardModel model = Result.Model;

                            // The offer ID and flexibility come from the tapped card, while the
                            // chosen shifts and the total shift count come from the model the
                            // popup returned.
                            if (await _vmObj.CandidateBookGigJobOffer(selectedJob.JobOfferID.ToString(), model.SelectedShifts, selectedJob.IsFlexibleShift, model.Shifts.Count))
                            {
                                _vmObj.BusyLoading = false;
                                // DisplayAlert returns true for the accept button and false for
                                // the cancel button. Choosing the second, "my shift" button opens
                                // MyShiftPage at the job's start time, and the first button just
                                // closes the alert.
                                if (!await this.DisplayAlert(Localize.GetString("res_cand_jobmatches_confirmed_job_msg_header", string.Empty), Localize.GetString("res_cand_jobmatches_confirmed_job_msg_description", string.Empty), Localize.GetString("res_cand_jobmatches_confirmed_job_msg_ok", string.Empty), Localize.GetString("res_cand_jobmatches_confirmed_job_msg_myshift", string.Empty)))
                                {
                                    await Navigation.PushAsync(new MyShiftPage(selectedJob.JobStartTime));
                                }
                            }
                            // Also covers the false result, which skips the block above.
                            _vmObj.BusyLoading = false;
                        }
                        catch (CandidateDisabledException ex)
                        {
                            // For a disabled candidate the steps run in this order: alert, reload
                            // the offers, clear busy, then log at Critical level with Ops as the
                            // source.
                            await DisplayAlert(Localize.GetString("res_cand_disabledAlertTitle", ""), Localize.GetString("res_cand_disabledJobAlertMessage", ""), Localize.GetString("res_cand_ok", ""));
                            await _vmObj.RefreshListData();
                            _vmObj.BusyLoading = false;
                            Logger.Log("JobMatches - Book gig ShowMoreShiftTapped- when worker got disabled from Ops", ex, AppLogLevel.Critical, ErrorInducedIn.Ops);
                        }

                        catch (AlreadyHiredForAnotherJobException ex)
                        {
                            // The list is reloaded after the alert, so the page shows the offers
                            // as the view model now has them.
                            await HandleExceptionAlert(ex);
                            await _vmObj.RefreshListData();
                            _vmObj.BusyLoading = false;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("JobMatches - Book gig job offer", ex);
                            _vmObj.BusyLoading = false;
                            await HandleExceptionAlert(ex);
                        }
                    }
                }
            }



        }


        /// <summary>
        /// Searches the visible tab, which is the guaranteed groups when BookNowTabContent is shown
        /// and the waitlist groups otherwise. It finds the first group holding an expanded card and
        /// scrolls to that card within its group. If no card is expanded, it does nothing.
        /// </summary>
        private void ScrollToExpanded()
        {
            JobCardModel currentExpandedItem = null;
            var selectedJob = BookNowTabContent.IsVisible ?
                _vmObj.GuaranteedJobCardsList.FirstOrDefault(x => x.FirstOrDefault(y => y.IsItemExpanded) != null) :
                _vmObj.WaitListCardsList.FirstOrDefault(x => x.FirstOrDefault(y => y.IsItemExpanded) != null);

            if (selectedJob != null)
                currentExpandedItem = selectedJob.FirstOrDefault(x => x.IsItemExpanded);

            if (currentExpandedItem == null) return;

            // The list to scroll is chosen by the card's own IsGuaranteed flag, not by which tab
            // is showing.
            if (currentExpandedItem.IsGuaranteed)
                GuaranteedJobList.ScrollTo(currentExpandedItem, selectedJob, ScrollToPosition.MakeVisible, true);
            else
                WaitListJobList.ScrollTo(currentExpandedItem, selectedJob, ScrollToPosition.MakeVisible, true);
        }
        /// <summary>
        /// Records the analytics event before opening the support page.
        /// </summary>
        private async void HelpTapped(object sender, EventArgs e)
        {
            string eventName = "SupportPage Viewed";
            _vmObj.Analytics(eventName, "SupportPage", 0);
            await NavigateToNextPage(new SupportPage(false,_screenName,false));
        }
        private void JobMatches_BackButton_Clicked(object sender, EventArgs e)
        {
            // Setting IsPresented to true opens the menu pane of App.mdpage instead of navigating
            // back.
            App.mdpage.IsPresented = true;
        }
        private void GuaranteedJobList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection at once keeps rows from staying selected, so tapping the same
            // row again raises ItemSelected again.
            GuaranteedJobList.SelectedItem = null;
        }
        private void WaitListJobList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            WaitListJobList.SelectedItem = null;
        }
        /// <summary>
        /// Hides the reserve tip and saves a "yes" flag under a key that includes the candidate ID,
        /// so the closed state is kept for each candidate.
        /// </summary>
        private void ReserveJobTip_Close_Tapped(object sender, EventArgs args)
        {
            _vmObj.IsReserveTipVisible = false;
            Settings.applySettings("reserveTipClosed" + Settings.getSettings("candidateId"), "yes");

            // Setting the header to null and then back makes the list rebuild its header view with
            // the tip hidden.
            var header = WaitListJobList.Header;
            WaitListJobList.Header = null;
            WaitListJobList.Header = header;
        }

        private async void PickNewRolesWaitlistTapped(object sender, EventArgs args)
        {
            try
            {
                // For candidates flagged IsDisabledOrOOB, the tap does nothing and gives no
                // feedback.
                if (!_vmObj.IsDisabledOrOOB)
                {
                    //manage click event
                    string eventName = "AddRole Viewed";
                    _vmObj.Analytics(eventName, "Waitlist", 0);
                    await NavigateToNextPage(new AddRole(false));
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged at Debug level, and no alert is shown.
                Logger.Log("JobMatchesPage", ex, AppLogLevel.Debug);
            }
        }

        /// <summary>
        /// Sets the bottom-right button of a waitlist card from the candidate's documents whose
        /// DocumentName matches one of the job's tag names; guaranteed cards are left unchanged.
        /// Errors, including a null model or null tags, are logged and shown in an alert rather
        /// than rethrown, so JobCardTapped carries on after a failure.
        /// </summary>
        private async Task UpdateModelForCertificatesAsync(JobCardModel jobModel)
        {
            try
            {
                if (jobModel == null)
                {
                    throw new ArgumentNullException("Job card model came back null");
                }

                if (jobModel.IsGuaranteed)
                {
                    return; // Early return if guaranteed
                }

                // This flag depends only on activation and compliance, not on the documents found
                // below.
                var isCertificationRequired = _vmObj.IsCandidateActivated() && !jobModel.IsComplainceMet;

                var buttonColor = Colors.PrimaryGreen;
                var bottomGradientColor = Colors.ButtomGradientBottonGreen;
                var bottomButtonText = Localize.GetString("res_cand_jobmatches_reserve_btn_text", "");
                var bottomButtonAction = "Notify me";
                var hasPendingCerts = false;

                // Get candidate certificates
                var candidateCertList = DraveRel.Candidate.Business.ProfileService.Instance().ProfileDetails.profileDocumentsUrlList ?? new List<profileDocuments>();

                if (jobModel.Tags == null)
                {
                    throw new ArgumentNullException("Job card model tags came back null");
                }

                // Filter certificates related to job model
                var relatedCeritificates = candidateCertList.Where(x => jobModel.Tags.Any(y => y?.TagName == x?.DocumentName)).ToList();

                // Separate non-rejected and rejected
                var nonRejectedCertificates = relatedCeritificates.Where(x => x?.Status != CertificateStatus.Rejected).ToList();
                var rejectedCertificates = relatedCeritificates.Where(x => x?.Status == CertificateStatus.Rejected).ToList();

                // If there are no related documents, or all of them are rejected, the defaults
                // stay: green colours, reserve text and the "Notify me" action.
                if (nonRejectedCertificates.Any())
                {
                    // Worked example: related [Approved, Rejected] gives 1 + 1 == 2, so the card
                    // turns light blue and HasPendingCerts is set. Related [Approved, Pending]
                    // gives 1 + 0 != 2, so the card keeps green with the upload text. Both cases
                    // use the "CertStatus" action.
                    if (nonRejectedCertificates.Where(x => x?.Status == CertificateStatus.Approved).ToList().Count +  rejectedCertificates.Count == relatedCeritificates.Count)
                    {
                        // If only approved, have button turn lighter blue
                        buttonColor = Colors.LightBlueColor;
                        bottomGradientColor = Colors.LighterBlueColor;
                        bottomButtonText = Localize.GetString("res_cand_jobmatches_upload_you_certs_status", "");
                        hasPendingCerts = true;
                    }
                    else
                    {
                        bottomButtonText = Localize.GetString("res_cand_jobmatches_upload_you_certs", "");
                    }

                    bottomButtonAction = "CertStatus";
                }

                // These assignments run only when nothing above threw, so after an error the card
                // keeps its earlier button state.
                jobModel.IsCertificationRequired = isCertificationRequired;
                jobModel.BottomRightButtonText = bottomButtonText;
                jobModel.BottomRightButtonAction = bottomButtonAction;
                jobModel.ButtonUpperColor = buttonColor;
                jobModel.ButtonLowerColor = bottomGradientColor;
                jobModel.HasPendingCerts = hasPendingCerts;

            }
            catch (Exception ex)
            {
                Logger.Log("UpdateModelForCertificatesAsync error", ex, AppLogLevel.Error, ErrorInducedIn.None);
                await AlertHelper.DisplayAlert("Oops!", "An error occurred while attempting to get job requirements. Please try again.", "Ok", ex);
            }
        }

        /// <summary>
        /// Toggles the tapped card, collapses the card that was open in the same list, scrolls on
        /// the main thread, and then records the view. Taps are ignored while a list context menu
        /// is showing.
        /// </summary>
        private async void JobCardTapped(object sender, EventArgs args)
        {
            try
            {
                var currentView = sender as View;
                if (App.IsListViewContextMenuVisible || currentView == null)
                {
                    return;
                }

                // The cell is taken as the third parent of the tapped view. The as-cast gives null
                // when the layout differs, and that null is what gets stored in ListItemCell.
                var viewCell = currentView.Parent.Parent.Parent as SideActionBarCell;
                if (!((args as TappedEventArgs).Parameter is JobCardModel itemToExpand))
                {
                    return;
                }

                // The certificate state is refreshed first, so the expanded card shows the right
                // button.
                await UpdateModelForCertificatesAsync(itemToExpand);

                // This is read before the open card is collapsed. When the tapped card is itself
                // the open one, the collapse below sets its flag to false, and this saved true
                // value then makes the toggle collapse it and not reopen it.
                bool isItemExpanded = itemToExpand.IsItemExpanded;

                var jobDateCards = itemToExpand.IsGuaranteed ? _vmObj.GuaranteedJobCardsList : _vmObj.WaitListCardsList;

                // Get all expanded jobdatecards items. This should always be one and only item
                // but i'm getting it by FirstOrDefault anyway to avoid NPE exception.
                JobCardModel currentExpandedItem = jobDateCards
                    .SelectMany(c => c)
                    .FirstOrDefault(c => c.IsItemExpanded);

                var selectedJob = itemToExpand.IsGuaranteed ?
    _vmObj.GuaranteedJobCardsList.FirstOrDefault(x => x.FirstOrDefault(y => y.IsItemExpanded) != null) :
    _vmObj.WaitListCardsList.FirstOrDefault(x => x.FirstOrDefault(y => y.IsItemExpanded) != null);
                if (selectedJob != null)
                {
                    var selectedItem = selectedJob.FirstOrDefault(x => x.IsItemExpanded);
                    if (selectedItem != null)
                    {
                        selectedItem.IsShareJobVisible = false;
                        selectedItem.IsReasonTextFieldVisible = false;
                        selectedItem.IsPassReasonVisible = false;
                        selectedItem.CardBottonButtonAreaVisible = false;
                        selectedItem.IsLocationVisible = false;
                        selectedItem.IsShiftVisible = false;
                        selectedItem.IsDressCodeVisible = false;
                        selectedItem.IsDescriptionVisible = false;
                        selectedItem.IsItemExpanded = false;
                        selectedItem.BookGigVisible = true;

                        // If the open card was in the middle of passing (its left button shows the
                        // cancel text), its pass form is reset. The reason is cleared, the radios
                        // are unselected, and both buttons go back to pass and to book or notify,
                        // according to IsGuaranteed.
                        if (selectedItem.BottomLeftButtonText == Localize.GetString("res_cand_jobmatches_pass_cancel_text", ""))
                        {
                            selectedItem.PassJobReasonText = string.Empty;
                            foreach (var item in selectedItem.PassReasonsList)
                            {
                                item.ReasonItemImageSource = "radio_unselected_black.png";
                            }
                            selectedItem.BottomLeftButtonText = Localize.GetString("res_cand_jobmatches_pass_text", "");
                            selectedItem.BottomLeftButtonAction = "PASS";
                            selectedItem.BottomRightButtonText = selectedItem.IsGuaranteed
                                           ? Localize.GetString("res_cand_jobmatches_bookgig_text", "")
                                           : Localize.GetString("res_cand_jobmatches_reserve_btn_text", "");
                            selectedItem.BottomRightButtonAction = selectedItem.IsGuaranteed ? "Book Gig" : "Notify me";
                            selectedItem.IsSubmitPassEnabled = true;
                        }
                    }
                }

                // Expand selected item and scroll list to it.
                itemToExpand.IsShareJobVisible = !isItemExpanded;
                // Toggle example: a collapsed card (false) shows share, buttons, location and
                // shifts, hides BookGig, and shows its description and dress code only when they
                // are non-empty. An expanded card (true) hides all of these and shows BookGig
                // again.
                itemToExpand.CardBottonButtonAreaVisible = !isItemExpanded;
                itemToExpand.IsLocationVisible = !isItemExpanded;
                itemToExpand.IsShiftVisible = !isItemExpanded;
                itemToExpand.IsItemExpanded = !isItemExpanded;
                itemToExpand.BookGigVisible = isItemExpanded;
                itemToExpand.IsDescriptionVisible = isItemExpanded ? false : !string.IsNullOrEmpty(itemToExpand.JobDescription);
                itemToExpand.IsDressCodeVisible = isItemExpanded ? false : !string.IsNullOrEmpty(itemToExpand.DressCode);

                // The cell is stored only when the card is being expanded.
                if (!isItemExpanded)
                {
                    itemToExpand.ListItemCell = viewCell;
                }
                // currentExpandedItem was captured before any flags changed. The card that was
                // open is handled before the tapped card, and both calls run later on the UI
                // thread.
                Device.BeginInvokeOnMainThread(() =>
                    {
                        if (currentExpandedItem != null)
                        {
                            currentExpandedItem.IsItemExpanded = false;

                            CollapseOrExpandAndScrollToTappedItem(currentExpandedItem, ScrollToPosition.Start);
                        }
                        CollapseOrExpandAndScrollToTappedItem(itemToExpand, ScrollToPosition.Start);
                    }
                );
                // These run on every tap, whether the card is expanding or collapsing.
                _vmObj.ExpandOfferCardAnalytics(itemToExpand);
                UpdateCandidateJobOfferData(itemToExpand.JobOfferID);
            }
            catch (Exception ex)
            {
                Logger.Log("JobMatchesPage_JobCardTapped", ex);
            }

        }

        /// <summary>
        /// Returns 350 plus two for each character, because dividing by 0.5m doubles the length.
        /// For example, 100 characters gives 350 + 200 = 550, and null or empty gives 350.
        /// </summary>
        private double GetHeight(string jobDescription)
        {
            if (String.IsNullOrEmpty(jobDescription))
            {
                return 350;
            }

            return (double)(350 + jobDescription.Length / 0.5m);

        }

        /// <summary>
        /// One timestamp is passed to both view-model updates, so they record the same viewed time.
        /// </summary>
        private void UpdateCandidateJobOfferData(int jobOfferID)
        {
            var viewedOn = DateTimeOffset.Now;
            _vmObj.UpdateViewedOffersList(jobOfferID, viewedOn);
            _vmObj.UpdateCandidateJobOfferData(jobOfferID, viewedOn);
        }

        /// <summary>
        /// Both pull-to-refresh handlers share RefreshJobListOnPull.
        /// </summary>
        private async void Handle_GuaranteedJobList_Refreshing(object sender, EventArgs e)
        {
            await RefreshJobListOnPull();
        }

        private async void Handle_WaitListJobList_Refreshing(object sender, EventArgs e)
        {
            await RefreshJobListOnPull();
        }

        private async Task RefreshJobListOnPull()
        {
            try
            {
                // A failed refresh is only logged, and the user sees no alert.
                await _vmObj.ExecuteRefreshCommandAsync();
            }
            catch (Exception ex)
            {
                Logger.Log("RefreshJobListOnPull", ex);
            }
        }

        /// <summary>
        /// Passes the swiped card with reason code "Other" and then records analytics. The direct
        /// cast throws when the sender is not an AndroidButton, and a parameter that is not a
        /// JobCardModel causes a null dereference. Both end in the catch below.
        /// </summary>
        private void Handle_DeleteClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    AndroidButton btn = (AndroidButton)sender;
                    if (btn != null && btn.CommandParameter != null)
                    {
                        JobCardModel jobcard = btn.CommandParameter as JobCardModel;
                        jobcard.PassJobReasonCode = "Other";
                        // The analytics value is spelled "Guranteed" here, the same as in the
                        // share handler.
                        string eventValue = jobcard.IsGuaranteed ? "Guranteed" : "Waitlist";
                        SubmitPassJob(jobcard, jobcard.JobOfferID);
                        _vmObj.Analytics("Job offer pass swipe", eventValue, jobcard.JobOfferID);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Delete Guaranteed/Waitlist Job", ex);
            }
        }


        /// <summary>
        /// Fills the first shift card with the offer's first shift.
        /// </summary>
        private void ShiftCard1_BindingContextChanged(object sender, EventArgs e)
        {
            var jobModel = (sender as StackLayout).BindingContext as JobCardModel;

            // An offer with no shifts leaves the card empty, as the second card is left.
            if (jobModel != null && jobModel.Shifts.Any())
            {
                var cardContainer = sender as StackLayout;
                // Uses the first shift's start time.
                var firstDate = jobModel.Shifts.FirstOrDefault().FromTime;
                UpdateShiftCard(cardContainer, jobModel, firstDate);
            }
        }

        /// <summary>
        /// Groups the shifts by the calendar date of FromTime and shows the first shift of the
        /// second group, only when there are at least two dates. GroupBy keeps the order in which
        /// keys first appear, so for shifts Mon 9:00, Mon 17:00, Tue 9:00 the card shows Tue 9:00.
        /// </summary>
        private void ShiftCard2_BindingContextChanged(object sender, EventArgs e)
        {
            var jobModel = (sender as StackLayout).BindingContext as JobCardModel;

            if (jobModel != null)
            {
                var groupedShifts = jobModel.Shifts.GroupBy(x => x.FromTime.Date).ToList();

                if (groupedShifts.Count > 1)
                {
                    var cardContainer = sender as StackLayout;

                    var onlyDate = groupedShifts[1].FirstOrDefault().FromTime;
                    UpdateShiftCard(cardContainer, jobModel, onlyDate);
                }
            }
        }

        /// <summary>
        /// The share analytics event is recorded even when there is no deeplink, but the share
        /// sheet opens only when JobOfferDeeplink is not null.
        /// </summary>
        public async Task ShareJobDetailsWithSocialMedia(JobCardModel selectedJob)
        {
            try
            {
                string eventValue = selectedJob.IsGuaranteed ? "Guranteed" : "Waitlist";
                _vmObj.Analytics("Share clicked", eventValue, selectedJob.JobOfferID);
                string ShareWithTitle = Localize.GetString("res_cd_joboffers_joblisting_ShareWithTitle", string.Empty);
                if (selectedJob.JobOfferDeeplink != null)
                    await Plugin.Share.CrossShare.Current.Share(new Plugin.Share.Abstractions.ShareMessage
                    {
                        Text = selectedJob.JobOfferDeeplink,
                        Title = ShareWithTitle
                    });
            }
            catch (Exception ex)
            {
                // Share errors are logged at Info level, and no alert is shown.
                Logger.Log("JobDetails Share Details: ", ex, AppLogLevel.Info);
            }
        }
    }
}
