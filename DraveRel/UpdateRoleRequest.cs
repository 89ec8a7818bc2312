/*
 * Request body listing roles to update. Each UpdateRoleDetails entry carries a role id,
 * designation, experience level and ISO currency code.
 */
using System.Collections.Generic;

namespace DraveRel
{
    public class UpdateRoleRequest
    {
        public List<UpdateRoleDetails> roleIDList { get; set; }
    }

    public class UpdateRoleDetails
    {
        public int roleId { get; set; }

        public string designation { get; set; }

        public int experienceLevel { get; set; }

        public string isoCurrencyCode { get; set; }
    }
}
