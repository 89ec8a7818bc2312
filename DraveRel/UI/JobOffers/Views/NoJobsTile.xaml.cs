/*
 * A tile used as a JobMatchesTile for when there are no jobs to show; its action button records an
 * analytics event and then pushes the AddRole page onto the app's current navigation stack.
 */
using System;
using Core.Base;
using DraveRel.Utilities;
using DraveRel.Core;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.Profile.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.JobOffers.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoJobsTile : JobMatchesTile
    {
		#region Constructor
		public NoJobsTile()
        {
            InitializeComponent();
            
            SetDefaultSizes();
        }
		#endregion

        #region Accessors
        /// <summary>
        /// Resolves to null when the app's master-detail page or its Detail is missing or not a
        /// NavigationPage, or when the top page is not a BaseView.
        /// </summary>
        private BaseView currentPage => App.mdpage?.Detail is NavigationPage ? ((NavigationPage)App.mdpage?.Detail).CurrentPage as BaseView : null;
        #endregion

        #region Methods
        /// <summary>
        /// Exceptions are caught and logged here because an async void handler has no caller that
        /// could receive them.
        /// </summary>
        private async void ActionButtonClicked(object sender, EventArgs e)
        {
            try
            {
                string eventName = $"AddRole Viewed";
                // The analytics event is queued before navigation starts.
                JobOfferService.Instance().QueueAnalyticsEvents("JobOffer", eventName);
                await currentPage?.NavigateToNextPage(new AddRole());
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(NoJobsTile), ex, AppLogLevel.Error, ErrorInducedIn.App);
            }
        }
        #endregion 
    }
}
