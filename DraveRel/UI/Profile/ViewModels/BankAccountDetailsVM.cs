/*
 * Edits the candidate's bank and residence details. DisplayData fills the fields from
 * ProfileService.GetBankDetails and keeps that result to compare against. ValidateIbanNumber and
 * DetailsFilled gate the input, and SubmitBankDetails stores a new BankDetails in
 * ProfileService.CandidateBankDetails without sending it. Civil status and permit are stored as
 * their picker indices. Nationality is stored as a country id mapped through nationalityIds, so
 * GetNationalityList must run before any nationality index is read or saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Helpers;
using DraveRel.Utilities;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// View model of the IBAN bank page: IBAN, account owner, social security (AHV) number, civil
    /// status, nationality and permit with its expiry. The details are kept in
    /// ProfileService.CandidateBankDetails and sent after the OTP step.
    /// </summary>
    public class BankAccountDetailsVM : BaseViewModel
    {
        /// <summary>
        /// ibanNumber holds the IBAN already compacted by its setter, and expiryText is the display
        /// form of the loaded expiry date.
        /// </summary>
        string ibanNumber, bankAccountOwner, ahvNumber, expiryText;
        int selectedCivilStatusIndex, selectedNationalityIndex, selectedPermitIndex;
        List<string> civilStatusList, nationalityList;
        DateTime? selectedDate;
        BankDetails loadedDetails;
        /// <summary>
        /// Country ids in the same order as NationalityList, with 0 at index 0 for the "select"
        /// entry. It starts empty, so until GetNationalityList runs, every index maps to 0 through
        /// ElementAtOrDefault.
        /// </summary>
        List<int> nationalityIds = new List<int>();

        /// <summary>
        /// Permits in picker order (index 0 is "select"); a C permit (index 2) has no expiry.
        /// </summary>
        public List<string> PermitList { get; } = new List<string>
        {
            Localize.GetString("res_cand_profile_bankAccountDetails_pickerSelect"),
            Localize.GetString("res_cand_profile_bankAccountDetails_permit_b"),
            Localize.GetString("res_cand_profile_bankAccountDetails_permit_c"),
            Localize.GetString("res_cand_profile_bankAccountDetails_permit_g"),
            Localize.GetString("res_cand_profile_bankAccountDetails_permit_l"),
        };

        /// <summary>
        /// SetUIBasedOnConfig runs before the civil status list is built. The nationality list is
        /// not built here; DisplayData builds it.
        /// </summary>
        public BankAccountDetailsVM()
        {
            SetUIBasedOnConfig();
            GetCivilStatusList();
        }

        /// <summary>Country setting: which IBAN rule applies (IBANValidation.SwissIBAN, GermanIBAN or None).</summary>
        public string CountryConfig_IsSwissIBANValidation { get; set; } = IBANValidation.SwissIBAN;

        /// <summary>Country setting: ask before changing the bank details of a verified profile.</summary>
        public bool ProfileUnverified_AlertMessage_BanKAccount { get; set; }

        public bool SaveEnabled { get; set; } = true;

        /// <summary>
        /// Spaces are removed and letters upper-cased, so "ch12 3456" becomes "CH123456" and every
        /// check below sees that form. Null stays null.
        /// </summary>
        public string IbanNumber { get { return ibanNumber; } set { ibanNumber = value?.Replace(" ", "").ToUpperInvariant(); OnPropertyChanged(); } }
        public string BankAccountOwner { get { return bankAccountOwner; } set { bankAccountOwner = value; OnPropertyChanged(); } }
        public string AHVNumber { get { return ahvNumber; } set { ahvNumber = value; OnPropertyChanged(); } }
        public List<string> CivilStatusList { get { return civilStatusList; } set { civilStatusList = value; OnPropertyChanged(); } }
        public List<string> NationalityList { get { return nationalityList; } set { nationalityList = value; OnPropertyChanged(); } }
        public int SelectedCivilStatusIndex { get { return selectedCivilStatusIndex; } set { selectedCivilStatusIndex = value; OnPropertyChanged(); } }
        public int SelectedNationalityIndex { get { return selectedNationalityIndex; } set { selectedNationalityIndex = value; OnPropertyChanged(); } }
        public string SelectedCivilStatus { get; set; }
        public string SelectedNationality { get; set; }
        public string SelectedPermit { get; set; }

        public int SelectedPermitIndex
        {
            get { return selectedPermitIndex; }
            // IsExpiryVisible is computed from this index, so its change is raised here too.
            // Without it the expiry field would not show or hide when the permit changes.
            set { selectedPermitIndex = value; OnPropertyChanged(); OnPropertyChanged(nameof(IsExpiryVisible)); }
        }

        /// <summary>
        /// Index 0 is "select" and index 2 is the C permit, so only indices 1, 3 and 4 (B, G and L)
        /// show the expiry field.
        /// </summary>
        public bool IsExpiryVisible => SelectedPermitIndex > 0 && SelectedPermitIndex != 2;

        public DateTime? SelectedDate { get { return selectedDate; } set { selectedDate = value; OnPropertyChanged(); } }
        public string ExpiryText { get { return expiryText; } set { expiryText = value; OnPropertyChanged(); } }

        public void GetCivilStatusList()
        {
            // Each key gets the shared resource prefix. Index 0 is "select", and the other indices
            // are the values saved as civilStatus.
            CivilStatusList = new[] { "pickerSelect", "civilStatus_single", "civilStatus_married", "civilStatus_divorced", "civilStatus_widowed" }
                .Select(key => Localize.GetString("res_cand_profile_bankAccountDetails_" + key)).ToList();
        }

        /// <summary>
        /// Nationalities are the countries of the selected market, after a "select" entry.
        /// </summary>
        public void GetNationalityList()
        {
            // A null cache gives both lists with only the "select" entry.
            var countries = DataService.Instance().LoadCountryCodesFromCache() ?? new List<CountryMaster>();
            nationalityIds = new List<int> { 0 }.Concat(countries.Select(c => c.CountryID)).ToList();
            NationalityList = new List<string> { Localize.GetString("res_cand_profile_bankAccountDetails_pickerSelect") }
                .Concat(countries.Select(c => c.CountryName)).ToList();
        }

        public async Task DisplayData()
        {
            // Builds nationalityIds first, so the loaded nationality id can be turned into a
            // picker index below.
            GetNationalityList();
            loadedDetails = await ProfileService.Instance().GetBankDetails();
            // With no saved details the fields keep their values and loadedDetails stays null,
            // which CheckBankAccountDetailsChanged treats as changed.
            if (loadedDetails == null)
                return;
            IbanNumber = loadedDetails.IBAN;
            BankAccountOwner = loadedDetails.accountHolderName;
            AHVNumber = loadedDetails.AHVNumber;
            SelectedCivilStatusIndex = loadedDetails.civilStatus;
            // IndexOf gives -1 for an id not in the cached country list, and Math.Max turns that
            // into 0, the "select" entry.
            SelectedNationalityIndex = Math.Max(0, nationalityIds.IndexOf(loadedDetails.nationality));
            SelectedPermitIndex = loadedDetails.permit;
            SelectedDate = loadedDetails.expiryDate;
            // A null expiry leaves ExpiryText null.
            ExpiryText = loadedDetails.expiryDate?.ToString("dd MMM yyyy");
        }

        /// <summary>
        /// The IBAN check (ISO 13616): the country's prefix and length (CH 21, DE 22) when the
        /// country asks for it, and the mod-97 check digits.
        /// </summary>
        public bool ValidateIbanNumber()
        {
            string iban = IbanNumber ?? string.Empty;
            // With SwissIBAN the IBAN must start with "CH" and be 21 characters long; with
            // GermanIBAN it must start with "DE" and be 22 long. Any other setting skips the
            // country rule.
            if (CountryConfig_IsSwissIBANValidation == IBANValidation.SwissIBAN && !(iban.StartsWith("CH") && iban.Length == 21))
                return false;
            if (CountryConfig_IsSwissIBANValidation == IBANValidation.GermanIBAN && !(iban.StartsWith("DE") && iban.Length == 22))
                return false;
            // The general length bounds also guarantee that Substring(4) below has text to take.
            if (iban.Length < 15 || iban.Length > 34 || !iban.All(char.IsLetterOrDigit))
                return false;
            // The first four characters move to the end and each letter becomes its number (A = 10
            // through Z = 35). So an IBAN starting "CH12" ends in "121712" after this step: C is
            // 12, H is 17, then 1 and 2.
            string digits = string.Concat((iban.Substring(4) + iban.Substring(0, 4)).Select(c => char.IsDigit(c) ? c.ToString() : (c - 'A' + 10).ToString()));
            // The digit string runs far past the range of long, so BigInteger is used. A remainder
            // of 1 means the check digits match.
            return BigInteger.Parse(digits) % 97 == 1;
        }

        public bool DetailsFilled()
        {
            // IBAN and owner are not part of this check. The expiry date is required only when
            // IsExpiryVisible, and DateTime.MinValue counts as no date.
            return !string.IsNullOrEmpty(AHVNumber) && SelectedCivilStatusIndex > 0 && SelectedNationalityIndex > 0 && SelectedPermitIndex > 0
                && (!IsExpiryVisible || (SelectedDate != null && SelectedDate != DateTime.MinValue));
        }

        public bool GetProfileIsVerified()
        {
            return ProfileService.Instance().GetCandidateVerificationStatus();
        }

        public bool CheckBankAccountDetailsChanged()
        {
            // Nationality is compared by country id, not picker index; ElementAtOrDefault gives 0
            // for an index outside nationalityIds.
            return loadedDetails == null || loadedDetails.IBAN != IbanNumber || loadedDetails.accountHolderName != BankAccountOwner
                || loadedDetails.AHVNumber != AHVNumber || loadedDetails.civilStatus != SelectedCivilStatusIndex
                || loadedDetails.nationality != nationalityIds.ElementAtOrDefault(SelectedNationalityIndex)
                || loadedDetails.permit != SelectedPermitIndex || loadedDetails.expiryDate != SelectedDate;
        }

        /// <summary>
        /// Keeps the entered details for the update sent once the OTP is verified.
        /// </summary>
        public void SubmitBankDetails()
        {
            // The expiry is set to null when the permit shows none, so a date left over from
            // another permit is not kept. candidateId comes from the stored settings.
            ProfileService.Instance().CandidateBankDetails = new BankDetails
            {
                IBAN = IbanNumber,
                accountHolderName = BankAccountOwner,
                AHVNumber = AHVNumber,
                civilStatus = SelectedCivilStatusIndex,
                nationality = nationalityIds.ElementAtOrDefault(SelectedNationalityIndex),
                permit = SelectedPermitIndex,
                expiryDate = IsExpiryVisible ? SelectedDate : null,
                candidateId = Settings.getSettings("candidateId")
            };
        }
    }
}
