/*
 * A role category's id, name and description, with its role details and a count of selected roles;
 * SelectedRoleCount is set on its own and not derived from RoleDetails.
 */
using System;
using System.Collections.Generic;

namespace DraveRel.Candidate.Models
{
    public class AddCategoryRoleModel
    {
        public int RoleCategory { get; set; }
        public String CategoryName { get; set; }
        public String Description { get; set; }
        public int SelectedRoleCount { get; set; }
        public List<RoleDetail> RoleDetails { get; set; }
    }
}
