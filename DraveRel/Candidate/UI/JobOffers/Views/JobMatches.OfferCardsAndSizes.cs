/*
 * Code-behind for the job matches view that finds an offer card named by deep-link or notification
 * settings, expands it, scrolls its list to it and redraws the list. It also builds a calendar
 * shift card, picks font, padding and button sizes from the page height, applies per-platform list
 * refresh workarounds and loads more cards when the last group appears. The configuration keys act
 * as shared state: the deep-link handler reads the order ID, group ID and the specific-order flag,
 * may force a match and reload offers, and then clears those keys. Guaranteed and wait-list cards
 * are kept in separate grouped lists, and each method picks a list from the card's IsGuaranteed
 * flag or the visible tab.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Helpers;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.JobOffers.Views
{
    /// <summary>
    /// Job matches card for features
    /// </summary>
    public partial class JobMatches : BaseView
    {
        /// <summary>
        /// Searches the guaranteed groups first, then the wait-list groups, and stops at the first
        /// group holding an item whose job order ID and group ID both match the notification
        /// settings. Matching compares strings, so a setting of "42" matches JobOrderID 42 but
        /// "042" does not. The item returned is picked by job order ID alone, so it is the first
        /// item in that group with that ID, whatever its group ID. Returns null when neither list
        /// has a match.
        /// </summary>
        private JobCardModel ExistingOfferFromNotificationCheck()
        {
            bool isFound = false;
            if (_vmObj.GuaranteedJobCardsList != null && _vmObj.GuaranteedJobCardsList.Count > 0)
            {
                foreach (var card in _vmObj.GuaranteedJobCardsList)
                {
                    if (card.Any(x => x.JobOrderID.ToString().Equals(Configuration.GetConfigValue("jobOrderIdFromNotification")) && x.GroupID.ToString().Equals(Configuration.GetConfigValue("groupIdFromNotification"))))
                    {
                        isFound = true;
                    }
                    if (isFound)
                    {
                        return card.FirstOrDefault(x => x.JobOrderID.ToString().Equals(Configuration.GetConfigValue("jobOrderIdFromNotification")));
                    }
                }
            }

            if (_vmObj.WaitListCardsList != null && _vmObj.WaitListCardsList.Count > 0)
            {
                foreach (var card in _vmObj.WaitListCardsList)
                {
                    if (card.Any(x => x.JobOrderID.ToString().Equals(Configuration.GetConfigValue("jobOrderIdFromNotification")) && x.GroupID.ToString().Equals(Configuration.GetConfigValue("groupIdFromNotification"))))
                    {
                        isFound = true;
                    }
                    if (isFound)
                    {
                        return card.FirstOrDefault(x => x.JobOrderID.ToString().Equals(Configuration.GetConfigValue("jobOrderIdFromNotification")));
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A "yes" flag (case-sensitive) only expands a card that is already loaded. Any other
        /// value tries the card first and, only when no card is found, force-matches the candidate,
        /// refreshes the dashboard offers and checks again. A card that is found with JobOfferID 0
        /// or less is neither expanded nor force-matched.
        /// </summary>
        private async Task UpdateJobOfferStackOnDeepLink()
        {
            if (Configuration.GetConfigValue("IsDeepLinkWithSpecificJobOrderID").Equals("yes"))
            {
                var currentItem = ExistingOfferCheck();
                if (currentItem != null && currentItem.JobOfferID > 0)
                {
                    await ExpandSelectedOfferCard(currentItem);
                }
            }
            else
            {
                var currentItem = ExistingOfferCheck();

                if (currentItem != null)
                {
                    if (currentItem.JobOfferID > 0)
                    {
                        await ExpandSelectedOfferCard(currentItem);
                    }
                }
                else
                {
                    // Each step has its own try block, so a failed force match still lets the
                    // dashboard refresh and the second lookup run.
                    try
                    {
                        if (!Configuration.GetConfigValue("IsDeepLinkWithSpecificJobOrderID").Equals("yes"))
                        {
                            await UpdateUIUsingForceMatch();
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log("JobOffersCard notification update", e, AppLogLevel.Error, ErrorInducedIn.Client);

                    }
                    try
                    {
                        await JobOfferService.Instance().GetCandidateJobOffersForDashboard(Settings.getSettings("candidateId"));
                    }
                    catch (Exception e)
                    {
                        Logger.Log("JobOffersCard notification update", e, AppLogLevel.Error, ErrorInducedIn.Client);

                    }
                    currentItem = ExistingOfferCheck();
                    if (currentItem != null && currentItem.JobOfferID > 0)
                    {
                        await ExpandSelectedOfferCard(currentItem);
                    }
                }

            }
            // The deep-link keys are cleared after any path that does not throw, so the next
            // appearance of the view does not handle the same link again.
            Configuration.UpdateConfigValue("orderIdfromDeepLink", string.Empty);
            Configuration.UpdateConfigValue("groupid", string.Empty);
            Configuration.UpdateConfigValue("IsDeepLinkWithSpecificJobOrderID",String.Empty);
        }
        /// <summary>
        /// Runs only when orderIdfromDeepLink parses to a positive integer and groupid parses to
        /// any integer. For example, "15" and "3" call ForceMatchCandidate(15, 3), while an empty
        /// order ID makes the method do nothing. Offers are reloaded from the server only when the
        /// force match returns true.
        /// </summary>
        private async Task UpdateUIUsingForceMatch()
        {
            int jobOrderId, groupId;
            if (int.TryParse(Configuration.GetConfigValue("orderIdfromDeepLink"),out jobOrderId) && jobOrderId > 0
                && int.TryParse(Configuration.GetConfigValue("groupid"),out groupId))
            {
                try
                {
                    if (await _vmObj.ForceMatchCandidate(jobOrderId, groupId))
                    {
                        await _vmObj.GetJobOffersFromServer();
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("ForceMatchCandidate", e, AppLogLevel.Error, ErrorInducedIn.Server);
                }
                // This block runs even when the force match failed or returned false, so the UI
                // still refreshes and expands any card that is already present.
                try
                {
                    UpdateUIWhenNotificationIsRecievedByApp();
                    var cardData = ExistingOfferCheck();
                    if (cardData != null && cardData.JobOfferID > 0)
                    {
                        await ExpandSelectedOfferCard(cardData);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("ForceMatchCandidate", e, AppLogLevel.Error, ErrorInducedIn.Server);
                }
            }
        }

        /// <summary>
        /// Wait-list cards first switch the view to the wait list, so the card is in the visible
        /// list before it is scrolled to. Description and dress code are shown only when they have
        /// text. The certificate update is awaited before the scroll is queued on the main thread,
        /// and the scroll puts the card at the top instead of the default centre.
        /// </summary>
        private async Task ExpandSelectedOfferCard(JobCardModel offer)
        {
            if (!offer.IsGuaranteed)
                await ShowWaitListJobs();
            offer.IsItemExpanded = offer.IsShiftVisible = offer.IsLocationVisible = offer.CardBottonButtonAreaVisible = offer.IsShareJobVisible = true;
            offer.BookGigVisible = false;
            offer.IsDescriptionVisible = !String.IsNullOrEmpty(offer.JobDescription);
            offer.IsDressCodeVisible = !String.IsNullOrEmpty(offer.DressCode);
            await UpdateModelForCertificatesAsync(offer);
            Device.BeginInvokeOnMainThread(() => CollapseOrExpandAndScrollToTappedItem(offer, ScrollToPosition.Start));

        }

        /// <summary>
        /// This method collapse and expand the selected job card and scroll the item to the center of the screen
        /// </summary>
        /// <param name="itemToExpand">The item to be expanded.(Will be scrolled to the center of screen.)</param>
        /// <param name="scrollToPosition">Position to be set for the scroll position</param>
        private void CollapseOrExpandAndScrollToTappedItem(JobCardModel itemToExpand, ScrollToPosition scrollToPosition = ScrollToPosition.Center)
        {
            try
            {
                // The group holding the card is found by reference, so a copy of the card with
                // equal data is not found and nothing happens.
                if (itemToExpand.IsGuaranteed)
                {
                    // re-ordering the list based on the expanded view.
                    JobCardListModel jobCardListModel = _vmObj.GuaranteedJobCardsList.FirstOrDefault(x => x.FirstOrDefault(jobItem => jobItem == itemToExpand) != null);

                    if (jobCardListModel != null)
                    {
                        // The group is removed and put back at its own index, so the order does
                        // not change: a group at index 3 stays at index 3.
                        int tappedIndex = _vmObj.GuaranteedJobCardsList.IndexOf(jobCardListModel);
                        _vmObj.GuaranteedJobCardsList.Remove(jobCardListModel);
                        _vmObj.GuaranteedJobCardsList.Insert(tappedIndex, jobCardListModel);
                        // Only an expanded card is scrolled to; collapsing a card leaves the
                        // scroll position as it is.
                        if (itemToExpand.IsItemExpanded)
                        {
                            GuaranteedJobList.ScrollTo(itemToExpand, scrollToPosition, false);
                            // On iOS the native table is redrawn 100 ms after the scroll, so the
                            // new cell height is picked up once the scroll has been queued.
                            if (Device.RuntimePlatform == Device.iOS)
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    await Task.Delay(100);
                                    GuaranteedJobList.ForceNativeTableUpdate();
                                });
                            }
                        }
                    }

                }
                else
                {
                    JobCardListModel jobCardListModel = _vmObj.WaitListCardsList.FirstOrDefault(x => x.FirstOrDefault(jobItem => jobItem == itemToExpand) != null);
                    if (jobCardListModel != null)
                    {
                        int tappedIndex = _vmObj.WaitListCardsList.IndexOf(jobCardListModel);
                        _vmObj.WaitListCardsList.Remove(jobCardListModel);
                        _vmObj.WaitListCardsList.Insert(tappedIndex, jobCardListModel);
                        if (itemToExpand.IsItemExpanded)
                        {
                            WaitListJobList.ScrollTo(itemToExpand, scrollToPosition, false);
                            if (Device.RuntimePlatform == Device.iOS)
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    await Task.Delay(100);
                                    WaitListJobList.ForceNativeTableUpdate();
                                });
                            }
                        }
                    }

                }

            }
            catch (Exception e)
            {
                // Failures here are only logged at Debug level and swallowed, so a failed reorder
                // or scroll never reaches the caller.
                Logger.Log("CollapseOrExpandAndScrollToTappedItem", e, AppLogLevel.Debug, ErrorInducedIn.Client);
            }

        }

        /// <summary>
        /// Method to update the shift card shown in the calendar
        /// </summary>
        /// <param name="stackLayout">Layout of the card</param>
        /// <param name="cardData">Custom job tile model for job</param>
        /// <param name="selectedDate">UI selected date for the job</param>
        private void UpdateShiftCard(StackLayout stackLayout, JobCardModel cardData, DateTime selectedDate)
        {
            // Clearing first lets a new selected date replace the labels instead of adding to
            // them.
            stackLayout.Children.Clear();
            stackLayout.Children.Add(new CustomLabelBold
            {
                FontFamily = "Avenir Next",
                TextColor = Colors.BlackColor,
                FontSize = FontSizes.Label2Fontsize,
                Text = selectedDate.ToString("ddd, MMM dd"),
                FontAttributes = FontAttributes.Bold,
                LabelFontStyle = DraveRel.Core.CustomControls.FontStyle.Medium
            });

            // Shifts are picked only by the calendar date of their start time, so a shift that
            // starts the day before and ends on the selected date is not listed. With no matching
            // shift, only the date header is shown.
            foreach (Shift shift in cardData.Shifts.Where(x => x.FromTime.Date == selectedDate.Date))
            {
                stackLayout.Children.Add(new CustomLabel
                {
                    FontFamily = "Avenir Next",
                    TextColor = Colors.BlackColor,
                    FontSize = FontSizes.Label2Fontsize,
                    Text = shift.FromTime.ToString("hh:mm tt") + " - " + shift.ToTime.ToString("hh:mm tt")
                });
            }
        }

        /// <summary>
        /// A Height of -1 means the page has not been laid out yet. Sizes are recomputed only when
        /// the height changes, so a width-only change does no work.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (Height != -1 && _currentHeight != height)
            {
                SetUIAdjustments();
                _currentHeight = height;
            }
        }

        /// <summary>
        /// 700 or less counts as small; -1 (no layout yet) counts as neither small nor medium.
        /// </summary>
        private bool IsSmallScreen()
        {
            return Height != -1 && Height <= 700;
        }

        /// <summary>
        /// Covers heights above 700 up to and including 800, so 750 is medium and 801 is large.
        /// </summary>
        private bool IsMediumScreen()
        {
            return Height != -1 && Height > 700 && Height <= 800;
        }

        /// <summary>
        /// Large sizes are applied first as the baseline, and small or medium then overwrite them.
        /// Each of the three methods here sets the same eight properties, so the baseline matters
        /// only if an override sets fewer. An unmeasured page (-1) keeps the large sizes.
        /// </summary>
        private void SetUIAdjustments()
        {
            SetLargeSizes();
            if (IsSmallScreen())
            {
                SetSmallSizes();
            }
            else if (IsMediumScreen())
            {
                SetMediumSizes();
            }
        }

        protected virtual void SetSmallSizes()
        {
            SpecialBigFont = 18;
            BigFont = 18;
            MediumFont = 14;
            SmallFont = SmallSmallFont;
            ExtraBigFont = 18;
            MainContainerPadding = new Thickness(15);
            ButtonSize = SmallButtonSize;
            JobCardMarginRight = SmallJobCardMarginRight;
        }

        protected virtual void SetMediumSizes()
        {
            SpecialBigFont = 20;
            BigFont = 20;
            MediumFont = 16;
            SmallFont = 14;
            ExtraBigFont = 20;
            MainContainerPadding = new Thickness(15);
            ButtonSize = MediumButtonSize;
            JobCardMarginRight = 9;
        }

        protected virtual void SetLargeSizes()
        {
            SpecialBigFont = 20;
            BigFont = LargeBigFont;
            MediumFont = 18;
            SmallFont = 16;
            ExtraBigFont = LargeExtraBigFont;
            // The double converts to a uniform Thickness, the same as new Thickness(20).
            MainContainerPadding = 20;
            ButtonSize = LargeButtonSize;
            JobCardMarginRight = 14;
        }

        /// <summary>
        /// Ison Map toggle to refresh listview on iphone because of native behaviour
        /// </summary>
        /// <param name="sender">listView that causing problem</param>
        /// <param name="e">Not needed parameter</param>
        private void JobMatchTileExpanded_OnMapToggle(object sender, EventArgs e)
        {
            // On iOS the map toggle changes the cell height, so the table of whichever tab is
            // visible is redrawn: the guaranteed list when the book-now tab shows, otherwise the
            // wait list.
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (BookNowTabContent.IsVisible)
                {
                    Device.BeginInvokeOnMainThread(() => GuaranteedJobList.ForceNativeTableUpdate());
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() => WaitListJobList.ForceNativeTableUpdate());
                }
            }
        }

        /// <summary>
        /// Method to refresh cell size after certificate card show or hide
        /// </summary>
        /// <param name="sender">cert card whose size changed</param>
        /// <param name="e">Not needed parameter</param>
        private void FullCertificateJobTile_SizeChanged(object sender, EventArgs e)
        {
            // On Android the cell is resized only when the certificate tile's direct parent is a
            // ViewCell; any other parent is ignored.
            if (Device.RuntimePlatform == Device.Android)
            {
                if (sender is VisualElement v)
                {
                    (v.Parent as ViewCell)?.ForceUpdateSize();
                }
            }
        }

        /// <summary>
        /// The last group is compared by reference with the last group in the list. Because the
        /// handler is async void, an exception from LoadMoreGuaranteed is not caught here.
        /// </summary>
        private async void GuaranteedJobList_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // Load more data whenever last item is shown on the screen.

            var lastDisplayedItem = e.Item as JobCardListModel;
            if (lastDisplayedItem != null && lastDisplayedItem == _vmObj.GuaranteedJobCardsList.Last())
            {
                await _vmObj.LoadMoreGuaranteed();
            }
        }

        /// <summary>
        /// Works the same way as the guaranteed handler, but loads more wait-list (stand-by) groups
        /// when the final wait-list group appears.
        /// </summary>
        private async void WaitListJobList_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // Load more data whenever last item is shown on the screen.

            var lastDisplayedItem = e.Item as JobCardListModel;
            if (lastDisplayedItem != null && lastDisplayedItem == _vmObj.WaitListCardsList.Last())
            {
                await _vmObj.LoadMoreStandBy();
            }
        }

    }
}
