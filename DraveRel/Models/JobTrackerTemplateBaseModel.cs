
/*
 * Bundles a tracker action and its status, whether an animation is visible and which kind, and a
 * break id.
 */
namespace DraveRel.Models
{
    public class JobTrackerTemplateBaseModel
    {
        public YouTrackerActionType ActionType { get; set; }

        public YouTrackerStatus TrackerStatus { get; set; }

        public bool IsAnimationVisible { get; set; }

        public JobTrackerAnimationType AnimationType { get; set; }

        public int BreakId { get; set; }
    }
}
