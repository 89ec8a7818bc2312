/*
 * Pairs a candidate id with a list of role id and experience level entries, with no behavior.
 */
using System.Collections.Generic;

namespace DraveRel
{
    public class CandidateRoleExperience
    {
        public int candidateID { get; set; }
        public List<RoleCollection> RoleCollection { get; set; }
    }
    public class RoleCollection
    {
        public int RoleId { get; set; }
        public int ExperienceLevel { get; set; }
    }
}
