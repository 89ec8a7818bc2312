/*
 * Federal tax form data: FederalFormData returns TaxDetails entries and FederalFormRequest sends
 * the same fields back, except that the request carries the marital filing status only as text
 * while TaxDetails also holds it as a PayrollMaritalStatus value. Each form holds allowance and
 * amount figures, an optional OtherAdjustments block, a UserConsent record and a Meta version. The
 * nullable fields let an unanswered question stay null, not false or 0.
 */
using System.Collections.Generic;
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class FederalFormData : BaseResponse
    {
        public List<TaxDetails> taxForms { get; set; }
    }
    public class TaxDetails
    {
        public int candidateId { get; set; }
        public string emailId { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string formId { get; set; }
        public string formName { get; set; }
        /// <summary>
        /// Held as double, while the OtherAdjustments amounts are float?, so the two sets of
        /// figures have different precision.
        /// </summary>
        public double totalNumberOfAllowances { get; set; }
        public double additionalAmount { get; set; }
        public string currencyCode { get; set; }
        /// <summary>
        /// The same status sits here twice, as this enum and as the string below; nothing in this
        /// type keeps the two in step.
        /// </summary>
        public PayrollMaritalStatus maritalFilingStatusEnum { get; set; }
        public string maritalFilingStatus { get; set; }
        public bool hasExemption { get; set; }
        public UserConsent userConsent { get; set; }
        public Meta meta { get; set; }
        public int? formYear { get; set; }
        public bool? hasMoreThanOneJob { get; set; }
        public bool? isSpouseWorking { get; set; }
        public bool? hasOnlyTwoJobs { get; set; }
        public bool? hasDependantClaim { get; set; }
        public bool? isIncomeBelowLimit { get; set; }
        public int? totalQualifyingChildren { get; set; }
        public int? totalAdditionalDependants { get; set; }
        public OtherAdjustments otherAdjustments { get; set; }
    }
    
    public class FederalFormRequest
    {
        public int candidateId { get; set; }
        public string emailId { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string formId { get; set; }
        public string formName { get; set; }
        public double totalNumberOfAllowances { get; set; }
        public double additionalAmount { get; set; }
        public string currencyCode { get; set; }
        public string maritalFilingStatus { get; set; }
        public bool hasExemption { get; set; }
        public UserConsent userConsent { get; set; }
        public Meta meta { get; set; }
        public int? formYear { get; set; }
        public bool? hasMoreThanOneJob { get; set; }
        public bool? isSpouseWorking { get; set; }
        public bool? hasOnlyTwoJobs { get; set; }
        public bool? hasDependantClaim { get; set; }
        public bool? isIncomeBelowLimit { get; set; }
        public int? totalQualifyingChildren { get; set; }
        public int? totalAdditionalDependants { get; set; }
        public OtherAdjustments otherAdjustments { get; set; }
    }
    
    public class OtherAdjustments
    {
        /// <summary>
        /// Null when not given; otherwise single precision, so a value such as 0.1 is stored only
        /// approximately.
        /// </summary>
        public float? totalAdditionalIncome { get; set; }
        public float? totalDeductions { get; set; }
        public float? totalExtraWithholding { get; set; }
        public bool? hasTaxesCurrentYear { get; set; }
        public bool? hasTaxesNextYear { get; set; }
        public bool? hasClaimExemption { get; set; }
    }

    public class UserConsent
    {
        public string name { get; set; }
        public string ipAddress { get; set; }
        /// <summary>
        /// The timestamp and IP address are plain strings, so this type enforces no format on them.
        /// </summary>
        public string timestamp { get; set; }
        public string deviceId { get; set; }
    }

    public class Meta
    {
        /// <summary>
        /// An int, so 0 when absent.
        /// </summary>
        public int version { get; set; }
    }
}
