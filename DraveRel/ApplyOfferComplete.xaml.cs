/*
 * Runs the confirmation screen shown after an offer application. Each time the page appears, it
 * lights three indicator images yellow one at a time, then leaves all three yellow. Both the
 * hardware back button and the Handle_Clicked handler go through NavigateBack, which uses the
 * matched-offer count from the job offer service to choose the next screen. Errors in the
 * animation or navigation are logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraveRel.Candidate.Business;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static DraveRel.Core.CustomControls.CustomLabel;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.Candidate.UI.DashBoard.Views;

namespace DraveRel
{
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplyOfferComplete : global::Core.Base.BaseView
    {
        List<Type> pageTypes;
        public ApplyOfferComplete()
        {
            InitializeComponent();
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            pageTypes = new List<Type>();
            pageTypes.Add(typeof(JobMatches));
            pageTypes.Add(typeof(ApplyOfferComplete));
            pageTypes.Add(typeof(ActiveCandidateDashboard));
            pageTypes.Add(typeof(UploadCV));
            pageTypes.Add(typeof(UploadDiplomaName));

            // On screens shorter than 600 units, the success label's font size drops to 18.
            if (App.ScreenHeight < 600)
            {
                cand_applycomplete_successapplied_label.FontSize = 18;
            }
        }

        /// <summary>
        /// This is async void, so the animation runs after the base call and the platform does not
        /// wait for it to finish.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await AnimateActivity();
        }
        public async Task AnimateActivity()
        {
            try
            {
                // The counter i runs from 1 to 12, giving four full cycles. When i % 3 is 1, img1
                // is lit; when it is 2, img2 is lit; when it is 0 (i = 3, 6, 9, 12), img3 is lit.
                // Each step holds for 300 ms, about 3.6 s in total.
                for (var i = 1; i < 13; i++)
                {

                    if (i % 3 == 1)
                    {
						cli_applycomplete_img1.Source = "applyindicatoryellow.png";
						cli_applycomplete_img2.Source = "applyindicatorgrey.png";
						cli_applycomplete_img3.Source = "applyindicatorgrey.png";
                    }
					else if (i % 3 == 2)
                    {
						cli_applycomplete_img1.Source = "applyindicatorgrey.png";
						cli_applycomplete_img2.Source = "applyindicatoryellow.png";
						cli_applycomplete_img3.Source = "applyindicatorgrey.png";
                    }
					else
                    {
						cli_applycomplete_img1.Source = "applyindicatorgrey.png";
						cli_applycomplete_img2.Source = "applyindicatorgrey.png";
						cli_applycomplete_img3.Source = "applyindicatoryellow.png";
                    }

					
                   
                    await Task.Delay(300);
                }

				// The loop ends with img3 lit (i = 12). This resets it to grey, then lights img1,
				// img2 and img3 in turn at 300 ms steps.
				cli_applycomplete_img3.Source = "applyindicatorgrey.png";
				cli_applycomplete_img1.Source = "applyindicatoryellow.png";
                await Task.Delay(300);
				cli_applycomplete_img2.Source = "applyindicatoryellow.png";
                await Task.Delay(300);
				cli_applycomplete_img3.Source = "applyindicatoryellow.png";
            }
            catch (Exception ex)
            {
                Core.Logger.Log("ApplyOfferComplete_Indicator_Animation", ex, Utilities.AppLogLevel.Fatal);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            NavigateBack();
            // Returning true stops the default back navigation, so the user goes only to the
            // screen NavigateBack picks.
            return true;
        }

        private void Handle_Clicked(object sender, System.EventArgs e)
        {
            NavigateBack();
        }


        private void NavigateBack()
        {
            try
            {
                var offerCount = JobOfferService.Instance().GetMatchedOfferCount();
                // With zero matched offers the user goes to the active dashboard; with any other
                // count they go to the job offers card.
                if (offerCount == 0)
                {
                    App.ActiveDashBoard();
                }
                else
                {
                    App.SetJobOffersCard();
                }
            }
            catch (Exception ex)
            {
                Core.Logger.Log("Job offer got it click", ex, Utilities.AppLogLevel.Fatal);
            }
        }
    }
}
