namespace DraveRel.Utilities
{
    public static class UtilMethods
    {
        /// <summary>
        /// Turns a country's configured date format (such as "DD MMM YYYY") into a .NET format
        /// string; with none configured, day, short month and year.
        /// </summary>
        public static string ConvertDateToFormat_DateFormat_dd_MMM_yyyy(this string configFormat)
        {
            return string.IsNullOrEmpty(configFormat) ? "dd MMM yyyy" : configFormat.Replace('D', 'd').Replace('Y', 'y');
        }

        /// <summary>
        /// As above, with dashes when none is configured.
        /// </summary>
        public static string ConvertDateToFormat_DateFormat_dd_MMM_yyyy_formatone(this string configFormat)
        {
            return string.IsNullOrEmpty(configFormat) ? "dd-MMM-yyyy" : configFormat.ConvertDateToFormat_DateFormat_dd_MMM_yyyy();
        }

        /// <summary>
        /// As above, with day, month number and year when none is configured.
        /// </summary>
        public static string ConvertDateToFormat_DateFormat_dd_MM_yyyy(this string configFormat)
        {
            return string.IsNullOrEmpty(configFormat) ? "dd/MM/yyyy" : configFormat.ConvertDateToFormat_DateFormat_dd_MMM_yyyy();
        }
    }
}
