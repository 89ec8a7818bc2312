/*
 * Shows one job offer in a popup for confirmation and hands the user's choice back to the caller
 * as a task. ShowDialog builds the popup, whose constructor changes three display flags on the
 * caller's model and queues a "viewed" analytics event. OpenPopup opens the page and then waits on
 * a TaskCompletionSource. The cancel tap completes that source with null, and the confirm tap
 * completes it with the tapped JobMatchAction, before the popup is closed. OnDisappearing reverses
 * the flag changes, and a binding-context handler fills the shift card with the first shift's day.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using DraveRel.Core;
using DraveRel.Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core.CustomControls;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.Utilities;
using Plugin.Share;
using Plugin.Share.Abstractions;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Rg.Plugins.Popup.Pages.PopupPage;

namespace DraveRel.Candidate.UI.JobOffers.Views
{
    public partial class JobConfirmPopup : PopupSingleton
    {
        /// <summary>
        /// Created anew by each OpenPopup call; the caller of ShowDialog resumes only when a tap
        /// handler sets a result on it.
        /// </summary>
        TaskCompletionSource<JobMatchAction> _TaskCompletion;
        JobCardModel _pageModel;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        StackLayout shiftCard;

        bool _isGuaranteed;

        /// <summary>
        /// The flags are changed on the model object the caller passed in, which is why
        /// OnDisappearing must set them back. The analytics call comes after the model is assigned
        /// because it reads JobOfferID.
        /// </summary>
        public JobConfirmPopup(JobCardModel model, bool isGuaranteed)
        {
            this.JobCardModel = model;
            this.JobCardModel.ShowJobDescription = false;
            this.JobCardModel.ShowJobDressCode = false;
            this.JobCardModel.ShowMandatoryText = true;
            this.InitializeComponent();
            this.JobCardTemplate.JobCardModel = this.JobCardModel;
            this.SendJobOfferDetailsViewedAnalyticsEvent();
            this.IsGuaranteed = isGuaranteed;
        }


        /// <summary>
        /// Sets the three flags back to the opposite of what the constructor set.
        /// </summary>
        protected override void OnDisappearing()
        {
            this.JobCardModel.ShowJobDescription = true;
            this.JobCardModel.ShowJobDressCode = true;
            this.JobCardModel.ShowMandatoryText = false;
            base.OnDisappearing();
        }



        /// <summary>
        /// The result is null when the user cancels, or the JobMatchAction carried by the confirm
        /// tap.
        /// </summary>
        public static async Task<JobMatchAction> ShowDialog(JobCardModel model, bool isGuaranteed)
        {
            var dialog = new JobConfirmPopup(model, isGuaranteed);
            return await dialog.OpenPopup();
        }

        /// <summary>
        /// If Open throws, the error is only logged and the await below still waits, so the task
        /// stays pending until a tap handler completes it.
        /// </summary>
        async Task<JobMatchAction> OpenPopup()
        {
            _TaskCompletion = new TaskCompletionSource<JobMatchAction>();

            try
            {
                await this.Open(this);
            }
            catch (Exception exc)
            {
                Logger.Log("OpenPopup", exc);
            }
            return await _TaskCompletion.Task;
        }

        public bool IsGuaranteed
        {
            get
            {
                return _isGuaranteed;
            }
            set
            {
                _isGuaranteed = value;
                // A null property name raises the change notification for every property, so all
                // bindings refresh.
                this.OnPropertyChanged(null);
            }
        }

        public JobCardModel JobCardModel
        {
            get { return _pageModel; }
            set
            {
                _pageModel = value;
                this.OnPropertyChanged(null);
            }
        }

        public async Task ShareJobDetailsWithSocialMedia(JobCardModel selectedJob)
        {
            try
            {
                string jobOfferShareMessage = Localize.GetString("res_cd_joboffers_joblisting_ShareWithTitle");

                // Nothing is shared when the job or its deeplink is missing, and failures from the
                // share sheet are logged rather than rethrown.
                if (selectedJob != null && selectedJob.JobOfferDeeplink != null)
                {
                    await CrossShare.Current.Share(new ShareMessage
                    {
                        Text = selectedJob.JobOfferDeeplink,
                        Title = jobOfferShareMessage
                    });
                }
            }
            catch (Exception exc)
            {
                Logger.Log("JobDetails Share Details: ", exc);
            }
        }

        async void TopActionButton_Clicked(object sender, EventArgs e)
        {
            if ((TappedEventArgs)e is { } parameter)
            {
                // Only a JobCardModel tap parameter starts sharing; any other parameter is
                // ignored.
                if (parameter.Parameter is JobCardModel jobCard)
                {
                    await this.ShareJobDetailsWithSocialMedia(jobCard);
                }
            }
        }

        async void Cancel_Clicked(object sender, EventArgs e)
        {
            try
            {
                // A null result tells the awaiting caller that the user cancelled, and the field
                // is cleared before the popup is popped.
                _TaskCompletion.TrySetResult(null);
                _TaskCompletion = null;
                await Navigation.PopPopupAsync();
            }
            catch (Exception exc)
            {
                Logger.Log("Cancel_Clicked", exc);
            }
        }

        async void JobConfirm_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Any parameter that is not a JobMatchAction leaves the dialog open and the task
                // pending.
                var parameter = ((TappedEventArgs)e).Parameter as JobMatchAction;

                if (parameter != null)
                {
                    _TaskCompletion.TrySetResult(parameter);
                    _TaskCompletion = null;
                    await Navigation.PopPopupAsync();
                }
            }
            catch (Exception exc)
            {
                Logger.Log("JobConfirm_Clicked", exc);
            }
        }

        void Handle_BindingContextChanged(object sender, System.EventArgs e)
        {
            shiftCard = sender as StackLayout;
            // An offer without shifts leaves the card empty.
            if (!JobCardModel.Shifts.Any()) return;
            // Only the first shift's day is shown. For example, with shifts on a Monday and a
            // Tuesday, only Monday's shifts are listed.
            var firstShiftDate = JobCardModel.Shifts.FirstOrDefault().FromTime;
            this.UpdateShiftCard(shiftCard, firstShiftDate);
        }

        /// <summary>
        /// Clears the layout and adds a bold date header such as "Mon, Jan 05". It then adds one
        /// line per shift starting on that calendar day, such as "09:00 AM - 05:00 PM". Only
        /// FromTime's date is compared, so an overnight shift is still listed under its start day.
        /// </summary>
        void UpdateShiftCard(StackLayout stackLayout, DateTime selectedDate)
        {
            stackLayout.Children.Clear();
            stackLayout.Children.Add(new CustomLabelBold
            {
                FontFamily = "Avenir Next",
                TextColor = Colors.BlackColor,
                FontSize = FontSizes.Label2Fontsize,
                Text = selectedDate.ToString("ddd, MMM dd"),
                FontAttributes = FontAttributes.Bold,
                LabelFontStyle = DraveRel.Core.CustomControls.FontStyle.Bold
            });
            var shiftsList = JobCardModel.Shifts.Where(x => x.FromTime.Date == selectedDate.Date);
            foreach (var shift in shiftsList)
            {
                stackLayout.Children.Add(new CustomLabel
                {
                    FontFamily = "Avenir Next",
                    TextColor = Colors.BlackColor,
                    FontSize = FontSizes.Label2Fontsize,
                    Text = string.Format("{0} - {1}",
                    shift.FromTime.ToString("hh:mm tt"), shift.ToTime.ToString("hh:mm tt"))
                });
            }
        }
  
        void SendJobOfferDetailsViewedAnalyticsEvent()
        {
            // Produces "JobMatches Viewed", queued with this type's name and the offer's ID.
            var eventName = string.Format("{0} {1}", "JobMatches", "Viewed");
            JobOfferService.Instance().QueueAnalyticsEvents(GetType().Name, eventName, JobCardModel.JobOfferID);
        }
    }
}
