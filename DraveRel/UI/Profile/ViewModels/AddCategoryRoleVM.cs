/*
 * Builds the bindable list of role categories for a profile screen and exposes it through
 * CategoryRole, with a Loading flag that raises change notification on every set.
 * GetCategoryRoleData fetches categories from DataService, starts with a localized entry whose
 * CategoryId is 0, then adds one entry per category. In registration mode only categories that
 * still have a role with status 0 are listed. Otherwise every category is listed, then those the
 * candidate's profile fully covers with status 1 are removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Utilities;

namespace DraveRel.UI.Profile.ViewModels
{
    public class AddCategoryRoleVM : BaseViewModel
    {
        ObservableCollection<AddCategoryRoleList> categoryRole;
        /// <summary>
        /// Holds the raw service result from the latest GetCategoryRoleData call.
        /// </summary>
        List<DraveRel.Candidate.Models.AddCategoryRoleModel> CategoryRoleList;
        private bool loading;
        public AddCategoryRoleVM()
        {

        }
        public ObservableCollection<AddCategoryRoleList> CategoryRole
        {
            get { return categoryRole; }
            set
            {
                // Notification fires only when a different collection instance is assigned, so
                // adding or removing items relies on the collection's own events.
                if (categoryRole != value)
                {
                    categoryRole = value;
                    OnPropertyChanged("CategoryRole");
                }
            }
        }
        public bool Loading
        {
            get { return loading; }
            set
            {
                loading = value;
                OnPropertyChanged("Loading");
            }
        }
        /// <summary>
        /// Being async void, callers cannot await it. CategoryRole is replaced with an empty
        /// collection before the await, so bound views show it filling in afterwards.
        /// </summary>
        public async void GetCategoryRoleData(bool ISREGISTRATION)
        {
            try
            {
                CategoryRoleList = new List<AddCategoryRoleModel>();
                CategoryRole = new ObservableCollection<AddCategoryRoleList>();
                CategoryRoleList = await DataService.Instance().GetCategoryRole(false);
                if (CategoryRoleList.Count > 0)
                {
                    if (ISREGISTRATION)
                    {
                        CategoryRole.Add(new AddCategoryRoleList() { CategoryName = Localize.GetString("res_can_profile_roles_selected_all"), CategoryId = 0 });
                        foreach (var item in CategoryRoleList)
                        {
                            // A category whose roles have statuses 1, 0 and 1 is listed; one with
                            // all roles at 1 is skipped.
                            if (item.RoleDetails.Any(x => x.RoleStatus == 0))
                            {
                                AddCategoryRoleList category = new AddCategoryRoleList();
                                category.CategoryName = item.CategoryName;
                                category.CategoryId = item.RoleCategory;
                                CategoryRole.Add(category);
                            }
                        }
                    }
                    else
                    {
                        List<RoleCategory> LstTemp = ProfileService.Instance().ProfileCandidateCategoryRole(null);
                        CategoryRole.Add(new AddCategoryRoleList() { CategoryName = Localize.GetString("res_can_profile_roles_selected_all"), CategoryId = 0 });
                        foreach (var item in CategoryRoleList)
                        {
                            AddCategoryRoleList category = new AddCategoryRoleList();
                            category.CategoryName = item.CategoryName;
                            category.CategoryId = item.RoleCategory;
                            CategoryRole.Add(category);
                        }
                        foreach (var catRole in LstTemp)
                        {
                            // Removal needs equal role counts and all statuses at 1. For example,
                            // three roles in both lists, all at 1, are removed, but two of three
                            // stay.
                            if (CategoryRoleList.Where(c => c.RoleCategory == catRole.roleCategory).FirstOrDefault().RoleDetails.Count() == catRole.roleDetails.Count())
                            {
                                if (catRole.roleDetails.All(x => x.RoleStatus == 1))
                                {
                                    // Single expects exactly one listed entry with this category
                                    // id.
                                    CategoryRole.Remove(CategoryRole.Single(s => s.CategoryId == catRole.roleCategory));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so CategoryRole keeps whatever entries were
                // added before the failure.
                Logger.Log("AddCategoryRole", ex);
            }
        }
    }
}
