/*
 * Builds a three-level tree of enrollment sources. EnrollmentSourceModel holds countries, each
 * ContryWiseEnrollmentSource holds entries per language, and each LanguageWiseEnrollmentSource
 * holds EnrollmentLeadSource items. Every constructor creates an empty list, so a new node can be
 * added to without a null check. The setters store whatever list they are given, including null,
 * so any code that assigns a list must keep it non-null if readers further down expect one.
 */
using System.Collections.Generic;

namespace DraveRel.Models
{
    public class EnrollmentSourceModel
    {
        private List<ContryWiseEnrollmentSource> countries;

        public EnrollmentSourceModel()
        {
            countries = new List<ContryWiseEnrollmentSource>();
        }

        public List<ContryWiseEnrollmentSource> Countries
        {
            get => countries;
            set => countries = value;
        }
    }

    public class ContryWiseEnrollmentSource
    {
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string countryCode = string.Empty;

        private List<LanguageWiseEnrollmentSource> languageWiseEnrollmentSources;

        public ContryWiseEnrollmentSource()
        {
            languageWiseEnrollmentSources = new List<LanguageWiseEnrollmentSource>();
        }

        public string CountryCode
        {
            get => countryCode;
            set => countryCode = value;
        }

        public List<LanguageWiseEnrollmentSource> LanguageWiseEnrollmentSources
        {
            get => languageWiseEnrollmentSources;
            set => languageWiseEnrollmentSources = value;
        }
    }

    public class LanguageWiseEnrollmentSource
    {

        /// <summary>
        /// Stays 0 until it is set.
        /// </summary>
        private int languageID;

        private List<EnrollmentLeadSource> enrollmentSources;

        public LanguageWiseEnrollmentSource()
        {
            enrollmentSources = new List<EnrollmentLeadSource>();
        }

        public int LanguageID
        {
            get => languageID;
            set => languageID = value;
        }

        public List<EnrollmentLeadSource> EnrollmentSources
         {
            get => enrollmentSources;
            set => enrollmentSources = value;
        }
    }
}
