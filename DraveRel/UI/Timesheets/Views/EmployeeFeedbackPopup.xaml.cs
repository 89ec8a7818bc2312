/*
 * Shows a popup where a rating is collected as stars plus optional feedback tags, and reports the
 * outcome to the caller of ShowDialog. ShowDialog pushes the popup and awaits a
 * TaskCompletionSource that only PopPopup completes. Changing the star value rebuilds tag buttons
 * from the view model's per-rating dictionary, and checked tags collect their codes in
 * vm.TagIdList. The submit button's gradient colour doubles as its enabled state: the click
 * handler submits only when TopColor is PrimaryGreen. SubmitFeedback always ends by popping the
 * popup, with true only when the rating is 5.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.Timesheets.ViewModels;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Syncfusion.SfRating.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Timesheets.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmployeeFeedbackPopup : BasePopupView
    {
        /// <summary>
        /// Created by the constructor that takes rating details; the parameterless constructor
        /// leaves it null.
        /// </summary>
        private EmployeeFeedbackVM vm = null;
        private List<Type> pageTypes;


        /// <summary>
        /// Completed by PopPopup and awaited by OpenPopup, so a ShowDialog caller resumes only once
        /// the popup has been popped.
        /// </summary>
        TaskCompletionSource<bool> _TaskCompletion = null;

        /// <summary>
        /// Only loads the XAML: no view model, rating settings or submit handler are set up here,
        /// so ShowDialog uses the other constructor.
        /// </summary>
        public EmployeeFeedbackPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// show feedback dialog
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> ShowDialog(ClientRatingDetails clientRatingDetails)
        {
            EmployeeFeedbackPopup employeeFeedbackPopup = new EmployeeFeedbackPopup(clientRatingDetails);
            return await employeeFeedbackPopup.OpenPopup();
        }

        /// <summary>
        /// Open Popup
        /// </summary>
        private async Task<bool> OpenPopup()
        {
            // Created before the push so that a PopPopup call arriving during or after the push
            // always finds a source to complete.
            _TaskCompletion = new TaskCompletionSource<bool>();
            try
            {
                await Navigation.PushPopupAsync(this, true);
            }
            catch (Exception ex)
            {
                // A failed push is only logged; the await below still waits until PopPopup sets a
                // result.
                Logger.Log(nameof(OpenPopup), ex);
            }
            return await _TaskCompletion.Task;
        }

        /// <summary>
        /// create a rating tag
        /// </summary>
        /// <param name="rating">rating number</param>
        private void CreateRatingTag(int rating)
        {
            try
            {
                // Detaches Tag_clicked from the buttons about to be cleared, so the discarded
                // buttons no longer reach this popup's handler.
                UnregisterTagEvent();
                Thickness padding = new Thickness(0.00);

                // Horizontal padding of 11 applies only when the layout is empty, which is the
                // first rating chosen; on later rebuilds the old buttons are still present here,
                // so the new ones get zero padding.
                if(cand_employee_feedback_wraplayout.Children.Count == 0)
                {
                    padding = new Thickness(11, 0, 11, 0);
                }

                cand_employee_feedback_wraplayout.Children.Clear();
                // The new buttons all start unchecked, so previously selected codes are dropped to
                // keep the list in step with the buttons.
                vm.TagIdList.Clear();
                List<FeedbackTag> feedbackTagList = new List<FeedbackTag>();
                // For a rating with no dictionary entry the question label keeps its old text and
                // no buttons are built.
                if (vm.RatingTagDictionary.ContainsKey(rating))
                {
                    wrapLayout_questionLabel.Text = vm.RatingTagDictionary[rating].question;
                    feedbackTagList = vm.RatingTagDictionary[rating].feedbacks;
                }

                double fontSize = 12;
                double height = 32;
                double width = 150;
                // Sizes default to font 12, height 32, width 150. Example: on iOS with
                // ScreenHeight 568, width becomes 130, then font 11, height 22 and item spacing 5.
                if(Device.RuntimePlatform == Device.iOS)
                {
                    if(App.ScreenHeight <= 667 )
                    {
                        width = 130;
                    }
                }
                if (App.ScreenHeight <= 600)
                {
                    fontSize = 11;
                    height = 22;
                    cand_employee_feedback_wraplayout.ItemSpacing = 5;
                }
                // A dictionary entry's feedbacks list can be null, which yields no buttons.
                if (feedbackTagList != null && feedbackTagList.Count > 0)
                {
                    foreach (FeedbackTag tagDetails in feedbackTagList)
                    {
                        // Index carries the tag's feedbackCode, which Tag_clicked adds to or
                        // removes from vm.TagIdList.
                        CheckButtonWithPadding tagButton = new CheckButtonWithPadding
                        {
                            Text = tagDetails.codeName,
                            TextColor = Color.White,
                            BackgroundColor = Color.White,
                            CornerRadius = 13,
                            BorderWidth = 1,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            HeightRequest = height,
                            WidthRequest = width,
                            FontSize = fontSize,
                            Index = tagDetails.feedbackCode,
                            Checked = false,
                            CheckedColor = Colors.LightBlueColor,
                            CheckedTextColor = Color.White,
                            DefaultColor = Color.White,
                            DefaultTextColor = Colors.LightBlueColor,
                            DefaultBorderColor = Colors.LightBlueColor,
                            CheckedBorderColor = Colors.LightBlueColor,
                            Padding = padding

                        };
                        tagButton.Clicked += Tag_clicked;
                        cand_employee_feedback_wraplayout.Children.Add(tagButton);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Employee feedback", ex, AppLogLevel.ERROR, ErrorInducedIn.APP);
            }
        }

        public EmployeeFeedbackPopup(ClientRatingDetails clientRatingDetails)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The resource colour fills and outlines rated stars and outlines unrated ones.
            Color lightOrangeColor = ResourceManager.Instance.GetColor("mango");
            vm = new EmployeeFeedbackVM(clientRatingDetails);
            BindingContext = vm;

            cand_timesheets_employeeFeedback_rating.RatingSettings = new SfRatingSettings()
            {
                RatedFill = lightOrangeColor,
                RatedStroke = lightOrangeColor,
                RatedStrokeWidth = 1,
                UnRatedFill = Color.Transparent,
                UnRatedStroke = lightOrangeColor,
                UnRatedStrokeWidth = 1
            };

            // TopColor set by EnableOrDisableSubmitButton acts as the enabled flag; a grey button
            // ignores taps instead of being disabled.
            cand_timesheets_employeeFeedback_submitBtn.Clicked += async (sender, e) =>
            {
                if(cand_timesheets_employeeFeedback_submitBtn.TopColor != Colors.PrimaryGreen)
                {
                    return;
                }
                await SubmitFeedback(clientRatingDetails);
            };
            // Loads the feedback list from the business layer; OnAppearing fetches again only if
            // this leaves it empty.
            vm.SetFeedBackListFromBusiness();
            pageTypes = new List<Type>();
            // Margins differ per platform: 30/40/30/40 on iOS, 15/50/15/20 elsewhere.
            parentFrame.Margin = (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS) ? new Thickness(30,40,30,40) : new Thickness(15,50,15,20);

        }

        /// <summary>
        /// Returning true consumes the hardware back button, so the popup closes only through
        /// PopPopup.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Fetches the list only when it is null or empty; a failure is logged and the
                // popup stays open.
                if (vm.FeedBackCodesList == null || vm.FeedBackCodesList.Count == 0)
                {
                    await vm.SetFeedBackList();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("EmployeeFeedback", ex, AppLogLevel.ERROR, ErrorInducedIn.SERVICE);
            }
        }


        void Handle_RatingValueChanged(object sender, ValueEventArgs e)
        {
            double rating = e.Value;
            // A zero or negative value blanks the rating name and disables submit, leaving any
            // existing tag buttons in place.
            if (rating.Equals(0.00) || e.Value <= 0.00)
            {
                VisibleOrInvisibleRatingNameLabel(false);
                EnableOrDisableSubmitButton(false);
                return;
            }
            VisibleOrInvisibleRatingNameLabel(true);
            // The tag grid is shown only for a rating whose entry has at least one feedback;
            // nothing in this class hides it again.
            vm.SetRatingTagItems();
            if (vm.RatingTagDictionary.ContainsKey((int)e.Value) && vm.RatingTagDictionary[(int)e.Value] != null && vm.RatingTagDictionary[(int)e.Value].feedbacks != null && vm.RatingTagDictionary[(int)e.Value].feedbacks.Count > 0)
            {
                ShowRatingTags();
            }

            // The cast truncates: a value of 3.5 builds tags for rating 3, but the switch below
            // compares the double, so 3.5 matches no case and the name text stays unchanged.
            CreateRatingTag((int)e.Value);

            rating = e.Value;

            switch (rating)
            {
                case 1:
                    employee_feedback_rating_name.Text = "Poor";
                    break;
                case 2:
                    employee_feedback_rating_name.Text = "Not good";
                    break;
                case 3:
                    employee_feedback_rating_name.Text = "Okay";
                    break;
                case 4:
                    employee_feedback_rating_name.Text = "Good";
                    break;
                case 5:
                    employee_feedback_rating_name.Text = "Great";
                    break;
                default:
                    break;

            }
            // Sets the submit button's margin, with a negative bottom of -20, once a rating above
            // zero is chosen.
            cand_timesheets_employeeFeedback_submitBtn.Margin = new Thickness(15, 15, 15, -20);

        }


        /// <summary>
        /// Submit feedback
        /// </summary>
        /// <returns></returns>
        public async Task SubmitFeedback(ClientRatingDetails clientRatingDetails)
        {
            try
            {
                // Star and tag input is locked for the duration of the call and unlocked in
                // finally.
                cand_timesheets_employeeFeedback_rating.IsEnabled = false;
                cand_employee_feedback_wraplayout.IsEnabled = false;
                DateTime startTime = DateTime.Now;
                ShowActivityIndicator();
                // The indicator is hidden and timing logged only on a true result; finally hides
                // it again on every path.
                if (await vm.SubmitFeedback(clientRatingDetails, cand_timesheets_employeeFeedback_rating.Value))
                {
                    HideActivityIndicator();
                    global::Core.Common.LogTimeTakenEndToEnd("Ratings submission", startTime);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("EmployeeFeedback", ex, AppLogLevel.WARNING, ErrorInducedIn.APP);
                // Errors are shown to the user before finally closes the popup.
                await HandleExceptionAlert(ex);
            }
            finally
            {
                HideActivityIndicator();
                cand_timesheets_employeeFeedback_rating.IsEnabled = true;
                cand_employee_feedback_wraplayout.IsEnabled = true;
                // The popup closes after success or failure alike; the caller gets true only for a
                // rating of exactly 5.
                await PopPopup(cand_timesheets_employeeFeedback_rating.Value == 5);

            }
        }

        /// <summary>
        /// Tag button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tag_clicked(Object sender, EventArgs e)
        {
            CheckButtonWithPadding button = sender as CheckButtonWithPadding;
            // Reads Checked as the button reports it when Clicked is raised: checked adds the
            // code, unchecked removes it.
            if (button.Checked == true)
            {
                // Codes are appended without a duplicate check, and any checked tag enables
                // submit.
                vm.TagIdList.Add(button.Index);
                EnableOrDisableSubmitButton(true);
            }
            else
            {
                if(vm.TagIdList != null)
                {
                    // Removes the first matching code; submit is disabled when the list becomes
                    // empty, when no match is found, or when the list is null.
                    var dataItem = vm.TagIdList.FirstOrDefault(x => x.Equals(button.Index));
                    if(dataItem != null)
                    {
                        vm.TagIdList.Remove(dataItem);
                        if (vm.TagIdList.Count == 0)
                        {
                            EnableOrDisableSubmitButton(false);
                        }
                    }
                    else
                    {
                        EnableOrDisableSubmitButton(false);
                    }
                }
                else
                {
                    EnableOrDisableSubmitButton(false);
                }
                
            }
        }

        /// <summary>
        /// Unregister Tag Event
        /// </summary>
        private void UnregisterTagEvent()
        {
            if(cand_employee_feedback_wraplayout != null && cand_employee_feedback_wraplayout.Children != null && cand_employee_feedback_wraplayout.Children.Count > 0)
            {
                // Each child is cast to CheckButtonWithPadding, matching the buttons
                // CreateRatingTag adds.
                foreach (var item in cand_employee_feedback_wraplayout.Children)
                {
                    (item as CheckButtonWithPadding).Clicked -= Tag_clicked;
                }
            }
 
        }

        /// <summary>
        /// Show Activity indicator
        /// </summary>
        private void ShowActivityIndicator()
        {
            // Disabling submit here keeps the button from firing again while a submission is
            // running.
            EnableOrDisableSubmitButton(false);
            cand_loading_indicator.IsEnabled = true;
            cand_loading_indicator.IsRunning = true;
            cand_loading_indicator.IsVisible = true;
        }

        /// <summary>
        /// Hide Activity Indicator
        /// </summary>
        private void HideActivityIndicator()
        {
            cand_loading_indicator.IsEnabled = false;
            cand_loading_indicator.IsRunning = false;
            cand_loading_indicator.IsVisible = false;
            // Re-enables submit unconditionally, even if no tag is currently checked.
            EnableOrDisableSubmitButton(true);
        }

        /// <summary>
        /// Show Rating Tags
        /// </summary>
        private void ShowRatingTags()
        {
            cand_employerFeedback_ratingTagsGrid.IsVisible = true;
        }

        /// <summary>
        /// Enable or disable submit button
        /// </summary>
        /// <param name="isEnabled">enable or disable</param>
        private void EnableOrDisableSubmitButton(bool isEnabled)
        {

            // Only the gradient colours change; the click handler's TopColor check provides the
            // actual gating.
            cand_timesheets_employeeFeedback_submitBtn.TopColor = (isEnabled == true) ? Colors.PrimaryGreen : Colors.ShadowGrey;
            cand_timesheets_employeeFeedback_submitBtn.BottomColor = (isEnabled == true) ? Colors.ButtomGradientBottonGreen : Colors.ShadowGrey;
            

        }

        /// <summary>
        /// Visible or invisible rating name label
        /// </summary>
        /// <param name="isVisible">visible or invisible</param>
        private void VisibleOrInvisibleRatingNameLabel(bool isVisible)
        {
            // The label is hidden by white text rather than IsVisible, so it keeps its place in
            // the layout.
            employee_feedback_rating_name.TextColor = (isVisible == true) ? Colors.PrimaryGreen : Color.White;
        }

        /// <summary>
        /// PopPopup
        /// </summary>
        public async Task PopPopup(bool result)
        {
            try
            {
                // TrySetResult keeps a second call from throwing, and the null check covers a
                // popup not opened through OpenPopup.
                _TaskCompletion?.TrySetResult(result);
                await Navigation.PopPopupAsync();
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(PopPopup), ex);
            }
        }
    }
}
