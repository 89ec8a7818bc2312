/*
 * Loads one role's description and the meaning of each of its experience levels from DataService
 * into two observable properties that a view binds to.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Base;
using DraveRel.Candidate.Business;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>A role's description and what each of its experience levels means.</summary>
    public class ShowExperienceDetailsInfoVM : BaseViewModel
    {
        private string roleDescription;
        private List<RoleExperience> experienceList = new List<RoleExperience>();

        public string RoleDescription
        {
            get => roleDescription;
            set => SetObservableProperty(ref roleDescription, value);
        }

        public List<RoleExperience> ExperienceList
        {
            get => experienceList;
            set => SetObservableProperty(ref experienceList, value);
        }

        /// <summary>Reads the role from the loaded role categories.</summary>
        public void GetSelectedRoleData(int roleId, int roleCategoryId)
        {
            // Only the first matching role is used, and any others are ignored.
            var role = DataService.Instance().GetEditedRoleWiseExperienceList(roleId, roleCategoryId).FirstOrDefault();
            // With no match, both properties keep their earlier values: initially a null
            // description and an empty list.
            if (role == null)
                return;
            RoleDescription = role.RoleDescription;
            // A null experience list becomes an empty one, so the view never binds to null.
            ExperienceList = role.RoleExperience ?? new List<RoleExperience>();
        }
    }
}
