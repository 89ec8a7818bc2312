/*
 * Builds the data for a screen where a candidate picks roles and an experience level for each, and
 * saves the choices. GetAllListData reads the saved category and role list from DataService.
 * Outside registration, it first marks and reorders the roles the profile already holds. It then
 * packs each category's roles two per row into ApplicableRoles items, the first role in the Odd
 * fields and the second in the plain fields, and groups them under upper-cased headers in
 * ListRole. CheckSaveChanges compares those rows with the profile's current roles, and the save
 * methods push the chosen role and experience pairs into ProfileService.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Core;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Candidate.Models;
using DraveRel.UI.Controls;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels {
    public class AddRoleVM : BaseViewModel {

        /// <summary>
        /// Category list last loaded by GetAllListData. CheckData only asks DataService to fetch
        /// while this is null or empty.
        /// </summary>
        private List<AddCategoryRoleModel> candidateRoles = new List<AddCategoryRoleModel>();
        private ObservableCollection<ApplicableRoles> roles = new ObservableCollection<ApplicableRoles>();
        private ObservableCollection<GroupedList> listRole = new ObservableCollection<GroupedList>();

        private bool isNextButtonDisable;

        private bool loading;
        public bool Loading {
            get => loading;
            set {
                loading = value;
                OnPropertyChanged(nameof(Loading));
            }
        }

        public ObservableCollection<ApplicableRoles> Roles {
            get => roles;
            set {
                if (roles != value) {
                    roles = value;
                    OnPropertyChanged("Roles");
                }
            }
        }

        /// <summary>
        /// Grouped rows bound by the view. GetAllListData replaces the whole collection and
        /// CheckSaveChanges reads it. The setter raises the change notice only when a different
        /// collection instance is assigned.
        /// </summary>
        public ObservableCollection<GroupedList> ListRole {
            get => listRole;
            set {
                if (listRole != value) {
                    listRole = value;
                    OnPropertyChanged("ListRole");
                }
            }
        }

        public List<AddCategoryRoleModel> CandidateRoles {
            get => candidateRoles;
            set {
                if (candidateRoles != value) {
                    candidateRoles = value;
                    OnPropertyChanged("CandidateRoles");
                }
            }
        }

        public bool IsNextButtonDisable {
            get { return isNextButtonDisable; }
            set {
                if (isNextButtonDisable != value) {
                    isNextButtonDisable = value;
                    OnPropertyChanged("IsNextButtonDisable");
                }
            }
        }

        /// <summary>
        /// Asks DataService to load categories and roles only when none are held yet. The result is
        /// not read here; GetAllListData picks up the saved list later through GetSaveRoleList.
        /// </summary>
        internal async System.Threading.Tasks.Task CheckData() {
            if (candidateRoles == null || candidateRoles.Count == 0) {
                await DataService.Instance().GetCategoryRole(false);
            }
        }

        /// <summary>
        /// Reports that the add-role registration page was reached. Any failure is logged and
        /// swallowed, so tracking cannot stop the page from working.
        /// </summary>
        internal async System.Threading.Tasks.Task TrackUserForRegistration() {
            try {
                await ProfileService.Instance().TrackRegistration(RegistrationTrackPageEvents.RegistrationAddRole);
            } catch (Exception exc) {
                Logger.Log("TrackUserForRegistration", exc, AppLogLevel.Error, ErrorInducedIn.Client);
            }
        }

        /// <summary>
        /// Rebuilds ListRole from the saved role list. When roleId is above zero, it marks one role
        /// whose experience is reset to its first option and its minimum allowed level.
        /// roleCategoryId is not read. Any exception is logged, and ListRole keeps its previous
        /// value because it is only assigned at the end of the try block.
        /// </summary>
        public void GetAllListData(bool isRegistration, int roleId, int roleCategoryId) {
            try {
                var groupedList = new ObservableCollection<GroupedList>();
                candidateRoles = new List<AddCategoryRoleModel>();
                candidateRoles = DataService.Instance().GetSaveRoleList();

                // Outside registration, the profile's current roles are fetched and merged in. The
                // merge also sorts categories and roles so that selected ones come first.
                if (!isRegistration) {
                    List<CandidateRoles> selectedRoles = ProfileService.Instance().ProfileSelectedCandidateCategoryRole(candidateRoles);
                    candidateRoles = SetSelectedRoleInRoleList(candidateRoles, selectedRoles);
                }

                if (candidateRoles != null && candidateRoles.Count > 0) {
                    foreach (var allCandidateRoles in candidateRoles) {
                        var gp = default(GroupedList);
                        if (allCandidateRoles.RoleDetails.Count > 0) {
                            var roleCategory = new List<ApplicableRoles>();

                            // Steps two roles at a time because each ApplicableRoles is one row
                            // holding two roles. For example, with 5 roles i takes 0, 2 and 4,
                            // giving 3 rows. The last row fills only the Odd fields, because i + 1
                            // = 5 is not less than 5.
                            for (int i = 0; i < allCandidateRoles.RoleDetails.Count; i += 2) {
                                var candidateRole = new ApplicableRoles();
                                var roleDetails = allCandidateRoles.RoleDetails.ElementAt(i);
                                candidateRole.TitleTextOdd = roleDetails.RoleName.ToUpper();
                                candidateRole.RoleNameOdd = roleDetails.RoleName;
                                candidateRole.RoleIDOdd = roleDetails.RoleId;
                                candidateRole.RoleImageSelectedStateOdd = GetRoleImageFromUrl(roleDetails.HighLightImageUrl, true);
                                candidateRole.RoleImageNormalStateOdd = roleDetails.ImageUrl;
                                // Highest valid index into RoleExperience; for example, 4 options
                                // give 3.
                                candidateRole.RoleExpMaxCountOdd = roleDetails.RoleExperience.Count - 1;
                                candidateRole.RoleCategoryIdOdd = roleDetails.RoleCategoryId;
                                candidateRole.IsVisibilityOdd = true;
                                candidateRole.RoleExperiencelevelOdd = roleDetails.RoleExperienceLevel;
                                candidateRole.RoleExperienceIndexOdd = roleDetails.RoleExperienceIndex;
                                candidateRole.RoleExperienceTextOdd = roleDetails.RoleExperienceText;

                                // A role passed in by id starts at its first experience option
                                // instead of any level saved on it.
                                if (roleId > 0 && roleId == roleDetails.RoleId) {
                                    candidateRole.RoleExperienceIndexOdd = 0;
                                    candidateRole.RoleExperienceTextOdd = roleDetails.RoleExperience != null ? roleDetails.RoleExperience[0].Name : string.Empty;
                                    candidateRole.RoleExperiencelevelOdd = roleDetails.MinAllowedExperienceLevel;
                                }

                                // The second role of the pair goes into the fields without the Odd
                                // suffix. These fields stay at their defaults in the last row of a
                                // category with an odd number of roles.
                                if (i + 1 < allCandidateRoles.RoleDetails.Count) {
                                    roleDetails = allCandidateRoles.RoleDetails.ElementAt(i + 1);

                                    candidateRole.RoleID = roleDetails.RoleId;
                                    candidateRole.RoleName = roleDetails.RoleName;
                                    candidateRole.RoleCategoryId = allCandidateRoles.RoleCategory;
                                    candidateRole.TitleText = roleDetails.RoleName.ToUpper();
                                    candidateRole.ImageSelectedStateImg = GetRoleImageFromUrl(roleDetails.HighLightImageUrl, true);
                                    candidateRole.ImageNormalState = roleDetails.ImageUrl;
                                    candidateRole.RoleExpMaxCount = roleDetails.RoleExperience.Count - 1;
                                    candidateRole.RoleCategoryId = roleDetails.RoleCategoryId;
                                    candidateRole.IsVisibility = true;
                                    candidateRole.RoleExperiencelevel = roleDetails.RoleExperienceLevel;
                                    candidateRole.RoleExperienceIndex = roleDetails.RoleExperienceIndex;
                                    candidateRole.RoleExperienceText = roleDetails.RoleExperienceText;

                                    if (roleId > 0 && roleId == roleDetails.RoleId) {
                                        candidateRole.RoleExperienceIndex = 0;
                                        candidateRole.RoleExperienceText = roleDetails.RoleExperience != null ? roleDetails.RoleExperience[0].Name : string.Empty;
                                        candidateRole.RoleExperiencelevel = roleDetails.MinAllowedExperienceLevel;
                                    }
                                }
                                roleCategory.Add(candidateRole);
                            }

                            // A category yields a group only if it produced at least one row.
                            // Otherwise gp stays null and is skipped below, so empty categories
                            // never appear in ListRole.
                            if (roleCategory != null && roleCategory.Count > 0) {
                                gp = new GroupedList() {
                                    GroupHeader = allCandidateRoles.CategoryName.ToUpper(),
                                    Items = roleCategory
                                };
                            }
                        }

                        if (gp != null && gp.Count > 0) {
                            groupedList.Add(gp);
                        }
                    }
                }

                ListRole = groupedList;
            } catch (Exception exc) {
                Logger.Log("AddRoleVM", exc, AppLogLevel.Error, ErrorInducedIn.Client);
            }
        }

        /// <summary>
        /// Marks the roles the profile holds, changing the RoleDetail objects in place. Every role
        /// first gets level -1, index -1 and the localized prompt text. A role found in
        /// candidateSelectedRoles takes the id, name and index of the matching experience option
        /// when that option exists. It counts toward its category's SelectedRoleCount even when no
        /// option matches.
        /// </summary>
        private List<AddCategoryRoleModel> SetSelectedRoleInRoleList(List<AddCategoryRoleModel> addCategoryRoleModels, List<CandidateRoles> candidateSelectedRoles) {
            if (addCategoryRoleModels != null && addCategoryRoleModels.Count > 0) {
                foreach (var roleCat in addCategoryRoleModels) {
                    if (roleCat.RoleDetails != null && roleCat.RoleDetails.Count > 0) {
                        roleCat.SelectedRoleCount = 0;
                        foreach (var roleDetail in roleCat.RoleDetails) {
                            roleDetail.RoleExperienceLevel = -1;
                            roleDetail.RoleExperienceText = Localize.GetString("res_cand_profile_bankAccountDetails_pickerSelect", string.Empty);
                            roleDetail.RoleExperienceIndex = -1;

                            // Any guards Find, so currentRoleItem is never null inside this block.
                            if (candidateSelectedRoles != null && candidateSelectedRoles.Count > 0 && candidateSelectedRoles.Any(roleId => roleId.RoleID == roleDetail.RoleId)) {
                                var currentRoleItem = candidateSelectedRoles.Find(roleId => roleId.RoleID == roleDetail.RoleId);
                                var resultExpLevel = roleDetail.RoleExperience.Find(expId => expId.ExperienceLevelId == currentRoleItem.ExperienceLevelId);
                                if (resultExpLevel != null) {
                                    roleDetail.RoleExperienceLevel = resultExpLevel.ExperienceLevelId;
                                    roleDetail.RoleExperienceText = resultExpLevel.Name;
                                    roleDetail.RoleExperienceIndex = roleDetail.RoleExperience.IndexOf(resultExpLevel);
                                }
                                roleCat.SelectedRoleCount++;
                            }
                        }
                        // Roles with a chosen level sort ahead of the unselected ones at -1,
                        // higher levels first. OrderByDescending is stable, so roles with equal
                        // levels keep their incoming order.
                        roleCat.RoleDetails = roleCat.RoleDetails.OrderByDescending(ExpLevel => ExpLevel.RoleExperienceLevel).ToList();
                    }
                }
                // Categories with more selected roles move to the top. The result is a new list,
                // so callers use the returned value rather than the argument they passed.
                addCategoryRoleModels = addCategoryRoleModels.OrderByDescending(roleItem => roleItem.SelectedRoleCount).ToList();
            }
            return addCategoryRoleModels;
        }

        /// <summary>
        /// Resolves the highlighted or normal icon URL through Common.FormDefaultUrlIfNeeded,
        /// depending on isSelectedImage.
        /// </summary>
        private string GetRoleImageFromUrl(string imgUrl, bool isSelectedImage) {
            var url = isSelectedImage ? Common.FormDefaultUrlIfNeeded(imgUrl, RoleIconType.Highlight) : Common.FormDefaultUrlIfNeeded(imgUrl, RoleIconType.Normal);
            imgUrl = url;
            return url;
        }

        /// <summary>
        /// Stores the chosen (role id, experience level id) pairs and their count on
        /// ProfileService, after passing the full list to AddRoleExperienceListInBussiness. Nothing
        /// is sent to the server here; UpdateRoleExperienceDetails does that.
        /// </summary>
        public void SaveRegistrationRoleDataToProfileBusiness(bool isRegistration, List<RoleExperience> roleExperiences) {
            var selectedRoleDetails = new List<KeyValuePair<int, int>>();
            foreach (var each in roleExperiences) {
                selectedRoleDetails.Add(new KeyValuePair<int, int>(each.RoleId, each.ExperienceLevelId));
            }

            AddRoleExperienceListInBussiness(isRegistration, roleExperiences);
            
            ProfileService.Instance().CandidateRoles = selectedRoleDetails;
            ProfileService.Instance().SelectedRoleCount = selectedRoleDetails.Count;
        }

        /// <summary>
        /// During registration the list is stored as given. Otherwise each chosen role is rebuilt
        /// from DataService.CandidateCategoryRolesList as a category model holding only that role
        /// and only its chosen experience level. The result goes to UpdateRolesList, and
        /// IsRolesUpdated is raised.
        /// </summary>
        private void AddRoleExperienceListInBussiness(bool isRegistration, List<RoleExperience> roleExperiences) {
            if (isRegistration) {
                ProfileService.Instance().RegistrationRoleDetails = roleExperiences;
            }
            else {
                var roleDetailsList = new List<AddCategoryRoleModel>();

                foreach (RoleExperience roleExperience in roleExperiences) {
                    // Matches by category id. If no cached category or role matches a chosen
                    // entry, that entry adds nothing to the list.
                    foreach (var roleCategories in DataService.CandidateCategoryRolesList.Where(t => t.RoleCategory == roleExperience.RoleCategoryId)) {
                        var roleDetailObj = new AddCategoryRoleModel() {
                            CategoryName = roleCategories.CategoryName,
                            Description = roleCategories.Description,
                            RoleCategory = roleCategories.RoleCategory,
                            RoleDetails = new List<RoleDetail>()
                        };

                        foreach (var role in roleCategories.RoleDetails.Where(r => r.RoleId == roleExperience.RoleId)) {
                            var roleDetail = new RoleDetail() {
                                Description = role.Description,
                                HighLightImageUrl = role.HighLightImageUrl,
                                ImageUrl = role.ImageUrl,
                                MaxAllowedExperienceLevel = role.MaxAllowedExperienceLevel,
                                MinAllowedExperienceLevel = role.MinAllowedExperienceLevel,
                                RoleCategoryId = roleCategories.RoleCategory,
                                RoleId = role.RoleId,
                                RoleName = role.RoleName,
                                RoleStatus = 1,
                            };
                            roleDetailObj.RoleDetails.Add(roleDetail);

                            roleDetail.RoleExperience = new List<RoleExperience>();
                            // Copies only the experience option whose id matches the chosen level,
                            // so each rebuilt role normally carries one RoleExperience.
                            foreach (var exp in role.RoleExperience.Where(e => e.ExperienceLevelId == roleExperience.ExperienceLevelId)) {
                                var temp = new RoleExperience() {
                                    DefaultWage = exp.DefaultWage,
                                    Description = exp.Description,
                                    ExperienceLevelId = exp.ExperienceLevelId,
                                    MinWage = exp.MinWage,
                                    Name = exp.Name,
                                    RoleCategoryId = roleCategories.RoleCategory,
                                    RoleId = role.RoleId,
                                    SelectedExperience = exp.ExperienceLevelId
                                };
                                roleDetail.RoleExperience.Add(temp);
                            }
                            // Added once per matching role, so two chosen roles in the same
                            // category produce two separate category entries, each with one role.
                            roleDetailsList.Add(roleDetailObj);
                        }
                    }
                }

                ProfileService.Instance().UpdateRolesList(roleDetailsList);
                // Setting IsRoleUpdate to recalculate the pay rate range for updated role(s)/experience level(s)
                ProfileService.Instance().IsRolesUpdated = true;
            }
        }

        /// <summary>
        /// Sends the chosen pairs to the server first. It then updates the local ProfileService
        /// state in the same way saving does, and reloads the profile. If the server call throws,
        /// the local state is left unchanged and the exception reaches the caller.
        /// </summary>
        public async System.Threading.Tasks.Task UpdateRoleExperienceDetails(bool isRegistration, List<RoleExperience> roleExperiences) {
            var selectedRoleDetails = new List<RoleCollection>();
            foreach (var roleExperience in roleExperiences) {
                var roleCollection = new RoleCollection() {
                    ExperienceLevel = roleExperience.ExperienceLevelId,
                    RoleId = roleExperience.RoleId
                };
                selectedRoleDetails.Add(roleCollection);
            }

            await ProfileService.Instance().UpdateRoleExperienceDetails(selectedRoleDetails);

            AddRoleExperienceListInBussiness(isRegistration, roleExperiences);

            // Explictly calling to get the pay rate range(s) refreshed during 'update roles/exp level' action
            await ProfileService.Instance().GetProfileDetails();
        }

        /// <summary>
        /// Reports whether the user picked anything worth saving. In registration, any row side
        /// with a level above zero counts. Otherwise each side of each row is compared with the
        /// profile's current roles. A held role whose level differs counts as a change, and so does
        /// a role not held that now has a level above zero.
        /// </summary>
        public bool CheckSaveChanges(bool isRegistration) {
            var isChangesMade = false;
            if (isRegistration) {
                foreach (GroupedList l in ListRole) {
                    foreach (ApplicableRoles roleItem in l.Items) {
                        if (roleItem.RoleExperiencelevel > 0) {
                            isChangesMade = true;
                            break;
                        }
                        if (roleItem.RoleExperiencelevelOdd > 0) {
                            isChangesMade = true;
                            break;
                        }
                    }
                    if (isChangesMade)
                        break;
                }
            }
            else {
                var roleCategories = DataService.Instance().GetSaveRoleList();
                var selectedRoles = ProfileService.Instance().ProfileSelectedCandidateCategoryRole(roleCategories);

                if (selectedRoles != null && ListRole != null) {
                    foreach (GroupedList rl in ListRole) {
                        foreach (ApplicableRoles roleItem in rl.Items) {
                            if (roleItem != null) {
                                // Find is only reached after Any has confirmed a match, so its
                                // result is not null when ExperienceLevelId is read.
                                if (selectedRoles.Any(Id => Id.RoleID == roleItem.RoleID) && selectedRoles.Find(Id => Id.RoleID == roleItem.RoleID).ExperienceLevelId != roleItem.RoleExperiencelevel) {
                                    isChangesMade = true;
                                    break;
                                }
                                if (selectedRoles.Any(Id => Id.RoleID == roleItem.RoleIDOdd) && selectedRoles.Find(Id => Id.RoleID == roleItem.RoleIDOdd).ExperienceLevelId != roleItem.RoleExperiencelevelOdd) {
                                    isChangesMade = true;
                                    break;
                                }
                                // This assigns rather than ORs. An earlier true is never
                                // overwritten, because every true result breaks out of both loops
                                // at once.
                                isChangesMade = (!selectedRoles.Any(Id => Id.RoleID == roleItem.RoleID) && roleItem.RoleExperiencelevel > 0) || 
                                                (!selectedRoles.Any(Id => Id.RoleID == roleItem.RoleIDOdd) && roleItem.RoleExperiencelevelOdd > 0);

                                if (isChangesMade)
                                    break;
                            }
                        }
                        if (isChangesMade)
                            break;
                    }
                }
            }
            return isChangesMade;
        }
    }
}
