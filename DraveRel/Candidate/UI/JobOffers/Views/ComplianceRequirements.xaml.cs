/*
 * Shows a page listing compliance requirements built from a list of compliance details passed in.
 * The constructor creates the view model with the screen value, fills it from the list, then binds
 * the page's list control to the view model's collection. The back button handler is attached
 * while the page is visible and removed when it hides.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.UI.JobOffers.Views;
using DraveRel.Core;
using DraveRel.UI.JobOffers.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.JobOffers.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComplianceRequirements : global::Core.Base.BaseView
    {
        ComplianceRequirementScreen ShowComplinace;
        ComplianceRequirementVM vm;
        ObservableCollection<ComplianceRequirement> list;

        public ComplianceRequirements(List<ComplianceModel> complianceDetailList, ComplianceRequirementScreen ShowComplinaces)
        {
            InitializeComponent();

            ShowComplinace = ShowComplinaces;

            NavigationPage.SetHasNavigationBar(this, false);


            // The view model must exist before LoadCompliancesList runs, since loading goes
            // through it.
            vm = new ComplianceRequirementVM(ShowComplinace);

            // On short screens the header label spans two grid columns and aligns to the start.
            if (App.ScreenHeight < 600)
            {
                Grid.SetColumnSpan(headerLabel, 2);
                headerLabel.HorizontalOptions = LayoutOptions.Start;
                headerLabel.HorizontalTextAlignment = TextAlignment.Start;
            }

            LoadCompliancesList(complianceDetailList);

            // Binding happens after loading, so the list control receives the filled collection.
            cand_cmpliance_req_list.ItemsSource = vm.ComplianceList;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Paired with the removal in OnDisappearing so repeated appearances never stack
            // duplicate GoBack handlers.
            LeftBarButton.Clicked += GoBack;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LeftBarButton.Clicked -= GoBack;
        }

        void LoadCompliancesList(List<ComplianceModel> complianceDetailList)
        {
            // A loading failure is logged and swallowed, so the page still opens.
            try
            {
                vm.GetComplianceDetails(complianceDetailList);
            }
            catch (Exception ex)
            {
                Logger.Log("GetComplianceDetails in VM", ex, Utilities.AppLogLevel.Error);
            }
        }

        public async void GoBack(object sender, EventArgs e)
        {
            await NavigateBackToPreviousPage();
        }
    }
}
