namespace DraveRel
{
    /// <summary>
    /// App-wide values: the unit of distance of the selected country (the data service sets it),
    /// the settings key of the candidate id, and the Configuration flags a job link or push sets.
    /// </summary>
    public static class Constants
    {
        public static string UnitOfDistance = "KM";
        public const string CandidateId = "candidateId";
        public const string IsDeepLinkWithSpecificJobOrderID = nameof(IsDeepLinkWithSpecificJobOrderID);
        public const string IsNotificationWithSpecificJobID = nameof(IsNotificationWithSpecificJobID);
    }
}
