namespace DraveRel.Models
{
    /// <summary>
    /// One "how did you hear about us" source, with its name in the app's language.
    /// </summary>
    public class EnrollmentLeadSource
    {
        public EnrollmentLeadSource(int sourceID, string sourceName, string localizedSourceName)
        {
            SourceID = sourceID;
            SourceName = sourceName;
            LocalizedSourceName = localizedSourceName;
        }

        public int SourceID { get; set; }
        public string SourceName { get; set; }
        public string LocalizedSourceName { get; set; }
    }
}
