/*
 * Builds a fixed tile in code: a localized heading, a description, and a button that pushes the
 * candidate job compliance page, opened with the dashboard as its event flow, from the current
 * page. Its padding follows the tile's MainContainerPadding through a binding.
 */
using System;
using Core.Base;
using DraveRel.UI.JobOffers.Views;
using Xamarin.Forms;

namespace DraveRel.UI.DashBoard.Views.Tiles
{
    /// <summary>
    /// Asks an unverified candidate to finish the onboarding documents and opens the compliance
    /// page.
    /// </summary>
    public class USComplainceTile : BaseTile
    {
        /// <summary>
        /// The tile carries no per-instance data, so every instance has the same identifier.
        /// </summary>
        public override string Identifier => nameof(USComplainceTile);

        BaseView currentPage => (App.mdpage?.Detail as NavigationPage)?.CurrentPage as BaseView;

        public USComplainceTile()
        {
            var button = new Button { StyleId = "btnUSComplainceCompleteOnboarding", Text = Localize.GetString("res_cand_activedashboard_completeOnboarding") };
            button.Clicked += CompleteOnboardingClicked;
            var main = new StackLayout
            {
                Children =
                {
                    new Label { StyleId = "lblUSComplainceHeading", Text = Localize.GetString("res_cand_activedashboard_usPendingHead") },
                    new Label { StyleId = "lblUSComplainceDescription", Text = Localize.GetString("res_cand_activedashboard_usCompleteOnboardingDescription") },
                    button
                }
            };
            main.SetBinding(Xamarin.Forms.Layout.PaddingProperty, new Binding(nameof(MainContainerPadding), source: this));
            SetLayoutBounds(main, new Rectangle(0, 0, 1, 1));
            SetLayoutFlags(main, Xamarin.Forms.AbsoluteLayoutFlags.All);
            Children.Add(main);
            SetLargeSizes();
        }

        async void CompleteOnboardingClicked(object sender, EventArgs e)
        {
            try
            {
                // With no current BaseView the awaited task is null, and awaiting it throws. That
                // exception, like any navigation failure, is caught and logged, because nothing
                // outside this async void handler could see it.
                await currentPage?.NavigateToNextPage(new CandidateJobCompliance(EventFlow.CandidateDashboard));
            }
            catch (Exception ex)
            {
                Core.Logger.Log(nameof(USComplainceTile), ex);
            }
        }
    }
}
