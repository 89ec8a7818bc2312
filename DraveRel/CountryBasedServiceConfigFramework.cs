/*
 * Describes per-country configuration as nested data classes: countries hold class entries, and
 * each entry lists named, typed properties stored as text. A single shared holder keeps one
 * country. After updateCountryDetailsInFramework stores it, GetConfigScreenDetails matches a given
 * object's runtime class name against that country's entries.
 */
using System;
using System.Collections.Generic;

namespace DraveRel
{
    public class RootServiceObject
    {
        public CountryServiceConfig CountryConfig { get; set; }
    }

    public class CountryServiceConfig
    {
        public List<ServiceCountryDetail> CountryDetails { get; set; }
    }

    public class ServiceCountryDetail
    {
        public string CountryCode { get; set; }

        public List<ClassDetail> ClassDetails { get; set; }
    }

    public class ClassDetail
    {
        public string ClassName { get; set; }

        public List<Property> Properties { get; set; }
    }

    public class Property
    {
        public string PropertyName { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Value is kept as text and Type is stored beside it. Nothing here converts between them.
        /// </summary>
        public string Value { get; set; }
    }

    public class CountryBasedServiceConfigFramework
    {
        ServiceCountryDetail CountryDetail;
        static CountryBasedServiceConfigFramework SingletonInstance;
        /// <summary>
        /// The constructor is private, so Instance() is the only way to get this object.
        /// </summary>
        private CountryBasedServiceConfigFramework()
        {

        }

        public static CountryBasedServiceConfigFramework Instance()
        {
            if(SingletonInstance == null)
            {
                SingletonInstance = new CountryBasedServiceConfigFramework();
            }

            return SingletonInstance;
        }

        public void updateCountryDetailsInFramework(ServiceCountryDetail countryDetail)
        {
            CountryDetail = countryDetail;
        }

        /// <summary>
        /// Matches on the short type name without its namespace. Returns the first matching entry,
        /// or null when none matches or no country has been stored.
        /// </summary>
        public ClassDetail GetConfigScreenDetails(object obj)
        {

            if (CountryDetail != null)
            {
                string className = obj.GetType().Name;

                Predicate<ClassDetail> classNameMatch = delegate (ClassDetail classDetail)
                {
                    return classDetail.ClassName == className;
                };
                return CountryDetail.ClassDetails.Find(classNameMatch);
            }

            return null;
        }
    }
}
