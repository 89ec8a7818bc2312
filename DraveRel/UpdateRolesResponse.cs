/*
 * Response that adds a list of role ids to the BaseResponse fields.
 */
using Core.Base;
using System.Collections.Generic;

namespace DraveRel
{
    public class UpdateRolesResponse : BaseResponse
    {
        public List<int> roleIds { get; set; }
    }
}
