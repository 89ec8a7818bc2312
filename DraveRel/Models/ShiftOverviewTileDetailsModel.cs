/*
 * Carries what one shift overview tile shows: planned and actual start and end times, each of
 * which may be null, a planned break length, a paid meal break flag, and the tile's state and type
 * from ShiftOverviewTile, plus a JobTrackerTemplateBaseModel held as OriginalDetails.
 */
using DraveRel.UI.Controls;
using System;

namespace DraveRel.Models
{
    public class ShiftOverviewTileDetailsModel
    {
        public DateTime? ActualActionEndTime { get; set; }

        public DateTime? ActualActionStartTime { get; set; }

        public int Id { get; set; }

        public bool IsPaidMealBreak { get; set; }

        public JobTrackerTemplateBaseModel OriginalDetails { get; set; }

        public DateTime? PlannedActionEndTime { get; set; }

        public DateTime? PlannedActionStartTime { get; set; }

        public int PlannedBreakDuration { get; set; }

        public ShiftOverviewTile.ShiftOverviewTileStateEnum TileState { get; set; }

        public ShiftOverviewTile.TileTypeEnum TileType { get; set; }
    }
}
