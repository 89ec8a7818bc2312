/*
 * Wire shapes for a candidate's tax forms: id, name, version, creation time, filing year,
 * enum-typed payroll type and status, localized name, a form link, and nested details carrying a
 * state code.
 */
using System;
using Newtonsoft.Json;

namespace DraveRel
{
    public class TaxForm
    {
        [JsonProperty(PropertyName = "formName")]
        public string formName { get; set; }

        [JsonProperty(PropertyName = "formId")]
        public string formId { get; set; }

        /// <summary>
        /// version is an int, while filingYear below is a string, so the year is not numeric here.
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public int version { get; set; }

        [JsonProperty(PropertyName = "createdDate")]
        public DateTimeOffset createdDate { get; set; }

        [JsonProperty(PropertyName = "filingYear")]
        public string filingYear { get; set; }

        /// <summary>
        /// Read into the PayrollType enum, so an unrecognized value fails deserialization rather
        /// than being kept as text.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public PayrollType type { get; set; }

        [JsonProperty(PropertyName = "level")]
        public string level { get; set; }

        [JsonProperty(PropertyName = "status")]
        public PayrollStatus status { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string name { get; set; }

        /// <summary>
        /// Null when the payload omits "details", so stateCode must be read through a null check.
        /// </summary>
        [JsonProperty(PropertyName = "details")]
        public TaxFormDetails details { get; set; }

        [JsonProperty(PropertyName = "localizedName")]
        public string localizedName { get; set; }

        [JsonProperty(PropertyName = "formLink")]
        public string formLink { get; set; }
    }

    public class TaxFormDetails
    {
        [JsonProperty(PropertyName = "stateCode")]
        public string stateCode { get; set; }
    }
}
