/*
 * A Xamarin.Forms tile that starts with default font sizes and spacing, then shrinks them once
 * when it is first given a positive height below 275, and on a button tap queues an analytics
 * event and moves the current detail page to the job compliance page. The three sizing properties
 * are read and written through extension helpers. One flag stops any re-sizing after the first
 * small or medium match.
 */
using System;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Core.Extensions;
using DraveRel.Utilities;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Core.Base.EventInfo;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnlockGigsTile : ContentView
    {
        private const double SmallScreenHeight = 230;
        private const double MediumScreenHeight = 275;
        private const double DefaultScreenBigFont = 24;
        private const double DefaultScreenMediumFont = 18;
        private const double DefaultScreenSpacing = 20;
        private const double MediumScreenBigFont = 20;
        private const double MediumScreenMediumFont = 16;
        private const double MediumScreenSpacing = 10;
        private const double SmallScreenBigFont = 18;
        private const double SmallScreenMediumFont = 14;
        private const double SmallScreenSpacing = 8;

        /// <summary>
        /// Set after the first small or medium height is seen, so later allocations, even larger
        /// ones, never bring back the defaults or change tier.
        /// </summary>
        private bool _alreadySized;

        public double BigFont { get => this.GetDoubleValueFromResourceEx(); set => this.SetValueToResourceEx(value: value); }
        public double MediumFont { get => this.GetDoubleValueFromResourceEx(); set => this.SetValueToResourceEx(value: value); }
        public double MainSpacing { get => this.GetDoubleValueFromResourceEx(); set => this.SetValueToResourceEx(value: value); }

        private BaseView currentPage
        {
            get
            {
                // Null when the main page is not a master-detail page with a navigation detail, or
                // its top page is not a BaseView; the click handler then throws, and its catch
                // logs the exception.
                return (((Application.Current.MainPage as MasterDetailPage)?.Detail as NavigationPage)?.CurrentPage) as BaseView;
            }
        }

        public UnlockGigsTile()
        {
            InitializeComponent();
            SetDefaultSizes();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Example: height 200 gives 18/14/8, and 250 gives 20/16/10. A height of 300, or 0
            // before layout, keeps the defaults and leaves the flag clear, so a later allocation
            // can still shrink them.
            if (IsSmallScreen(height) && !_alreadySized)
            {
                BigFont = SmallScreenBigFont;
                MediumFont = SmallScreenMediumFont;
                MainSpacing = SmallScreenSpacing;
                _alreadySized = true;
            }
            // Skipped after a small match because of the flag, and the two height ranges do not
            // overlap anyway.
            if (IsMediumScreen(height) && !_alreadySized)
            {
                BigFont = MediumScreenBigFont;
                MediumFont = MediumScreenMediumFont;
                MainSpacing = MediumScreenSpacing;
                _alreadySized = true;
            }
        }

        private bool IsSmallScreen(double height) => height > 0 && height < SmallScreenHeight;
        private bool IsMediumScreen(double height) => height > 0 && height >= SmallScreenHeight && height < MediumScreenHeight;

        protected void SetDefaultSizes()
        {
            BigFont = DefaultScreenBigFont;
            MediumFont = DefaultScreenMediumFont;
            MainSpacing = DefaultScreenSpacing;
        }

        private async void ActionButtonClicked(object sender, EventArgs e)
        {
            try
            {
                string clickEventDescription = $"{nameof(CandidateJobCompliance)} {EventTag.Viewed}";
                JobOfferService.Instance().QueueAnalyticsEvents(AnaliticTypeEvent.JobOffer, clickEventDescription);

                // This handler is async void and nothing awaits it, so failures in the analytics
                // call or in navigation surface only through the catch below.
                await currentPage.NavigateToNextPage(new CandidateJobCompliance(EventFlow.JobOffersOpened));
            }
            catch (Exception ex)
            {
                Logger.Log("JobMatchesPage", ex);
            }
        }
    }
}
