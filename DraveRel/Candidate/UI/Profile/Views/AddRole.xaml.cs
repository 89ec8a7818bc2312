/*
 * A page for choosing roles and an experience level for each, used both during registration and
 * when editing a profile. It binds to an AddRoleVM that holds grouped role rows. The constructors
 * set the heading and button text by mode and ask the view model to build the list, and
 * OnAppearing refreshes data and rebuilds the list only if it is still empty. Experience choices
 * made on a row control write a level into that row. The next or save click gathers every row with
 * a level of zero or more and stores it, then goes to photo upload in registration or back in edit
 * mode. Leaving with changes pending, as CheckSaveChanges reports them, asks for confirmation
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using Core.CustomControls;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Core.CustomControls;
using DraveRel.Utilities;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModels;
using DraveRel.UI.Profile.Views;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Core.Common;

namespace DraveRel.Candidate.UI.Profile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddRole : BaseView
    {
        /// <summary>
        /// Role id and category id from the first constructor, passed to GetAllListData; they stay
        /// 0 when the other constructor is used.
        /// </summary>
        private int _roleId;
        private int _roleCategoryId;
        /// <summary>
        /// Picks registration mode over profile editing; heading, button text, save path and
        /// CheckSaveChanges all take it.
        /// </summary>
        private bool _isRegistration;
        private AddRoleVM _vm;
        public AddRole(int roleId, int roleCategoryId, bool isRegistration)
        {
            try
            {
                InitializeComponent();

                // to remove the default navigation bar of xamarin forms.
                NavigationPage.SetHasNavigationBar(this, false);

                // Loading is raised before any data work so the page shows busy while building;
                // OnAppearing and LoadRolesFromServer clear it later.
                _vm = new AddRoleVM();
                _vm.Loading = true;
                _isRegistration = isRegistration;
                _roleId = roleId;
                _roleCategoryId = roleCategoryId;
                BindingContext = _vm;
                HeadingValue = isRegistration ? Localize.GetString("res_can_profile_roles_rolesHeading") : GetTitleCaseString(Localize.GetString("res_can_profile_selected_roles_mut"));
                AutomationId = HeadingValue;
                can_profile_roles_nextbtn.Text = isRegistration ? Localize.GetString("res_can_profile_roles_nextstep", string.Empty) : Localize.GetString("can_profile_editLanguage_saveBtn", string.Empty);
                // Builds the list from data the view model already holds; if that gives no roles,
                // LoadRolesFromServer calls it again after CheckData.
                _vm.GetAllListData(_isRegistration, _roleId, _roleCategoryId);
                // With a preselected role (roleId > 0) the flag follows CheckSaveChanges;
                // otherwise it starts as false.
                _vm.IsNextButtonDisable = roleId > 0 ? _vm.CheckSaveChanges(isRegistration) : false;
            }
            catch (Exception ex)
            {
                // The "A" suffix tells this constructor's log entry apart from the other
                // constructor's "B".
                Logger.Log(nameof(AddRole) + "A", ex, AppLogLevel.Error);
            }
        }
        public AddRole(bool isRegistration = false)
        {
            try
            {
                InitializeComponent();

                // to remove the default navigation bar of xamarin forms.
                NavigationPage.SetHasNavigationBar(this, false);
                _vm = new AddRoleVM();
                _vm.Loading = true;
                _isRegistration = isRegistration;
                BindingContext = _vm;
                HeadingValue = isRegistration ? Localize.GetString("res_can_profile_roles_rolesHeading") : GetTitleCaseString(Localize.GetString("res_can_profile_selected_roles_mut"));
                AutomationId = HeadingValue;
                can_profile_roles_nextbtn.Text = isRegistration ?Localize.GetString("res_can_profile_roles_nextstep", string.Empty):Localize.GetString("can_profile_editLanguage_saveBtn",string.Empty);
                // _roleId and _roleCategoryId are still 0 here, so the list is built with no
                // preselected role.
                _vm.GetAllListData(_isRegistration, _roleId, _roleCategoryId);
            }
            catch (Exception ex)
            {
                Logger.Log(nameof(AddRole) + "B", ex, AppLogLevel.Error);
            }
        }
        protected async override void OnAppearing()
        {
            try
            {
                _vm.Loading = true;
                base.OnAppearing();
                // Subscribed on every appearance and removed in OnDisappearing, so the handler is
                // not attached twice when the page shows again.
                LeftBarButton.Clicked += GoBack;
                cli_role_categrylist_all.IsVisible = true;
                await LoadRolesFromServer();

                // LoadRolesFromServer catches its own errors, so this line is still reached after
                // a failed load.
                _vm.Loading = false;
            }
            catch (Exception oe)
            {
                _vm.Loading = false;
                Logger.Log("Ignored Exception", oe, AppLogLevel.Error);
            }

        }

        /// <summary>
        /// The tracking call runs on a thread-pool task that is not awaited, so the click handler
        /// goes straight on to navigation.
        /// </summary>
        private void TrackUserForRegistration()
        {
            Task.Run(async () =>
            {
                await _vm.TrackUserForRegistration();

            });
        }

        /// <summary>
        /// CheckData runs first; GetAllListData is skipped when the list already has groups, so
        /// rows the user has edited are not rebuilt.
        /// </summary>
        private async Task LoadRolesFromServer()
        {
            try
            {
                _vm.Loading = true;
                await _vm.CheckData();
                // Roles fetched here (none were loaded when the page was built) are listed now.
                if (_vm.ListRole.Count == 0) _vm.GetAllListData(_isRegistration, _roleId, _roleCategoryId);
                _vm.Loading = false;

            }
            catch (Exception ex)
            {
                Logger.Log(nameof(LoadRolesFromServer), ex, AppLogLevel.Error);
            }
        }
        /// <summary>
        /// Opens a modal page with the experience level details of the tapped role.
        /// </summary>
        private async void Handle_LoadRoleInfo(object sender, EventArgs<InfoEventArgs> e)
        {
            try
            {
                if (sender!=null)
                {
                    // Only CandidateAddRoles cells carry the RoleId, TitleText and RoleCategoryId
                    // that the details page takes; other senders are ignored.
                    var cell = sender as CandidateAddRoles;
                    if (cell != null)
                    {
                        var popUp = new ShowExperienceInfoDetails(cell.RoleId, cell.TitleText, cell.RoleCategoryId);
                        await Navigation.PushModalAsync(popUp);
                    }
                }
            }
            catch (Exception eax)
            {
                DraveRel.Core.Logger.Log(nameof(Handle_LoadRoleInfo), eax, AppLogLevel.Error);
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LeftBarButton.Clicked -= GoBack;
        }
        public async void Handle_Clicked(object sender, EventArgs e)
        {
            try
            {
                _vm.Loading = true;
                // The flag is held false while saving; the finally block sets it back to true.
                _vm.IsNextButtonDisable = false;
                var selectedRoles = new List<RoleExperience>();
                // With no groups at all nothing is saved and no alert is shown; only the finally
                // block runs.
                if (_vm.ListRole != null && _vm.ListRole.Count() > 0)
                {
                    // Each ApplicableRoles item holds two roles, the plain fields and the Odd
                    // fields, so one item adds zero, one or two entries. Example: levels 2 and -1
                    // add only the first role.
                    foreach (GroupedList roleCategoryData in _vm.ListRole)
                    {
                        foreach (ApplicableRoles item in roleCategoryData.Items)
                        {
                            // A level of -1 marks an unselected role, as set in
                            // Handle_CheckedChanged, so level 0 still counts as chosen.
                            if (item.RoleExperiencelevel >= 0)
                            {
                                selectedRoles.Add(new RoleExperience() { RoleId = item.RoleID, Name = item.RoleName, ExperienceLevelId = item.RoleExperiencelevel, RoleCategoryId = item.RoleCategoryId });
                            }
                            if (item.RoleExperiencelevelOdd >= 0)
                            {
                                selectedRoles.Add(new RoleExperience() { RoleId = item.RoleIDOdd, Name = item.RoleNameOdd, ExperienceLevelId = item.RoleExperiencelevelOdd, RoleCategoryId = item.RoleCategoryIdOdd });
                            }
                        }
                    }

                    if (_isRegistration)
                    {
                        if (selectedRoles.Count > 0)
                        {
                            _vm.SaveRegistrationRoleDataToProfileBusiness(_isRegistration, selectedRoles);
                            TrackUserForRegistration();

                            // The analytics event is sent only on the registration path, after the
                            // roles are handed to the view model.
                            BaseView.LogAnalyticsEvents("select_roles", new Dictionary<string, string>() {
                           { "phone_number", ProfileService.Instance().GetPhoneNo() },
                           { "email_id", ProfileService.Instance().GetEmail() } });
                            // Registration goes on to photo upload in the registration flow
                            // instead of returning.
                            await NavigateToNextPage(new UploadPhoto(EventFlow.Registration, null));
                        }
                        else
                        {
                            await DisplayAlert(string.Empty, Localize.GetString("res_cand_profile_atleastOne_job"), Localize.GetString("res_can_ok"));
                        }
                    }
                    else
                    {
                        if (selectedRoles.Count > 0)
                        {
                            // The update is awaited, so the page leaves only if it finished
                            // without throwing.
                            await _vm.UpdateRoleExperienceDetails(_isRegistration, selectedRoles);
                            await NavigateBackToPreviousPage();
                        }
                        else
                        {
                            await DisplayAlert(string.Empty, Localize.GetString("res_cand_profile_atleastOne_job"), Localize.GetString("res_can_ok"));
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                await this.HandleExceptionAlert(exe, false, ErrorInducedIn.User); //Common code to handle exception
                DraveRel.Core.Logger.Log("Handle Next Button click", exe, AppLogLevel.Error, ErrorInducedIn.User);
                // Setting the flag here is repeated by the finally block below.
                _vm.IsNextButtonDisable = true;
            }
            finally
            {
                // Runs after success, alert or failure, so the flag always ends true and Loading
                // always ends false.
                _vm.IsNextButtonDisable = true;
                _vm.Loading = false;
            }
        }
        public async void GoBack(object sender, EventArgs e)
        {
          await  Back();
        }

        private async Task Back()
        {
            try
            {
                // When CheckSaveChanges is true, the user must press OK to leave; Cancel keeps the
                // page open.
                if (_vm.CheckSaveChanges(_isRegistration))
                {
                    var isOkButtonClicked = await DisplayAlert("", Localize.GetString("res_select_role_profile_msg_text_header"), Localize.GetString("res_can_chat_erroralertOk"),Localize.GetString("res_cand_profilephoto_cancelBtn"));

                    if (isOkButtonClicked)
                    {
                        await NavigateBackToPreviousPage();
                    }
                }
                else
                {
                    await NavigateBackToPreviousPage();
                }
            }
            catch (Exception exe)
            {
                Logger.Log(nameof(AddRole) + "_Back", exe, AppLogLevel.Error, ErrorInducedIn.Navigation);

            }
        }

        /// <summary>
        /// Raised by a row control when its experience choice changes; ExperienceIndex is a
        /// position in that role's RoleExperience list from CandidateRoles.
        /// </summary>
        private void Handle_CheckedChanged(object sender, EventArgs<bool> e)
        {
            try
            {
                if (sender != null)
                {
                    var customCandidateAddRolesControl = sender as CandidateAddRoles;
                    if (customCandidateAddRolesControl != null)
                    {
                        if (customCandidateAddRolesControl.ExperienceIndex >= 0)
                        {
                            // Looks the role up first by category id and then by role id in the
                            // view model's CandidateRoles.
                            var role = _vm.CandidateRoles.Find(m => m.RoleCategory == customCandidateAddRolesControl.RoleCategoryId).RoleDetails.Find(Id => Id.RoleId == customCandidateAddRolesControl.RoleId);
                            // The index is checked against the list size, so an index past the end
                            // leaves the text and level as they were. Example: index 2 with three
                            // levels writes the third level's name and id.
                            if ((role != null) && (role.RoleExperience != null) && (role.RoleExperience.Count > 0) && role.RoleExperience.Count > customCandidateAddRolesControl.ExperienceIndex)
                            {
                                customCandidateAddRolesControl.RoleExperienceText.Text = role.RoleExperience[customCandidateAddRolesControl.ExperienceIndex].Name;
                                customCandidateAddRolesControl.RoleExperiencelevel = role.RoleExperience[customCandidateAddRolesControl.ExperienceIndex].ExperienceLevelId;
                            }
                        }
                        else
                        {
                            // A negative index clears the choice to placeholder text and level -1,
                            // which Handle_Clicked then skips.
                            customCandidateAddRolesControl.RoleExperienceText.Text = Localize.GetString("res_cand_profile_bankAccountDetails_pickerSelect", string.Empty);
                            customCandidateAddRolesControl.RoleExperiencelevel = -1;
                        }
                        // The button flag is worked out again after every change.
                        _vm.IsNextButtonDisable = _vm.CheckSaveChanges(_isRegistration);
                    }
                }
            }
            catch (Exception exe)
            {
                Logger.Log(nameof(Handle_CheckedChanged), exe, AppLogLevel.Error, ErrorInducedIn.User);
            }
        }

        /// <summary>
        /// Returning true stops the platform from popping the page itself; Back, which is started
        /// without being awaited, decides whether to leave.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Back();
            return true;
        }
    }
}
