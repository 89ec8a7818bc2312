using System;
using System.Windows.Input;
using Core.Base;
using DraveRel.DependencyServiceInterfaces;
using DraveRel.UI.JobOffers.Views.BackgroundCheckTutorial;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// The "all set" slide after the interview call is scheduled: the date and the number that will
    /// call, a command to put the date in the phone's calendar and one to call the number.
    /// </summary>
    public class QuestionnaireAllSetVM : BaseViewModel
    {
        readonly DateTime _scheduleDateTime;
        readonly BaseView _page;

        public string InterviewDateLabel { get; }

        public string InterviewPhoneNumberLabel { get; }

        public ICommand AddToCalendarCommand => new Command(async () =>
        {
            if (!await DependencyService.Get<ICalendarDependencyService>().AddInterviewScheduledDateToCalender(_scheduleDateTime))
                await _page.DisplayAlert(Localize.GetString("GenericErrorTitle"), Localize.GetString("GenericErrorMessage"), Localize.GetString("Ok"));
        });

        public ICommand CallCommand => new Command(() => PhoneDialer.Open(InterviewPhoneNumberLabel));

        public QuestionnaireAllSetVM(DateTime scheduleDateTime, BaseView page)
        {
            _scheduleDateTime = scheduleDateTime;
            _page = page;
            InterviewDateLabel = scheduleDateTime.ToString("dddd, MMM dd, yyyy hh:mm tt");
            InterviewPhoneNumberLabel = SupportView.HelpNumber;
        }
    }
}
