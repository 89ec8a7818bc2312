/*
 * Holds the UK bank and identity fields a candidate enters: account holder, an 8-character account
 * number, a sort code, a 9-character national insurance number and a reference number. Setters
 * trim input to its maximum length and enlarge the font once a field has text. They re-run the
 * all-fields check only while that field is flagged red. The validation methods colour each
 * indicator and set ErrorMessage. LoadData fills the fields from ProfileService, and SaveDetails
 * copies them back into ProfileService.CandidateBankDetails without sending them anywhere.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Helpers;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels {
    public class BankAccountDetailsUkVM : BaseViewModel {
        private double _BankAccountNumberFontSize;
        private double _SortCodeFontSize;
        private double _NINFontSize;
        private string _bankAccountHolder;
        private string _bankAccountNumber;
        private string _sortCode;
        private string _nin;
        private string _roleRefNum;
        private bool isallFieldsEntered;
        private Color holderNameIndicator;
        private Color accNumberIndicator;
        private Color sortCodeIndicator;
        private Color ninIndicator;
        private string errorMessage;

        /// <summary>
        /// Indicators start silver and fonts start at the empty-field size of 12 before any data is
        /// loaded.
        /// </summary>
        public BankAccountDetailsUkVM() {
            SetDefaultHighlightColors();
            SetDefaultFontSize();
        }

        /// <summary>
        /// Fills the fields through their setters, so the length caps and font sizes also apply to
        /// loaded values. The account number is read from the IBAN field. A null result leaves
        /// every field unchanged.
        /// </summary>
        public async Task LoadData() {
            BankDetails bankDetails = await ProfileService.Instance().GetBankDetails();
            if (bankDetails != null) {
                BankAccountHolder = bankDetails.accountHolderName;
                BankAccountNumber = bankDetails.IBAN;
                SortCode = bankDetails.sortCode;
                NIN = bankDetails.nin;
                RoleRefNum = bankDetails.roleReferenceNumber;
            }
        }

        private void SetDefaultFontSize() {
            BankAccountNumberFontSize = 12.0d;
            SortCodeFontSize = 12.0d;
            NINFontSize = 12.0d;
        }

        /// <summary>
        /// Returns 18 for any non-empty text and 12 for null or empty text.
        /// </summary>
        private double GetFontSize(string value) {
            if (!string.IsNullOrEmpty(value) && value.Length > 0) {
                return 18.0d;
            } else {
                return 12.0d;
            }
        }

        /// <summary>
        /// Creates the shared BankDetails on first use, then overwrites its fields from this view
        /// model. The candidate id is read from settings at save time.
        /// </summary>
        public void SaveDetails() {
            if (ProfileService.Instance().CandidateBankDetails == null) {
                ProfileService.Instance().CandidateBankDetails = new BankDetails();
            }
            ProfileService.Instance().CandidateBankDetails.accountHolderName = BankAccountHolder;
            ProfileService.Instance().CandidateBankDetails.IBAN = BankAccountNumber;
            ProfileService.Instance().CandidateBankDetails.candidateId = Settings.getSettings("candidateId");
            ProfileService.Instance().CandidateBankDetails.nin = NIN;
            ProfileService.Instance().CandidateBankDetails.sortCode = SortCode;
            ProfileService.Instance().CandidateBankDetails.roleReferenceNumber = RoleRefNum;
        }

        public double BankAccountNumberFontSize {
            get { return _BankAccountNumberFontSize; }
            set {
                _BankAccountNumberFontSize = value;
                OnPropertyChanged(nameof(BankAccountNumberFontSize));
            }
        }

        public double SortCodeFontSize {
            get { return _SortCodeFontSize; }
            set {
                _SortCodeFontSize = value;
                OnPropertyChanged(nameof(SortCodeFontSize));
            }
        }

        public double NINFontSize {
            get { return _NINFontSize; }
            set {
                _NINFontSize = value;
                OnPropertyChanged(nameof(NINFontSize));
            }
        }

        public string BankAccountHolder {
            get {
                return _bankAccountHolder;
            }
            set {
                _bankAccountHolder = value;
                // Re-checks only after this field has been flagged. Typing into a field that
                // failed validation therefore updates all indicators live.
                if (HolderNameIndicator == Color.Red) {
                    ValidateIfAllFieldsEntered();
                }
                OnPropertyChanged(nameof(BankAccountHolder));
            }
        }

        public string BankAccountNumber {
            get {
                return _bankAccountNumber;
            }
            set {
                BankAccountNumberFontSize = GetFontSize(value);
                // Keeps only the first 8 characters; for example, 123456789 becomes 12345678.
                if (!string.IsNullOrEmpty(value) && value.Length > 8) {
                    _bankAccountNumber = value.Substring(0, 8);
                } else {
                    _bankAccountNumber = value;
                }
                if (AccNumberIndicator == Color.Red) {
                    ValidateIfAllFieldsEntered();
                }
                OnPropertyChanged(nameof(BankAccountNumber));
            }
        }

        public string SortCode {
            get {
                return _sortCode;
            }
            set {
                // When the text grows to length 2 or 5, a dash is appended. Typing 1 then 2 gives
                // 12-, and continuing to 12-34 gives 12-34-, building the NN-NN-NN form. Deleting
                // never adds a dash, because the new value is not longer than the old one.
                if (_sortCode != null && value != null && _sortCode.Length < value.Length) {
                    if (value.Length == 2 || value.Length == 5) {
                        value = value + "-";
                    }
                }
                SortCodeFontSize = GetFontSize(value);
                // The 8-character cap fits the NN-NN-NN form exactly.
                if (!string.IsNullOrEmpty(value) && value.Length > 8) {
                    _sortCode = value.Substring(0, 8);
                } else {
                    _sortCode = value;
                }
                if (SortCodeIndicator == Color.Red) {
                    ValidateIfAllFieldsEntered();
                }
                OnPropertyChanged(nameof(SortCode));
            }
        }

        public string NIN {
            get {
                return _nin;
            }
            set {
                NINFontSize = GetFontSize(value);
                // Keeps at most 9 characters, the length ValidateNIN requires.
                if (!string.IsNullOrEmpty(value) && value.Length > 9) {
                    _nin = value.Substring(0, 9);
                } else {
                    _nin = value;
                }
                if (NINIndicator == Color.Red) {
                    ValidateIfAllFieldsEntered();
                }
                OnPropertyChanged(nameof(NIN));
            }
        }

        public string RoleRefNum {
            get {
                return _roleRefNum;
            }
            set {
                // Capped at 25 characters. The reference number is not part of either validation.
                if (!string.IsNullOrEmpty(value) && value.Length > 25) {
                    _roleRefNum = value.Substring(0, 25);
                } else {
                    _roleRefNum = value;
                }
                OnPropertyChanged(nameof(RoleRefNum));
            }
        }

        /// <summary>
        /// Set to true whenever a check fails, and to false when the all-fields check passes.
        /// </summary>
        public bool IsallFieldsEntered {
            get { return isallFieldsEntered; }
            set {
                isallFieldsEntered = value;
                OnPropertyChanged(nameof(IsallFieldsEntered));
            }
        }

        public Color HolderNameIndicator {
            get { return holderNameIndicator; }
            set {
                holderNameIndicator = value;
                OnPropertyChanged(nameof(HolderNameIndicator));
            }
        }

        public Color AccNumberIndicator {
            get { return accNumberIndicator; }
            set {
                accNumberIndicator = value;
                OnPropertyChanged(nameof(AccNumberIndicator));
            }
        }

        public Color SortCodeIndicator {
            get { return sortCodeIndicator; }
            set {
                sortCodeIndicator = value;
                OnPropertyChanged(nameof(SortCodeIndicator));
            }
        }

        public Color NINIndicator {
            get { return ninIndicator; }
            set {
                ninIndicator = value;
                OnPropertyChanged(nameof(NINIndicator));
            }
        }

        public string ErrorMessage {
            get { return errorMessage; }
            set {
                errorMessage = value;
                OnPropertyChanged(nameof(ErrorMessage));
            }
        }
        

        /// <summary>
        /// Resets every indicator to silver, then turns each empty field red. It returns false with
        /// the localized error when any of the four required fields is empty. RoleRefNum is not
        /// required.
        /// </summary>
        public bool ValidateIfAllFieldsEntered() {
            SetDefaultHighlightColors();
            if (string.IsNullOrEmpty(NIN)) {
                NINIndicator = Color.Red;
            }
            if (string.IsNullOrEmpty(SortCode)) {
                SortCodeIndicator = Color.Red;
            }
            if (string.IsNullOrEmpty(BankAccountHolder)) {
                HolderNameIndicator = Color.Red;
            }
            if (string.IsNullOrEmpty(BankAccountNumber)) {
                AccNumberIndicator = Color.Red;
            }

            if (string.IsNullOrEmpty(NIN) || string.IsNullOrEmpty(SortCode) || string.IsNullOrEmpty(BankAccountHolder) || string.IsNullOrEmpty(BankAccountNumber)) {
                IsallFieldsEntered = true;
                ErrorMessage = Localize.GetString("res_cand_ukbank_error");
                return false;
            } else {
                IsallFieldsEntered = false;
                return true;
            }
        }

        public void SetDefaultHighlightColors() {
            NINIndicator = Color.Silver;
            SortCodeIndicator = Color.Silver;
            HolderNameIndicator = Color.Silver;
            AccNumberIndicator = Color.Silver;
        }

        /// <summary>
        /// Accepts only exactly 8 letters or digits. Otherwise it flags the field red and sets an
        /// English message.
        /// </summary>
        public bool ValidateAccountNumber() {
            Regex regex = new Regex("^[a-zA-Z0-9]*$");
            if (!string.IsNullOrEmpty(BankAccountNumber) && regex.IsMatch(BankAccountNumber)) {
                if (BankAccountNumber.Length == 8) {
                    return true;
                }
            }
            ErrorMessage = "Enter 8 character account number";
            AccNumberIndicator = Color.Red;
            return false;
        }

        public bool ValidateSortCode() {
            // The pattern is not anchored, but SortCode is capped at 8 characters, so a match
            // means the whole value has the NN-NN-NN form.
            Regex regex = new Regex(@"[0-9]{2}\-[0-9]{2}\-[0-9]{2}");
            if (regex.IsMatch(SortCode)) {
                return true;
            }
            ErrorMessage = "Enter valid sort code. eg: 86-87-54";
            SortCodeIndicator = Color.Red;
            return false;
        }

        /// <summary>
        /// Same rule as the account number, but with exactly 9 letters or digits.
        /// </summary>
        public bool ValidateNIN() {
            Regex regex = new Regex("^[a-zA-Z0-9]*$");
            if (!string.IsNullOrEmpty(NIN) && regex.IsMatch(NIN)) {
                if (NIN.Length == 9) {
                    return true;
                }
            }
            ErrorMessage = "Enter 9 character national insurance number";
            NINIndicator = Color.Red;
            return false;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure. Only that field turns red, and its
        /// message replaces ErrorMessage.
        /// </summary>
        public bool ValidateIfEneteredFieldsAreCorrectFormat() {
            if (ValidateAccountNumber() && ValidateSortCode() && ValidateNIN()) {
                return true;
            } else {
                IsallFieldsEntered = true;
                return false;
            }
        }

    }
}
