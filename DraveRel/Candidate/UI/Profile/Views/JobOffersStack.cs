using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// One job card of the top-jobs stack, as TopJobsVM builds it from an offer or a link.
    /// </summary>
    public class JobCardsData
    {
        public string JobName { get; set; }
        public string Location { get; set; }
        public string FromLocation { get; set; }
        public string DistanceFromHome { get; set; }
        public string RatePerHour { get; set; }
        public string ToEarn { get; set; }
        public string RollImageName { get; set; }
        public List<string> ShiftDates { get; set; }
        public List<string> ShiftTimings { get; set; }
        public string ShiftDateEndTime { get; set; }
        public string assignmentName { get; set; }
        public string assignmentLocation { get; set; }
        public bool IsOpenOrder { get; set; }
        public int jobOrderId { get; set; }
        public int groupId { get; set; }
        public int RoleId { get; set; }
    }

    /// <summary>
    /// The stack of top-job cards: it shows the top card with its apply ("learn more") and decline
    /// buttons, and calls back with the index of that card.
    /// </summary>
    public class JobOffersStack : ContentView
    {
        Action<int> learnMoreAction, declineAction;

        public List<JobCardsData> ListOfCards { get; } = new List<JobCardsData>();
        public bool EnableLearnmore { get; set; } = true;
        public double ScreenHeight { get; set; }
        public double ScreenWidth { get; set; }
        public string LearnMoreButtonText { get; set; }
        public string TitleMsg { get; set; }

        public void RegisterActionLearnMore(Action<int> action)
        {
            learnMoreAction = action;
            ShowTopCard();
        }

        public void RegisterAction(Action<int> action)
        {
            declineAction = action;
            ShowTopCard();
        }

        /// <summary>
        /// Shows the next card once the top one has been taken off the list.
        /// </summary>
        public void RemoveCardFromJobOfferStackView()
        {
            ShowTopCard();
        }

        void ShowTopCard()
        {
            if (ListOfCards.Count == 0)
            {
                Content = null;
                return;
            }
            var card = ListOfCards[0];
            var apply = new Button { Text = LearnMoreButtonText, StyleId = "jobOffersStack_apply" };
            apply.Clicked += (s, e) => { if (EnableLearnmore) learnMoreAction?.Invoke(0); };
            var decline = new Button { Text = "X", StyleId = "jobOffersStack_decline" };
            decline.Clicked += (s, e) => declineAction?.Invoke(0);
            var layout = new StackLayout { Padding = 10 };
            layout.Children.Add(new Label { Text = TitleMsg });
            layout.Children.Add(new Label { Text = card.JobName, FontAttributes = FontAttributes.Bold });
            layout.Children.Add(new Label { Text = card.Location });
            layout.Children.Add(new Label { Text = card.RatePerHour });
            layout.Children.Add(new Label { Text = card.ToEarn });
            for (int i = 0; i < (card.ShiftDates?.Count ?? 0); i++)
                layout.Children.Add(new Label { Text = card.ShiftDates[i] + " " + card.ShiftTimings[i] });
            layout.Children.Add(apply);
            layout.Children.Add(decline);
            Content = layout;
        }
    }
}
