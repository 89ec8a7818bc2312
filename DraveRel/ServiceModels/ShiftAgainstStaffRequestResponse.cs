/*
 * Adds grouped shift models from Core.SharedModel to the BaseResponse fields.
 */
using System.Collections.Generic;
using Core.Base;
using Core.SharedModel;

namespace DraveRel.ServiceModels
{
    public class ShiftAgainstStaffRequestResponse : BaseResponse
    {
        public List<GroupedShiftModel> shifts { get; set; }
    }
}
