/*
 * Response that nests enrollment lead sources three levels deep: by country code, then by language
 * id, then each source with its id, plain name and localized name. Finding a source therefore
 * means matching the country code first and then the languageId.
 */
using System.Collections.Generic;
using Core.Base;
namespace DraveRel.ServiceModels
{
    public class EnrollmentSourceResponse : BaseResponse
    {
        public List<EnrollmentSource> enrollmentSources { get; set; }
    }
    public class EnrollmentSource
    {
        public string countryCode { get; set; }
        public List<Language> languages { get; set; }
    }

    public class Language
    {
        public int languageId { get; set; }
        public List<LeadSource> leadSource { get; set; }
    }

    public class LeadSource
    {
        public int sourceId { get; set; }
        public string localizedSourceName { get; set; }
        public string sourceName { get; set; }
    }
}
