/*
 * Builds on TaxFormVM for one state form. The constructor takes the state code and currency
 * symbol, GetStateData copies the saved allowance numbers into text fields, and SubmitStateForm
 * parses them back into the shared request.
 */
using System.Threading.Tasks;
using DraveRel.Candidate.Business;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// View model of a state withholding form: filing status, number of allowances and an
    /// additional amount, or the exemption.
    /// </summary>
    public class StateSubmissionVM : TaxFormVM
    {
        string allowance, additionalAllowances;
        bool isErrorLabelVisible;

        public StateSubmissionVM(string formName) : base(formName)
        {
            // This is null when the profile has no form with this name.
            StateText = taxForm?.stateCode;
            DisplayCurrency = DataService.Instance().GetCurrencyInfo()?.symbol;
        }

        public string StateText { get; set; }
        public string DisplayCurrency { get; set; }
        /// <summary>
        /// These two flags are plain properties and raise no change notification.
        /// </summary>
        public bool IsValidAllowance { get; set; } = true;
        public bool IsValidAdditionalAllowances { get; set; } = true;
        public string Allowance { get { return allowance; } set { allowance = value; OnPropertyChanged(); } }
        public string AdditionalAllowances { get { return additionalAllowances; } set { additionalAllowances = value; OnPropertyChanged(); } }
        public bool IsErrorLabelVisible { get { return isErrorLabelVisible; } set { isErrorLabelVisible = value; OnPropertyChanged(); } }

        public async Task GetStateData()
        {
            // GetSavedForm also sets the marital status and exemption flags in the base class.
            var saved = await GetSavedForm();
            if (saved == null)
                return;
            Allowance = saved.totalNumberOfAllowances.ToString();
            AdditionalAllowances = saved.additionalAmount.ToString();
        }

        public Task SubmitStateForm()
        {
            // The lambda runs after the base class has filled in the common fields and before the
            // request is sent.
            return SendForm(request =>
            {
                // Parsing uses the current culture. Failed parses, such as "" or "abc", leave 0,
                // so "abc" is sent as 0 and "2.5" as 2.5.
                double.TryParse(Allowance, out double allowances);
                double.TryParse(AdditionalAllowances, out double amount);
                request.totalNumberOfAllowances = allowances;
                request.additionalAmount = amount;
            });
        }
    }
}
