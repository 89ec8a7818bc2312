/*
 * Feeds a payroll-status page: name, SSN and a country-formatted address come from the cached
 * candidate profile in ProfileService, and PayrollList holds one entry per tax form followed by a
 * single payment preference entry. The constructor loads the profile image, applies configuration
 * and then fills the candidate fields, and GetCandidateDetails reads CountryConfig_AddressFormat
 * at that moment. LoadPayrollDetails first refreshes payment preference details from the service
 * and then rebuilds the list, while LoadPayrollDetailFromBusiness rebuilds it from cached data
 * only. Building the list also sets PageHeading and SkipButtonText, so both strings always match
 * the latest list build.
 */
using DraveRel.Candidate.Business;
using System.Linq;
using Core.Base;
using System.Collections.ObjectModel;
using DraveRel.Candidate.Models;
using DraveRel.Models;
using Xamarin.Forms;
using System.Threading.Tasks;
using System;

namespace DraveRel.UI.Profile.ViewModels
{
    public class PayrollStatusPageVM : BaseViewModel
    {
        /// <summary>
        /// Starts as an empty collection so bindings have a non-null source before any load.
        /// </summary>
        private ObservableCollection<PayrollItemTemplate> _mPayrollList = new ObservableCollection<PayrollItemTemplate>();
        ImageSource _profileImage;
        string _pageSubHeading;
        string _name;
        string _addressLine1;
        string _ssn;
        string _skipButtonText;
        string _pageHeading;
        bool _isLoadingVisible;
        /// <summary>
        /// Initial status image shown until something assigns StatusImage.
        /// </summary>
        string _statusImage = "pending_yellow.png";
        string _countryConfig_AddressFormat;
        /// <summary>
        /// Defaults to the document upload page; nothing in this class changes it.
        /// </summary>
        public PayrollStatusPageNavigation pageNavigation = PayrollStatusPageNavigation.DocumentUploadPage;


        public ObservableCollection<PayrollItemTemplate> PayrollList
        {
            get
            {
                return _mPayrollList;
            }

            set
            {
                // Notifies only when a different collection is assigned; both loaders always
                // assign a new one, so each rebuild reaches the bindings as a single property
                // change.
                if (_mPayrollList != value)
                {
                    _mPayrollList = value;
                    OnPropertyChanged(nameof(PayrollList));
                }
            }

        }
        public ImageSource ProfileImage
        {
            get
            {
                return _profileImage;
            }
            set
            {
                _profileImage = value;
                OnPropertyChanged(nameof(ProfileImage));
            }
        }

