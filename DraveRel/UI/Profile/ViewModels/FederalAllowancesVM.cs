/*
 * Maps the W-4 answers between bindable properties and the tax form service model. GetFederalData
 * copies a saved form from the inherited GetSavedForm into the properties. SubmitFederalForm gives
 * SendForm a callback that writes the properties back into the request. Yes/no answers stay bool?
 * in both directions, while counts and amounts are held as strings and converted with ToInt and
 * ToFloat only on submit.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// View model of the federal withholding form (W-4): filing status, multiple jobs, dependants
    /// and other adjustments. A null answer is a question not answered.
    /// </summary>
    public class FederalAllowancesVM : TaxFormVM
    {
        /// <summary>
        /// The form name is passed to TaxFormVM, whose GetSavedForm and SendForm this class uses.
        /// </summary>
        public FederalAllowancesVM(string formName) : base(formName)
        {
        }

        /// <summary>Items of the filing status radio group, in MaritalStatusChanged's index order.</summary>
        public List<string> MaritalStatusOptions { get; } = new List<string>
        {
            Localize.GetString("res_cand_FederalW4FilingSingle"),
            Localize.GetString("res_cand_FederalW4FilingJointly"),
            Localize.GetString("res_cand_profile_bankAccountDetails_civilStatus_marriedFilingSeparately")
        };

        /// <summary>Items of the yes/no radio groups: index 0 is yes.</summary>
        public List<string> YesNoOptions { get; } = new List<string> { Localize.GetString("res_can_yes"), Localize.GetString("res_can_no") };

        /// <summary>
        /// These are plain auto-properties, so setting them from code raises no change, unlike the
        /// three amounts below.
        /// </summary>
        public bool? IsMoreThan1JobSelected { get; set; }
        public bool? IsSpouseWorking { get; set; }
        public bool? HasOnly2Jobs { get; set; }
        public bool? HasClaimDependants { get; set; }
        public bool? IsLessThan200True { get; set; }
        public bool? IsTaxExemptionCurrentYear { get; set; }
        public bool? IsTaxExemptionNextYear { get; set; }
        /// <summary>
        /// Counts are kept as entered text until ToInt converts them on submit.
        /// </summary>
        public string TotalQualifyingChildren { get; set; }
        public string AdditionalDependants { get; set; }
        /// <summary>
        /// Backing fields for the three amounts, which raise change so the page updates after
        /// GetFederalData fills them.
        /// </summary>
        string totalAdditionalIncome, totalDeductions, totalExtraWithholding;
        public string TotalAdditionalIncome { get { return totalAdditionalIncome; } set { totalAdditionalIncome = value; OnPropertyChanged(); } }
        public string TotalDeductions { get { return totalDeductions; } set { totalDeductions = value; OnPropertyChanged(); } }
        public string TotalExtraWithholding { get { return totalExtraWithholding; } set { totalExtraWithholding = value; OnPropertyChanged(); } }

        public async Task GetFederalData()
        {
            var saved = await GetSavedForm();
            // With no saved form, every answer keeps its current value.
            if (saved == null)
                return;
            IsMoreThan1JobSelected = saved.hasMoreThanOneJob;
            IsSpouseWorking = saved.isSpouseWorking;
            HasOnly2Jobs = saved.hasOnlyTwoJobs;
            HasClaimDependants = saved.hasDependantClaim;
            IsLessThan200True = saved.isIncomeBelowLimit;
            // A null count becomes a null string, not "0".
            TotalQualifyingChildren = saved.totalQualifyingChildren?.ToString();
            AdditionalDependants = saved.totalAdditionalDependants?.ToString();
            // Without otherAdjustments, all five adjustment answers below become null.
            var other = saved.otherAdjustments;
            IsTaxExemptionCurrentYear = other?.hasTaxesCurrentYear;
            IsTaxExemptionNextYear = other?.hasTaxesNextYear;
            TotalAdditionalIncome = other?.totalAdditionalIncome?.ToString();
            TotalDeductions = other?.totalDeductions?.ToString();
            TotalExtraWithholding = other?.totalExtraWithholding?.ToString();
        }

        public Task SubmitFederalForm()
        {
            // SendForm supplies the request; this callback only fills in the W-4 fields.
            return SendForm(request =>
            {
                request.hasMoreThanOneJob = IsMoreThan1JobSelected;
                request.isSpouseWorking = IsSpouseWorking;
                request.hasOnlyTwoJobs = HasOnly2Jobs;
                request.hasDependantClaim = HasClaimDependants;
                request.isIncomeBelowLimit = IsLessThan200True;
                request.totalQualifyingChildren = ToInt(TotalQualifyingChildren);
                request.totalAdditionalDependants = ToInt(AdditionalDependants);
                // A new OtherAdjustments replaces any the request held. hasClaimExemption comes
                // from the inherited TaxExempted.
                request.otherAdjustments = new Candidate.ServiceModels.OtherAdjustments
                {
                    totalAdditionalIncome = ToFloat(TotalAdditionalIncome),
                    totalDeductions = ToFloat(TotalDeductions),
                    totalExtraWithholding = ToFloat(TotalExtraWithholding),
                    hasTaxesCurrentYear = IsTaxExemptionCurrentYear,
                    hasTaxesNextYear = IsTaxExemptionNextYear,
                    hasClaimExemption = TaxExempted
                };
            });
        }
    }
}
