/*
 * Request shapes for updating role experience: a wrapper list of RoleExperiance entries, each
 * holding a designation, role id, experience level and currency code.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Utilities;

namespace DraveRel
{
    public class CandidateRoleUpdateExperience
    {
        public List<RoleExperiance> roleCollections { get; set; }
    }
    public class RoleExperiance
    {
        public string designation { get; set; }
        public int roleId { get; set; }
        public int experienceLevel { get; set; }
        public string isoCurrencyCode { get; set; }
    }
}
