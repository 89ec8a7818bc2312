/*
 * Wraps a list of grouped shift models as shiftDetails for a plan-shift request.
 */
using Core.SharedModel;
using System.Collections.Generic;

namespace DraveRel.Models
{
    public class PlanShiftOpenOrderRequest
    {
        public List<GroupedShiftModel> shiftDetails { get; set; }
    }
}
