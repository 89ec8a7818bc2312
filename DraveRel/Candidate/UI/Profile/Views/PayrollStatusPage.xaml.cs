/*
 * Shows a candidate's payroll status list, with its data and commands held by PayrollStatusPageVM.
 * The constructor starts a three-dot indicator animation and asks the view model to load payroll
 * detail from the business. Each time the page appears, it turns off the master-detail swipe
 * gesture and reloads payroll details while a loading flag is shown. Tapping a list item opens
 * either the direct deposit form or a federal allowance form, and a shared tapped flag blocks
 * overlapping taps. The skip button goes either to the dashboard or back, depending on how the
 * page was reached.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using Core.Exceptions;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class PayrollStatusPage : BaseView
    {
        private PayrollStatusPageVM vm;

        /// <summary>
        /// Set while a tapped item's navigation is in progress so that further taps are ignored; it
        /// is cleared when that navigation ends and again on every reload.
        /// </summary>
        private bool tapped;

        public PayrollStatusPage(PayrollStatusPageNavigation navigation = PayrollStatusPageNavigation.DashBoardPage)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = vm = new PayrollStatusPageVM();
            // LoadIndicator is async void and is not awaited, so the animation keeps running while
            // the constructor continues.
            LoadIndicator();
            // Must be set before any button handler runs, because Handle_SkipClicked reads it to
            // choose between the dashboard and going back.
            vm.pageNavigation = navigation;
            vm.LoadPayrollDetailFromBusiness();
        }

        private async Task LoadPayrollDetails()
        {
            try
            {
                vm.IsLoadingVisible = true;
                tapped = false;
                await vm.LoadPayrollDetails();
            }
            catch (NotConectedToAnyNetworkException e)
            {
                // A missing network shows an alert, while any other error is only logged; in every
                // case the finally block hides the loading indicator.
                await HandleExceptionAlert(e);
            }
            catch (Exception e)
            {
                vm.IsLoadingVisible = false;
                Logger.Log("PayrollStatusPage: - LoadPayrollDetails", e);
            }
            finally
            {
                vm.IsLoadingVisible = false;
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (App.mdpage != null)
            {
                // Turns off the swipe gesture of the master-detail page while this page is
                // showing.
                App.mdpage.IsGestureEnabled = false;
            }
            await LoadPayrollDetails();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        public async void Handle_SkipClicked(object sender, EventArgs e)
        {
            try
            {
                // Goes to the dashboard when the page was reached from job submission or when the
                // button shows the localized "go to dashboard" text; otherwise it goes back one
                // page.
                if (vm.pageNavigation.Equals(PayrollStatusPageNavigation.JobSubmission) || can_applycomplete_gotitbtn.Text.Equals(Localize.GetString("res_cand_candjobcompliance_profilereachedlbl_gotodashboard")))
                {
                    App.ActiveDashBoard();
                    return;
                }
                await NavigateBackToPreviousPage();

            }
            catch (Exception ex)
            {
                Logger.Log("Handle_SkipClicked", ex, AppLogLevel.E, ErrorInducedIn.Application);
            }
        }

        public async void Handle_ListItemTapped(object sender, EventArgs args)
        {
            if (!tapped)
            {
                try
                {
                    tapped = true;
                    // An args object that is not a TappedEventArgs causes a cast exception, and a
                    // parameter that is not a PayrollItemTemplate gives null, which fails inside
                    // HandlePayrollTapped; the catch below logs both cases.
                    var tapDetails = (((TappedEventArgs)args).Parameter as PayrollItemTemplate);
                    await HandlePayrollTapped(tapDetails);
                }
                catch (Exception ex)
                {
                    Logger.Log("CandidatePayrollStatusPageTap", ex, AppLogLevel.E, ErrorInducedIn.Server);
                }
                finally
                {
                    // Clearing the flag here means a failed navigation does not block later taps.
                    tapped = false;
                }
            }
        }

        private async Task HandlePayrollTapped(PayrollItemTemplate tapDetails)
        {
            // Payroll types other than these two do nothing.
            if (tapDetails.PayrollType == PayrollType.DirectDeposit)
            {
                await NavigateToNextPage(new DirectDepositSubmission());
            }
            else if (tapDetails.PayrollType == PayrollType.FederalAllowance)
            {
                await NavigateToNextPage(new FederalAllowances(tapDetails.formName));
            }
        }

        public async void IssueButtonClicked(object sender, EventArgs args)
        {
            await NavigateToNextPage(new SupportPage(false, "Payroll Status Issue"));
        }

        public async void LoadIndicator()
        {
            try
            {
                // For i from 1 to 12, i % 3 picks the lit dot (1 gives the first, 2 the second, 0
                // the third), so the yellow dot moves across four times at 300 ms per step, about
                // 3.6 s in total.
                for (int i = 1; i < 13; i++)
                {
                    if (i % 3 == 1)
                    {
                        can_applycomplete_img1.Source = "applyindicatoryellow.png";
                        can_applycomplete_img2.Source = "applyindicatorgrey.png";
                        can_applycomplete_img3.Source = "applyindicatorgrey.png";
                    }
                    else if (i % 3 == 2)
                    {
                        can_applycomplete_img1.Source = "applyindicatorgrey.png";
                        can_applycomplete_img2.Source = "applyindicatoryellow.png";
                        can_applycomplete_img3.Source = "applyindicatorgrey.png";
                    }
                    else
                    {
                        can_applycomplete_img1.Source = "applyindicatorgrey.png";
                        can_applycomplete_img2.Source = "applyindicatorgrey.png";
                        can_applycomplete_img3.Source = "applyindicatoryellow.png";
                    }
                    await Task.Delay(300);
                }
                // After the sweep, the dots turn yellow one after another and all three stay lit.
                can_applycomplete_img3.Source = "applyindicatorgrey.png";
                can_applycomplete_img1.Source = "applyindicatoryellow.png";
                await Task.Delay(300);
                can_applycomplete_img2.Source = "applyindicatoryellow.png";
                await Task.Delay(300);
                can_applycomplete_img3.Source = "applyindicatoryellow.png";
            }
            catch (Exception ex)
            {
                Logger.Log("CandidatePayrollStatusPage_Indicator_Animation", ex, AppLogLevel.E, ErrorInducedIn.Server);
            }
        }
    }
}
