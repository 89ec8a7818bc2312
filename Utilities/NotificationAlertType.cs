namespace DraveRel.Utilities
{
    /// <summary>
    /// Notification alert type
    /// </summary>
    public static class NotificationAlertType
    {
        /// <summary>
        /// JobOffer, Value assigned to Notification Alert Type Job offer for candidate job offer
        /// </summary>
        public const string JOB_OFFER = "JobOffer";

        /// <summary>
        /// ContractLanguage, Value assigned to Notification Alert Type Contract language for candidate language details 
        /// </summary>
        public const string CONTRACTLANGUAGE = "ContractLanguage";

        /// <summary>
        /// CommunicationLanguage, Value assigned to Notification Alert Type Communication language for candidate language details 
        /// </summary>
        public const string COMMUNICATIONLANGUAGE = "CommunicationLanguage";

        /// <summary>
        /// Hired, Value assigned to Notification Alert Type Hired or rejected for client
        /// </summary>
        public const string HIRED_OFFER = "";

    }
}
