namespace Core.Base
{
    /// <summary>
    /// Names the job offer screens give their analytics events.
    /// </summary>
    public static class EventInfo
    {
        /// <summary>
        /// The page id an analytics event is queued under.
        /// </summary>
        public static class AnaliticTypeEvent
        {
            public const string JobOffer = "JobOffer";
        }

        /// <summary>
        /// What happened on the page, written after the page's name in the event's text.
        /// </summary>
        public enum EventTag
        {
            Viewed
        }
    }
}
