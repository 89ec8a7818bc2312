using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.ServiceModels;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// What the federal (W-4) and state tax form pages share: the form of the profile named by
    /// formName (its instructions link), the marital status radios, the exemption flags, the
    /// signature, loading, and reading and sending the form through ProfileService.
    /// </summary>
    public abstract class TaxFormVM : BaseViewModel
    {
        protected readonly string formName;
        protected readonly Candidate.Models.TaxForm taxForm;
        PayrollMaritalStatus maritalStatus;
        bool selected, selected1, selected2, taxExempted, taxNotExempted = true, isLoadingVisible;
        ImageSource imageSource = "radio_unselected.png", imageSource1 = "radio_unselected.png", imageSource2 = "radio_unselected.png";
        string loadingMessage;

        protected TaxFormVM(string formName)
        {
            this.formName = formName;
            var profile = ProfileService.Instance().ProfileDetails;
            taxForm = profile?.taxForms?.FirstOrDefault(t => t.formName == formName);
            IrsUrl = taxForm?.formLink;
            ESignature = profile?.FirstName + " " + profile?.LastName;
        }

        public string IrsUrl { get; set; }
        public string ESignature { get; set; }

        public PayrollMaritalStatus MaritalStatus { get { return maritalStatus; } set { maritalStatus = value; OnPropertyChanged(); OnPropertyChanged(nameof(IsSubmitButtonEnabled)); } }
        public bool Selected { get { return selected; } set { selected = value; OnPropertyChanged(); } }
        public bool Selected1 { get { return selected1; } set { selected1 = value; OnPropertyChanged(); } }
        public bool Selected2 { get { return selected2; } set { selected2 = value; OnPropertyChanged(); } }
        public ImageSource ImageSource { get { return imageSource; } set { imageSource = value; OnPropertyChanged(); } }
        public ImageSource ImageSource1 { get { return imageSource1; } set { imageSource1 = value; OnPropertyChanged(); } }
        public ImageSource ImageSource2 { get { return imageSource2; } set { imageSource2 = value; OnPropertyChanged(); } }
        public bool TaxExempted { get { return taxExempted; } set { taxExempted = value; OnPropertyChanged(); OnPropertyChanged(nameof(IsSubmitButtonEnabled)); } }
        public bool TaxNotExempted { get { return taxNotExempted; } set { taxNotExempted = value; OnPropertyChanged(); } }
        public bool IsLoadingVisible { get { return isLoadingVisible; } set { isLoadingVisible = value; OnPropertyChanged(); } }
        public string LoadingMessage { get { return loadingMessage; } set { loadingMessage = value; OnPropertyChanged(); } }

        /// <summary>
        /// A form can be sent once a filing status is chosen, or when it claims the exemption.
        /// </summary>
        public virtual bool IsSubmitButtonEnabled => TaxExempted || MaritalStatus != PayrollMaritalStatus.None;

        /// <summary>
        /// Reads this year's saved form; null when the candidate has none yet.
        /// </summary>
        protected async Task<TaxDetails> GetSavedForm()
        {
            var data = await ProfileService.Instance().GetFederalForm(formName, DateTime.Now.Year.ToString());
            var saved = data?.taxForms?.FirstOrDefault();
            if (saved != null)
            {
                MaritalStatus = saved.maritalFilingStatusEnum;
                TaxExempted = saved.hasExemption;
                TaxNotExempted = !saved.hasExemption;
            }
            return saved;
        }

        /// <summary>
        /// Sends the form (the fields of this page filled in by fill) and marks it submitted in
        /// the profile.
        /// </summary>
        protected async Task SendForm(Action<FederalFormRequest> fill)
        {
            var profile = ProfileService.Instance().ProfileDetails;
            var request = new FederalFormRequest
            {
                formName = formName,
                formId = taxForm?.formId,
                formYear = DateTime.Now.Year,
                emailId = profile?.Email,
                firstName = profile?.FirstName,
                lastName = profile?.LastName,
                maritalFilingStatus = MaritalStatus.ToString(),
                hasExemption = TaxExempted,
                userConsent = new UserConsent { name = ESignature },
                meta = new Meta { version = taxForm?.version ?? 0 }
            };
            fill(request);
            await ProfileService.Instance().SubmitFederalForm(request);
            ProfileService.Instance().UpdateStatusOfTaxFormsInProfileDetails(formName, PayrollStatus.Submitted_For_Approval);
        }

        protected static int? ToInt(string value)
        {
            return int.TryParse(value, out int number) ? number : (int?)null;
        }

        protected static float? ToFloat(string value)
        {
            return float.TryParse(value, out float number) ? number : (float?)null;
        }
    }
}
