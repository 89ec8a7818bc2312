/*
 * Returns the candidate's roles and the role categories, each category listing its RoleDetail
 * entries, plus two flags tied to experience level increases and decreases.
 */
using System.Collections.Generic;
using Core.Base;
using DraveRel.Candidate.Models;

namespace DraveRel.Candidate.ServiceModels
{
    public class RoleResponse : BaseResponse
    {
        public List<CandidateRoles> rolesList { get; set; }

        public List<CategoryList> CategoryList { get; set; }
        public bool VerificationStatusChangeonExperieneceLevelIncrement { get; set; }
        public bool VerificationStatusChangeonExperieneceLevelDecrement { get; set; }

    }

    public class CategoryList : BaseResponse
    {
        public int RoleCategory { get; set; }
        public string categoryName { get; set; }
        /// <summary>
        /// global::RoleDetail names a RoleDetail type in the global namespace, not one nested under
        /// DraveRel.
        /// </summary>
        public List<global::RoleDetail> RoleDetails { get; set; }
    }
}
