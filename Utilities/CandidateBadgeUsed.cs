/*
 * Defines device platforms and the badge a candidate used; the badge numbers differ from
 * BadgeType's.
 */
namespace DraveRel.Utilities
{
    public enum DeviceType
    {
        IOS = 1,
        ANDROID = 2,
        /// <summary>
        /// Aliases share values, so Android equals ANDROID (2).
        /// </summary>
        Android = ANDROID,
        iOS = IOS
    }
    public enum CandidateBadgeUsed
    {
        Interviewed = 0,
        Private = 1,
        SolrevelVerified = 2,
        BeltaroVerified = 3,
        None = 4
    }
}
