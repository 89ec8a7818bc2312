namespace DraveRel
{
    /// <summary>Values of the user's country that the pages read; DataService sets them when the country loads.</summary>
    public static class Constants
    {
        /// <summary>"KM" or the miles unit of the country; "KM" until the country is known.</summary>
        public static string UnitOfDistance = "KM";
    }
}
