/*
 * Adds a list of tag definition ids, as strings, to the BaseResponse fields.
 */
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.ServiceModels
{
    public class PendingJobComplianceResponse : BaseResponse
    {
        public List<string> tagDefinitionIds { get; set; }
    }
}