        public string PageSubHeading
        {
            get
            {
                return _pageSubHeading;
            }
            set
            {
                _pageSubHeading = value;
                OnPropertyChanged(nameof(PageSubHeading));
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string AddressLine1
        {
            get
            {
                return _addressLine1;
            }

            set
            {
                _addressLine1 = value;
                OnPropertyChanged(nameof(AddressLine1));
            }
        }

        public string SSN
        {
            get
            {
                return _ssn;
            }

            set
            {
                _ssn = value;
                OnPropertyChanged(nameof(SSN));
            }
        }

        public string SkipButtonText
        {
            get
            {
                return _skipButtonText;
            }
            set
            {
                _skipButtonText = value;
                OnPropertyChanged(nameof(SkipButtonText));
            }
        }

        public string PageHeading
        {
            get
            {
                return _pageHeading;
            }
            set
            {
                _pageHeading = value;
                OnPropertyChanged(nameof(PageHeading));
            }
        }

        public string StatusImage
        {
            get
            {
                return _statusImage;
            }

            set
            {
                _statusImage = value;
                OnPropertyChanged(nameof(StatusImage));
            }
        }

        public string CountryConfig_AddressFormat
        {
            get
            {
                return _countryConfig_AddressFormat;
            }
            set
            {
                if (_countryConfig_AddressFormat != value)
                {
                    _countryConfig_AddressFormat = value;
                    OnPropertyChanged(nameof(CountryConfig_AddressFormat));
                }
            }
        }


        public bool IsLoadingVisible
        {
            get
            {
                return _isLoadingVisible;
            }
            set
            {
                if (_isLoadingVisible != value)
                {
                    _isLoadingVisible = value;
                    OnPropertyChanged(nameof(IsLoadingVisible));
                }
            }
        }
        public PayrollStatusPageVM()
        {
            ProfileImage = ProfileService.Instance().GetProfileImage();
            SetUIBasedOnConfig();
            GetCandidateDetails();
        }

        /// <summary>
        /// Reads the values from the CandidateProfileDetails class and populates the UI Elements
        /// </summary>
        public void GetCandidateDetails()
        {
            CandidateProfileDetails details = ProfileService.Instance().ProfileDetails;
            SSN = details.SSN ?? string.Empty;
            // Null name parts become empty strings, so FirstName "Ana" with a null LastName gives
            // "Ana " with a trailing space, and two null parts give a single space.
            Name = $"{details.FirstName ?? string.Empty} {details.LastName ?? string.Empty}";

            FormattedAddress venue = ProfileService.Instance().GetSavedFormattedAddress();
            FormatTheAddressForCountry(venue);
        }

        private void FormatTheAddressForCountry(FormattedAddress venue)
        {
            // The format string is read from the property as it stands at call time and passed
            // with the saved address to ProfileService, whose result becomes the single display
            // line.
            var formatString = CountryConfig_AddressFormat;
            formatString = ProfileService.Instance().FormatDisplayAddress(venue, formatString);
            AddressLine1 = formatString;
        }

        /// <summary>
        /// Fetches fresh payment preference details and stores them in ProfileService before
        /// rebuilding; the appended entry still reads paymentPreference from ProfileDetails.
        /// </summary>
        public async Task LoadPayrollDetails()
        {
            ObservableCollection<PayrollItemTemplate> payrollListUpdated = new ObservableCollection<PayrollItemTemplate>();
            payrollListUpdated = PopulatePayrollData();

            // Update payment preference details
            ProfileService.Instance().PaymentPreferenceDetails = await ProfileService.Instance().GetDirectDepositDetails(true);
            // The payment preference entry is added after all tax forms, so it is always last.
            payrollListUpdated.Add(AddDirectDeposit(ProfileService.Instance().ProfileDetails));
            PayrollList = payrollListUpdated;
        }


        /// <summary>
        /// Builds the same list as LoadPayrollDetails, but synchronously and from whatever payment
        /// preference data is already cached.
        /// </summary>
        public void LoadPayrollDetailFromBusiness()
        {
            ObservableCollection<PayrollItemTemplate> payrollListUpdated = new ObservableCollection<PayrollItemTemplate>();
            payrollListUpdated = PopulatePayrollData();

            payrollListUpdated.Add(AddDirectDeposit(ProfileService.Instance().ProfileDetails));
            PayrollList = payrollListUpdated;
        }


        /// <summary>
        /// Builds the tax-form entries and picks the heading and skip button text. With at least
        /// one tax form, the main heading and skip text are used when any form still needs payroll
        /// or no payment preference is set; otherwise the submitted heading with a go-to-dashboard
        /// button is used. With no tax forms or a null list, the result is empty and only the
        /// preference decides; a null profile falls through to the submitted texts.
        /// </summary>
        private ObservableCollection<PayrollItemTemplate> PopulatePayrollData()
        {
            ObservableCollection<PayrollItemTemplate> payrollListUpdated = new ObservableCollection<PayrollItemTemplate>();
            CandidateProfileDetails candidateProfileDetails = ProfileService.Instance().ProfileDetails;
            if (candidateProfileDetails != null && candidateProfileDetails.taxForms != null && candidateProfileDetails.taxForms.Count > 0)
            {
                // Example: one form Submitted_For_Approval and one Rejected, with a DirectDeposit
                // preference, give the submitted heading, since neither form is NeedToDoPayroll.
                if (candidateProfileDetails.taxForms.Any(t => t.status == PayrollStatus.NeedToDoPayroll)
                    || candidateProfileDetails.paymentPreference == PaymentPreference.NoneDefined)
                {
                    PageHeading = Localize.GetString("res_cand_payrollStatusPage_main_heading");
                    SkipButtonText = Localize.GetString("res_cand_candjobcompliance_profilereachedlbl_skip");

                }
                else
                {
                    PageHeading = Localize.GetString("res_cand_payrollStatusPage_details_Submitted_main_heading");
                    SkipButtonText = Localize.GetString("res_cand_candjobcompliance_profilereachedlbl_gotodashboard");
                }


                foreach (var taxdetail in candidateProfileDetails.taxForms)
                {
                    // Only NeedToDoPayroll forms are enabled; only Submitted_For_Approval forms
                    // get the larger check icon, and every other status, including Rejected, gets
                    // the hourglass.
                    PayrollItemTemplate payrollItem = new PayrollItemTemplate
                    {
                        formId = taxdetail.formId,
                        formName = taxdetail.formName,


                        IsEnabled = taxdetail.status == PayrollStatus.NeedToDoPayroll ? true : false,
                        PayrollItemName = taxdetail.localizedName,
                        PayrollType = taxdetail.type,
                        Status = GetTaxFormStatus(taxdetail.status),
                        ProgressImage = taxdetail.status != PayrollStatus.Submitted_For_Approval ? new ProgressImage { Source = "Hourglass_Upper_Filled.svg", Size = 18, IconColor = Color.FromHex("#30d485"), BackgroundColor = Color.White, BorderColor = Color.White, HasShadow = true } : new ProgressImage { Source = "check.svg", Size = 27, IconColor = Color.FromHex("#30d485"), BackgroundColor = Color.White, BorderColor = Color.White, HasShadow = true },
                        BoxColor = Color.White,

                        payrollLevel = taxdetail.level
                    };

                    payrollListUpdated.Add(payrollItem);
                }
            }
            else if (candidateProfileDetails != null && candidateProfileDetails.paymentPreference == PaymentPreference.NoneDefined)
            {
                PageHeading = Localize.GetString("res_cand_payrollStatusPage_main_heading");
                SkipButtonText = Localize.GetString("res_cand_candjobcompliance_profilereachedlbl_skip");
            }
            else
            {
                PageHeading = Localize.GetString("res_cand_payrollStatusPage_details_Submitted_main_heading");
                SkipButtonText = Localize.GetString("res_cand_candjobcompliance_profilereachedlbl_gotodashboard");
            }

            return payrollListUpdated;

        }


        /// <summary>
        /// Maps a form status to its localized label; any status other than the three listed yields
        /// an empty string.
        /// </summary>
        private string GetTaxFormStatus(PayrollStatus status)
        {
            string statusText = string.Empty;
            switch (status)
            {
                case PayrollStatus.Submitted_For_Approval:
                    statusText = Localize.GetString("res_cand_direct_deposit_submitted");//"Submitted"
                    break;
                case PayrollStatus.NeedToDoPayroll:
                    statusText = Localize.GetString("res_cand_compliance_status_notsubmitted");
                    break;
                case PayrollStatus.Rejected:
                    statusText = Localize.GetString("res_cand_direct_deposit_resubmit");//"Resubmit"
                    break;
            }
            return statusText;
        }


        /// <summary>
        /// Builds the trailing payment preference entry. A null profile is replaced by a default
        /// instance so the property reads below do not fail. The entry is enabled only while no
        /// preference is set, carries no form id or name, and uses a transparent box where tax-form
        /// entries use white.
        /// </summary>
        private PayrollItemTemplate AddDirectDeposit(CandidateProfileDetails candidateProfileDetails)
        {
            candidateProfileDetails = candidateProfileDetails ?? new CandidateProfileDetails() { };
            PayrollItemTemplate payrollItem = new PayrollItemTemplate
            {
                formId = null,
                formName = null,
                IsEnabled = candidateProfileDetails.paymentPreference == PaymentPreference.NoneDefined,
                PayrollItemName = Localize.GetString("res_can_payment_Preference"),//"Payment preference",
                PayrollType = PayrollType.PaymentDetails,

                Status = candidateProfileDetails.paymentPreference != PaymentPreference.NoneDefined ? GetPaperCheckStatus(candidateProfileDetails.paymentPreference) : Localize.GetString("res_cand_compliance_status_notsubmitted"),

                ProgressImage = candidateProfileDetails.paymentPreference != PaymentPreference.NoneDefined ? new ProgressImage { Source = "check.svg", Size = 27, IconColor = Color.FromHex("#30d485"), BackgroundColor = Color.White, BorderColor = Color.White, HasShadow = true } : new ProgressImage { Source = "Hourglass_Upper_Filled.svg", Size = 18, IconColor = Color.FromHex("#30d485"), BackgroundColor = Color.White, BorderColor = Color.White, HasShadow = true },
                BoxColor = Color.Transparent
            };

            return payrollItem;
        }

        /// <summary>
        /// Maps a chosen preference to its label; AddDirectDeposit calls it only when a preference
        /// is set, and values outside the three cases give an empty string.
        /// </summary>
        private string GetPaperCheckStatus(PaymentPreference paymentPreference)
        {
            string statusText = string.Empty;
            switch (paymentPreference)
            {
                case PaymentPreference.DirectDeposit:
                    statusText = Localize.GetString("res_cand_profile_directDepositSubmission_headingLabel");
                    break;

                case PaymentPreference.PaperCheck:
                    statusText = Localize.GetString("res_can_lbl_PaperCheck");
                    break;
                case PaymentPreference.NoneDefined:
                    statusText = Localize.GetString("res_cand_compliance_status_notsubmitted");
                    break;
            }

            return statusText;
        }
    }



    /// <summary>
    /// Template required for showing the payroll items in the collection view
    /// </summary>
    public class PayrollItemTemplate
    {
        public string PayrollItemName { get; set; }
        /// <summary>
        /// True for tax forms still in NeedToDoPayroll and for the payment preference entry while
        /// no preference is chosen.
        /// </summary>
        public bool IsEnabled { get; set; }
        /// <summary>
        /// Localized status text; it may be empty for statuses that GetTaxFormStatus does not map.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// PaymentDetails for the payment preference entry; tax-form entries copy the form's own
        /// type.
        /// </summary>
        public PayrollType PayrollType { get; set; }

        /// <summary>
        /// This parameter will hold the tax forms uploaded based on the tax form id
        /// </summary>
        public string formId { get; set; }

        /// <summary>
        /// This parameter will hold the name of the tax form based on the localization
        /// </summary>
        public string formName { get; set; }
        public ProgressImage ProgressImage { get; set; }
        /// <summary>
        /// White for tax-form entries, transparent for the payment preference entry.
        /// </summary>
        public Color BoxColor { get; set; }

        public string PayrollHeading { get; set; }

        /// <summary>
        /// This parameter holds the value of the document. Whether the document is the Primary or Supporting document
        /// </summary>
        public string payrollLevel { get; set; }
    }
}
