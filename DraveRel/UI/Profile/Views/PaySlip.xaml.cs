/*
 * Code-behind for a payslip page with an Earnings tab and a Rewards tab, bound to a
 * PaySlipViewModel that holds the shared Loading flag, the payslip list, point details and the two
 * tab-visibility flags. Construction wires pull-to-refresh, starts the view model's business-side
 * payslip and rewards loads, and selects Earnings. Each appearance rebuilds the gift animation,
 * loads rewards from the service, and loads payslips from the service only when none are held yet.
 * It then applies the tab and popup choices passed to the constructor. NavigateToRewardsTab plays
 * the animation view that CreateAnimationControl makes, so OnAppearing creates that view before it
 * switches tabs.
 */
using Core.Base;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Models;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.Utilities;
using Lottie.Forms;
using Rg.Plugins.Popup.Extensions;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PaySlip : BaseView
	{
		PaySlipViewModel paySlipViewModel;
		AnimationView _animationView;
		/// <summary>
		/// Set only by the second constructor and read on every OnAppearing, so each later
		/// appearance switches to Rewards again.
		/// </summary>
		bool isRewardTabSelected = default;
		/// <summary>
		/// Like isRewardTabSelected, this is read on every appearance, so the popup is pushed each
		/// time the page appears while it is true.
		/// </summary>
		bool isShowBoyaahPopup = default;

		public PaySlip ()
		{
			InitialPageSetup ();
		}

		public PaySlip (bool showRewardsTab = false, bool showBoyaahPopup = false)
		{
			InitialPageSetup ();

			// The flags are stored after setup, which is fine because only OnAppearing reads them,
			// after construction.
			isRewardTabSelected = showRewardsTab;
			isShowBoyaahPopup = showBoyaahPopup;
		}

		private void InitialPageSetup ()
		{
			InitializeComponent ();

			paySlipViewModel = new PaySlipViewModel ();
			NavigationPage.SetHasNavigationBar (this, false);

			BindingContext = paySlipViewModel;
			SetGestures ();
			CallPayslipsFromBusiness ();
			CallRewardsFromBusiness ();

			// The page always starts on Earnings; OnAppearing may switch to Rewards later.
			paySlipViewModel.ShowEarningsGrid = true;
			paySlipViewModel.ShowRewardsGrid = false;
		}

		protected override async void OnAppearing ()
		{
			try {
				base.OnAppearing ();

				// A new AnimationView is added to the grid on every appearance, replacing the
				// one added on the previous appearance.
				CreateAnimationControl ();

				candidate_PaySlip_listView.IsAnimationEnable = false;

				await CallRewardsFromService ();
				// Assigned after the rewards call so the view takes the AnimationJson the view
				// model holds once that call ends.
				_animationView.Animation = paySlipViewModel.AnimationJson;

				// Skips the service call when the business load already filled the list; a null or
				// empty list triggers it.
				if (paySlipViewModel.PaySlipModels == null || paySlipViewModel.PaySlipModels.Count == 0) {
					await CallPayslipsFromService ();
				}

				if (paySlipViewModel.PointDetails != null) {
					howToEarnBtn.IsEnabled = true;
				} else {
					howToEarnBtn.IsEnabled = false;
				}

				if (isRewardTabSelected) {
					NavigateToRewardsTab ();
				}

				if (isShowBoyaahPopup) {
					await Navigation.PushPopupAsync (new BooyahPopup (paySlipViewModel), true);
				}

			} catch (Exception ex) {
				Logger.Log ("Payslip - OnAppearing", ex, AppLogLevel.Critical, ErrorInducedIn.Page);
				await HandleExceptionAlert (ex);
			} finally {
				// Clears the Loading flag that the service helpers set, whether or not a call
				// threw.
				paySlipViewModel.Loading = false;
			}
		}

		void CallPayslipsFromBusiness ()
		{
			try {
				// The try covers only queuing this action; the load itself runs later on the main
				// thread.
				Device.BeginInvokeOnMainThread (() => {
					paySlipViewModel.LoadPaySlipDetailsFromBusiness ();
				});
			} catch (Exception ex) {
				Logger.Log ("PaySlip Constructor", ex, AppLogLevel.Critical, ErrorInducedIn.Page);
			}
		}

		async Task CallPayslipsFromService ()
		{
			// Loading is left true here; OnAppearing's finally clears it.
			paySlipViewModel.Loading = true;
				await paySlipViewModel.LoadPaySlipDetails (false);
		}

		async Task CallRewardsFromService ()
		{
			paySlipViewModel.Loading = true;
			await paySlipViewModel.LoadRewardsDetails ();
		}

		void CallRewardsFromBusiness ()
		{
			try {
				paySlipViewModel.LoadRewardsDetailsFromBusiness ();
			} catch (Exception ex) {
				Logger.Log ("CallRewardsFromBusiness", ex, AppLogLevel.Critical, ErrorInducedIn.Service);
			}

		}

		void SetGestures ()
		{
			candidate_PaySlip_listView.Refreshing += PayslipRefreshRequested;
		}

		public void CreateAnimationControl ()
		{
			try {

				// The previous view is removed first, so the grid holds only one animation at a
				// time.
				if (_animationView != null)
					box_Animation_Grid.Children.Remove (_animationView);
				_animationView = new AnimationView ();
				_animationView.Loop = false;
				_animationView.VerticalOptions = LayoutOptions.FillAndExpand;
				_animationView.HorizontalOptions = LayoutOptions.FillAndExpand;
				_animationView.AutomationId = "anmvw_my_earnings_gift";
				box_Animation_Grid.Children.Add (_animationView);

			} catch (Exception ex) {
				Logger.Log ("Create Animation View", ex, AppLogLevel.Critical, ErrorInducedIn.Service);
			}
		}

		void Handle_Clicked (object sender, EventArgs e)
		{
			candidate_PaySlip_listView.IsAnimationEnable = true;
			App.mdpage.IsPresented = true;
		}

		void Handle_ItemSelected (object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing the selection keeps no row highlighted and lets the same row raise the
			// event again.
			candidate_PaySlip_listView.SelectedItem = null;
		}

		void ListViewItem_Tabbed (object sender, EventArgs args)
		{
			try {
				paySlipViewModel.Loading = true;
				PaySlipModel paySlipModel = (args as TappedEventArgs).Parameter as PaySlipModel;
				paySlipViewModel?.ShowOrHidePaySlipItem (paySlipModel);

				// Only the last row scrolls: with 5 payslips, tapping the one at index 4 scrolls
				// it to the top of the list.
				if (paySlipViewModel.PaySlipModels.IndexOf (paySlipModel) == paySlipViewModel.PaySlipModels.Count - 1)
					candidate_PaySlip_listView.ScrollTo (paySlipModel, ScrollToPosition.Start, true);

			} catch (Exception ex) {
				Logger.Log ("ListViewItem_Tabbed", ex, AppLogLevel.Critical, ErrorInducedIn.None);
			} finally {
				paySlipViewModel.Loading = false;
			}
		}

		void Handle_ItemAppearing (object sender, ItemVisibilityEventArgs e)
		{
			try {
				// No paging while a load is running or when the list is empty; a null list passes
				// this check and is guarded below.
				if (paySlipViewModel.Loading || (paySlipViewModel.PaySlipModels != null && paySlipViewModel.PaySlipModels.Count == 0)) {
					return;
				}

				PaySlipModel paySlipModel = e.Item as PaySlipModel;
				// Paging starts when the row coming into view has the same PaySlipId as the last
				// held item, e.g. the 20th row of 20.
				if (paySlipModel != null && paySlipViewModel.PaySlipModels != null && paySlipViewModel.PaySlipModels.Count > 0 && paySlipModel.PaySlipId == paySlipViewModel.PaySlipModels[paySlipViewModel.PaySlipModels.Count - 1].PaySlipId) {
					paySlipViewModel.LoadMoreItems ();
				}

			} catch (Exception ex) {
				Logger.Log ("PaySlip LoadMoreItems", ex, AppLogLevel.Critical, ErrorInducedIn.Handling);
			} finally {
				// Runs on the early return too, so Loading is false after every appearing item.
				paySlipViewModel.Loading = false;
			}
		}

		private async void PayslipRefreshRequested (object sender, EventArgs e)
		{
			try {
				// Set by hand so the spinner shows during the forced reload and is cleared in
				// finally even on failure.
				candidate_PaySlip_listView.IsRefreshing = true;
				await paySlipViewModel.LoadPaySlipDetails (true);
			} catch (Exception ex) {
				Logger.Log ("PayslipRefreshRequested", ex, AppLogLevel.Critical, ErrorInducedIn.Page);
			} finally {
				candidate_PaySlip_listView.IsRefreshing = false;
			}
		}

		/// <summary>
		/// Mirror of NavigateToRewardsTab: bold header, grid flag and underline box swap the other
		/// way, with no animation.
		/// </summary>
		void ShowEarnings (object sender, EventArgs e)
		{
			cand_payslip_earnings_tab_header.FontAttributes = FontAttributes.Bold;
			paySlipViewModel.ShowEarningsGrid = true;
			cand_payslip_rewards_tab_header.FontAttributes = FontAttributes.None;
			paySlipViewModel.ShowRewardsGrid = false;

			earningsBoxView.IsVisible = true;
			rewardsBoxView.IsVisible = false;
		}

		void ShowRewards (object sender, EventArgs e)
		{
			NavigateToRewardsTab ();
		}

		private void NavigateToRewardsTab ()
		{
			cand_payslip_rewards_tab_header.FontAttributes = FontAttributes.Bold;
			paySlipViewModel.ShowRewardsGrid = true;
			cand_payslip_earnings_tab_header.FontAttributes = FontAttributes.None;
			paySlipViewModel.ShowEarningsGrid = false;

			// Loop is false, so the gift animation plays once on each switch to Rewards.
			_animationView.Play ();

			earningsBoxView.IsVisible = false;
			rewardsBoxView.IsVisible = true;
		}

		async void HowToEarnClicked (object sender, EventArgs e)
		{
			try {
				// Disabled while the popup is pushed so a second tap cannot push another; both
				// paths enable it again.
				howToEarnBtn.IsEnabled = false;
				await Navigation.PushPopupAsync (new HowToEarnPointsPopUp (paySlipViewModel.PointDetails), true);
				howToEarnBtn.IsEnabled = true;
			} catch (Exception ex) {
				howToEarnBtn.IsEnabled = true;
				Logger.Log ("HowToEarn Clicked", ex, AppLogLevel.Critical, ErrorInducedIn.Popup);
			}
		}

		void DrawingDashedLine (object sender, SKPaintSurfaceEventArgs e)
		{
			var info = e.Info;
			SKCanvas canvas = e.Surface.Canvas;

			canvas.Clear ();

			// A 2.5-wide stroke with round caps, dashed 7 units on and 4 off.
			SKPaint strokePaint = new SKPaint {   //set the styling for the line
				Style = SKPaintStyle.Stroke,
				Color = Color.FromHex ("#A3E2DB").ToSKColor (),
				StrokeWidth = 2.5f,
				StrokeCap = SKStrokeCap.Round,
				PathEffect = SKPathEffect.CreateDash(new float[] { 7, 4 }, 0),
			};

			SKPath path = new SKPath ();
			// A vertical line at the horizontal center from 35% to 63% of the height; a 100×200
			// canvas gets x=50, y from 70 to 126.
			path.MoveTo(0.5f * info.Width, 0.35f *info.Height); //position of line on canvas
			path.LineTo (0.5f * info.Width, 0.63f * info.Height);

			canvas.DrawPath (path, strokePaint);  //Draw the line on canvas 
		}
	}
}
