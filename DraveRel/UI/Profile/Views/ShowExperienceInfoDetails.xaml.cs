/*
 * Shows the details of one role. The constructor creates the view model, binds the page to it and
 * asks it for the role's data, and the heading shows the role name. While the page is visible, the
 * back button dismisses it.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Core.Base;
using DraveRel.Utilities;

namespace DraveRel.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowExperienceInfoDetails : BaseView
    {
        #region private varibales

        private string RoleSelected = string.Empty;

        private DraveRel.UI.Profile.ViewModels.ShowExperienceDetailsInfoVM vm = null;

        private int RoleIdSelected = 0;
        private int RoleCategoryId;

        #endregion

        #region public methods

        public ShowExperienceInfoDetails(int roleId, string roleName, int roleCategoryId)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            RoleIdSelected = roleId;
            vm = new DraveRel.UI.Profile.ViewModels.ShowExperienceDetailsInfoVM();
            vm.Loading = true;
            BindingContext = vm;
            RoleSelected = roleName;
            RoleCategoryId = roleCategoryId;
            // A role id of zero skips the data request.
            if (RoleIdSelected != 0) { vm.GetSelectedRoleData(RoleIdSelected, RoleCategoryId); }
            vm.Loading = false;

            HeadingValue = RoleSelected;
        }


        #endregion

        #region override methods

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();

                // Subscribing here and unsubscribing in OnDisappearing keeps the handler from
                // being added again each time the page reappears.
                LeftBarButton.Clicked += GoBack;
            }
            catch (Exception ex)
            {
                // Clears the loading flag so that a failure here does not leave the page marked as
                // loading.
                vm.Loading = false;
                Core.Logger.Log("ShowExperienceInfoDetails", ex, AppLogLevel.Error);
            }

        }

        void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection removes the highlight, so the same row can be selected again.
            cli_role_Explist.SelectedItem = null;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LeftBarButton.Clicked -= GoBack;
        }

        #endregion

        #region private methods

        async public void GoBack(object sender, EventArgs e)
        {
            // Pops the top modal page, so this page is expected to have been pushed modally.
            await Navigation.PopModalAsync();
        }
        #endregion
    }
}
