/*
 * A full-screen page shown after a job-offer step, with the navigation bar hidden and back presses
 * ignored, bound to a view model built from the flow it receives. Its button chooses the next
 * screen: the apply flow may lead to compliance or a completion page, and other paths end on the
 * dashboard or the job offers card.
 */
using System;
using ImageCircle.Forms.Plugin.Abstractions;
using DraveRel.Candidate.Business;
using DraveRel.UI.JobOffers.ViewModels;
using DraveRel.Utilities;
using Xamarin.Forms;
using Core.Base;
using DraveRel.Core.CustomControls;
using Xamarin.Forms.Xaml;
using System.Resources;

namespace DraveRel.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitTillVerification : BaseView
    {
        private WaitTillVerificationVM vm;
        private JobOfferCompleteFlow flow;

        public WaitTillVerification(JobOfferCompleteFlow flow = default(JobOfferCompleteFlow))
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            this.flow = flow;
           
            BindingContext = vm = new WaitTillVerificationVM(flow);
        }


        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press, so the page's button is the only way out.
            return true;
        }

        void Handle_URLClicked(object sender, System.EventArgs e)
        {
            // The link opens only in the apply flow and only when the message is an absolute URI.
            if (flow == JobOfferCompleteFlow.ApplyToOffer && Uri.IsWellFormedUriString(vm.MessageThree, UriKind.Absolute))
            {
                Device.OpenUri(new Uri(vm.MessageThree));
            }
        }

        async void Handle_Clicked(object sender, System.EventArgs e)
        {
            if (flow == JobOfferCompleteFlow.ApplyToOffer)
            {
                if (vm.IsComplianceRequired())
                {
                    // A false result pushes the compliance page; a true result goes to the
                    // completion page.
                    if (!vm.ShouldNavigateToComplaince())
                    {
                        await NavigateToNextPage(new CandidateJobCompliance(EventFlow.CandidateProfile));
                    }
                    else
                        await Navigation.PushAsync(new ApplyOfferComplete());
                }
                else
                {
                    Navigate();
                }
            }
            else
                Navigate();
        }

        private void Navigate()
        {
            // Zero matched offers goes to the dashboard, and any other count goes to the job
            // offers card.
            if (JobOfferService.Instance().GetMatchedOfferCount() == 0)
                App.ActiveDashBoard();
            else
                App.SetJobOffersCard();
        }
    }
}
