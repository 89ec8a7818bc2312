namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// The serviceName of each entry of a country's domainDetails; the data service takes each back
    /// end's address from the entry with that name.
    /// </summary>
    public static class ServiceNameCase
    {
        public const string PROFILE = "PROFILE";
        public const string ORDER = "ORDER";
        public const string JOB = "JOB";
        public const string ASSIGNMENT = "ASSIGNMENT";
        public const string NOTIFICATION = "NOTIFICATION";
        public const string CLIENT_LOGGING = "CLIENT_LOGGING";
        public const string CHAT = "CHAT";
        public const string COMET = "COMET";
    }
}
