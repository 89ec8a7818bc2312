/*
 * Backs a payment preference screen that collects a bank name, a routing number and an account
 * number (each number typed twice), an account type and an e-signature, and keeps SaveEnabled in
 * step with them. Every input setter recomputes SaveEnabled with one of two rules, chosen by
 * isFirstLoad: before DisplayData has loaded cached details, all six text fields only need to be
 * non-empty; afterwards, they must also differ from the cached record. DisplayData must therefore
 * run before the second rule applies, because that rule reads directDepositDetailsObj. Direct
 * deposit details go to ProfileService through SubmitDirectDepositSubmissionDetails, and a paper
 * check choice goes through UpdatePaperCheck.
 */
using System;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Services.Interfaces;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels
{
	public class DirectDepositSubmissionVM : BaseViewModel
	{
		protected readonly ILoadingPageService LoadingPageService;
		private string _accountNumber = string.Empty;
		private string _bank = string.Empty;
		/// <summary>
		/// Both radio images start unselected; DisplayData switches one of them on to match the
		/// cached account type.
		/// </summary>
		private ImageSource _imageSource = "radio_unselected.png";
		private ImageSource _imageSource1 = "radio_unselected.png";
		/// <summary>
		/// Starts true, which agrees with the DirectDeposit preference the constructor assigns.
		/// </summary>
		private bool _isDirectDepositSelected = true;
		private string _reEnterAccountNumber = string.Empty;
		private string _reEnterRoutingNumber = string.Empty;
		private string _routingNumber = string.Empty;
		private string _subHeading = string.Empty;
		private DirectDepositAccountTypes _accountType;
		private string _countryConfig_AddressFormat;
		private string _eSignature;
		private bool _saveEnabled;
		private bool _selected;
		private bool _selected1;
		/// <summary>
		/// Cached details loaded by DisplayData; it stays null until then, or if the cache returns
		/// nothing, and it is the baseline IsDirectDepositDetailsEdited compares against.
		/// </summary>
		private PaymentPreferenceDetails directDepositDetailsObj;
		private string displayAddress;
		/// <summary>
		/// Stays true until DisplayData finds cached details, and selects which SaveEnabled rule
		/// the setters use.
		/// </summary>
		private bool isFirstLoad;
		private PaymentPreference paymentPreference;
		private readonly CandidateProfileDetails profileDetails;
		private string selectedPaymentTypeText;

		public DirectDepositSubmissionVM()
		{
			// Set before the property assignments below, because the ESignature setter recomputes
			// SaveEnabled and must use the first-load rule.
			isFirstLoad = true;
			profileDetails = ProfileService.Instance().ProfileDetails;
			// The signature defaults to the first name, a space and the last name; DisplayData
			// replaces it only with a non-empty cached signature.
			ESignature = profileDetails.FirstName + " " + profileDetails.LastName;
			SelectedPaymentTypeText = Localize.GetString("res_cand_profile_directDepositSubmission_headingLabel");
			PaymentPreference = PaymentPreference.DirectDeposit;
			LoadingPageService = DependencyService.Resolve<ILoadingPageService>();
		}

		public string SubHeading
		{
			get => _subHeading;
			set
			{
				_subHeading = value;
				OnPropertyChanged(nameof(SubHeading));
			}
		}

		public bool SaveEnabled
		{
			get => _saveEnabled;
			set
			{
				// The equality check skips redundant change notifications when the recomputed
				// value is the same.
				if (_saveEnabled == value)
					return;
				_saveEnabled = value;
				OnPropertyChanged(nameof(SaveEnabled));
			}
		}

		public string Bank
		{
			get => _bank;
			set
			{
				_bank = value;
				OnPropertyChanged(nameof(Bank));
				// Each input setter ends by recomputing SaveEnabled, so every keystroke re-runs
				// the active rule.
				SaveEnabled = isFirstLoad ? DirectDepositDetailsEntered() : IsDirectDepositDetailsEdited();
			}
		}

		public string RoutingNumber
		{
			get => _routingNumber;
			set
			{
				_routingNumber = value;
				OnPropertyChanged(nameof(RoutingNumber));
				SaveEnabled = isFirstLoad ? DirectDepositDetailsEntered() : IsDirectDepositDetailsEdited();
			}
		}

		public string ReEnterRoutingNumber
		{
			get => _reEnterRoutingNumber;
			set
			{
				_reEnterRoutingNumber = value;
				OnPropertyChanged(nameof(ReEnterRoutingNumber));
				SaveEnabled = isFirstLoad ? DirectDepositDetailsEntered() : IsDirectDepositDetailsEdited();
			}
		}

		public string AccountNumber
		{
			get => _accountNumber;
			set
			{
				_accountNumber = value;
				OnPropertyChanged(nameof(AccountNumber));
				SaveEnabled = isFirstLoad ? DirectDepositDetailsEntered() : IsDirectDepositDetailsEdited();
			}
		}

		public string ReEnterAccountNumber
		{
			get => _reEnterAccountNumber;
			set
			{
				_reEnterAccountNumber = value;
				OnPropertyChanged(nameof(ReEnterAccountNumber));
				SaveEnabled = isFirstLoad ? DirectDepositDetailsEntered() : IsDirectDepositDetailsEdited();
			}
		}

		public DirectDepositAccountTypes AccountType
		{
			get => _accountType;
			set
			{
				_accountType = value;
				OnPropertyChanged(nameof(AccountType));
				SaveEnabled = isFirstLoad ? DirectDepositDetailsEntered() : IsDirectDepositDetailsEdited();
			}
		}

		public ImageSource ImageSource
		{
			get => _imageSource;
			set
			{
				_imageSource = value;
				OnPropertyChanged(nameof(ImageSource));
			}
		}

		public bool Selected
		{
			get => _selected;
			set
			{
				_selected = value;
				OnPropertyChanged(nameof(Selected));
			}
		}

		public ImageSource ImageSource1
		{
			get => _imageSource1;
			set
			{
				_imageSource1 = value;
				OnPropertyChanged(nameof(ImageSource1));
			}
		}

		public bool Selected1
		{
			get => _selected1;
			set
			{
				_selected1 = value;
				OnPropertyChanged(nameof(Selected1));
			}
		}

		public string ESignature
		{
			get => _eSignature;
			set
			{
				// Unlike the other inputs, SaveEnabled is recomputed here only when the value
				// actually changes.
				if (_eSignature != value)
				{
					_eSignature = value;
					OnPropertyChanged(nameof(ESignature));
					SaveEnabled = isFirstLoad ? DirectDepositDetailsEntered() : IsDirectDepositDetailsEdited();
				}
			}
		}

		public string SelectedPaymentTypeText
		{
			get => selectedPaymentTypeText;
			set
			{
				selectedPaymentTypeText = value;
				OnPropertyChanged(nameof(SelectedPaymentTypeText));
			}
		}

		public string DisplayAddress
		{
			get => displayAddress;
			set
			{
				displayAddress = value;
				OnPropertyChanged(nameof(DisplayAddress));
			}
		}

		public PaymentPreference PaymentPreference
		{
			get => paymentPreference;
			set
			{
				if (paymentPreference == value)
					return;
				paymentPreference = value;
				OnPropertyChanged(nameof(PaymentPreference));
				// This goes through GetSaveEnabled, so any preference other than DirectDeposit
				// enables saving outright; the selected flag for the view follows.
				SaveEnabled = GetSaveEnabled();
				IsDirectDepositSelected = PaymentPreference == PaymentPreference.DirectDeposit;
			}
		}

		public bool IsDirectDepositSelected
		{
			get => _isDirectDepositSelected;
			set
			{
				if (_isDirectDepositSelected == value)
					return;
				_isDirectDepositSelected = value;
				OnPropertyChanged(nameof(IsDirectDepositSelected));
			}
		}

		public string CountryConfig_AddressFormat
		{
			get => _countryConfig_AddressFormat;
			set
			{
				if (_countryConfig_AddressFormat != value)
				{
					_countryConfig_AddressFormat = value;
					OnPropertyChanged(nameof(CountryConfig_AddressFormat));
				}
			}
		}


		/// <summary>
		/// For DirectDeposit it applies the same first-load or edited rule as the setters; every
		/// other preference, including ToBeDecided, returns true.
		/// </summary>
		private bool GetSaveEnabled()
		{
			if (PaymentPreference == PaymentPreference.DirectDeposit)
			{
				if (!isFirstLoad)
					return IsDirectDepositDetailsEdited();
				return DirectDepositDetailsEntered();
			}

			return true;
		}

		/// <summary>
		/// Only the current values are sent; the re-entered routing and account numbers are not
		/// part of the payload.
		/// </summary>
		public void SubmitDirectDepositSubmissionDetails()
		{
			var paymentPreferenceDetails = new PaymentPreferenceDetails();
			paymentPreferenceDetails.AccountType = AccountType;
			paymentPreferenceDetails.BankName = Bank;
			paymentPreferenceDetails.RoutingNumber = RoutingNumber;
			paymentPreferenceDetails.AccountNumber = AccountNumber;
			paymentPreferenceDetails.ESignature = ESignature;
			paymentPreferenceDetails.paymentPreference = PaymentPreference;
			ProfileService.Instance().SaveDirectDepositDetails(paymentPreferenceDetails);
		}

		public async Task<PaymentPreferenceDetails> GetData()
		{
			return await ProfileService.Instance().GetPaymentPreferenceDataFromCache();
		}

		/// <summary>
		/// Input fields are filled only when the profile's saved preference is DirectDeposit, and
		/// the address is refreshed whether or not cached details exist.
		/// </summary>
		public async Task DisplayData()
		{
			directDepositDetailsObj = null;
			directDepositDetailsObj = await GetData();
			if (directDepositDetailsObj != null)
			{
				if (profileDetails.paymentPreference == PaymentPreference.DirectDeposit)
				{
					AccountType = directDepositDetailsObj.AccountType;
					// An account type other than Checking or Savings leaves both radio images as
					// they were.
					if (directDepositDetailsObj.AccountType == DirectDepositAccountTypes.Checking)
					{
						ImageSource = "radio_selected.png";
						ImageSource1 = "radio_unselected.png";
					}

					if (directDepositDetailsObj.AccountType == DirectDepositAccountTypes.Savings)
					{
						ImageSource1 = "radio_selected.png";
						ImageSource = "radio_unselected.png";
					}

					// isFirstLoad is still true here, so each assignment recomputes SaveEnabled
					// with the simple non-empty rule.
					AccountNumber = directDepositDetailsObj.AccountNumber;
					Bank = directDepositDetailsObj.BankName;
					RoutingNumber = directDepositDetailsObj.RoutingNumber;
					ReEnterAccountNumber = directDepositDetailsObj.AccountNumber;
					ReEnterRoutingNumber = directDepositDetailsObj.RoutingNumber;
				}

				if (!string.IsNullOrEmpty(directDepositDetailsObj.ESignature))
					ESignature = directDepositDetailsObj.ESignature;
				// Cleared before PaymentPreference is set, so that setter's recompute uses the
				// edited rule; since the fields now equal the cached values, save becomes disabled
				// until the user changes something.
				isFirstLoad = false;
				// A ToBeDecided profile is shown as DirectDeposit; any other saved preference is
				// kept.
				PaymentPreference = profileDetails.paymentPreference == PaymentPreference.ToBeDecided
					? PaymentPreference.DirectDeposit
					: profileDetails.paymentPreference;
			}

			SetPaperCheckContactAddress();
		}

		/// <summary>
		/// Account type is not checked; only the six text fields count, and PaperCheck needs
		/// nothing.
		/// </summary>
		private bool DirectDepositDetailsEntered()
		{
			if (PaymentPreference == PaymentPreference.PaperCheck)
				return true;
			return !string.IsNullOrEmpty(Bank)
			       && !string.IsNullOrEmpty(RoutingNumber)
			       && !string.IsNullOrEmpty(AccountNumber)
			       && !string.IsNullOrEmpty(ESignature)
			       && !string.IsNullOrEmpty(ReEnterRoutingNumber)
			       && !string.IsNullOrEmpty(ReEnterAccountNumber);
		}

		/// <summary>
		/// PaperCheck enables saving only when it differs from the profile's saved preference. For
		/// direct deposit, any empty field disables saving, and so does a full match with the
		/// cached record. For example, if the cached routing number is 111 and both routing fields
		/// are changed to 112, RoutingNumber no longer matches and this returns true.
		/// </summary>
		private bool IsDirectDepositDetailsEdited()
		{
			if (PaymentPreference == PaymentPreference.PaperCheck)
			{
				if (PaymentPreference != profileDetails.paymentPreference)
					return true;
				return false;
			}

			if (string.IsNullOrEmpty(Bank)
			    || string.IsNullOrEmpty(RoutingNumber)
			    || string.IsNullOrEmpty(AccountNumber)
			    || string.IsNullOrEmpty(ESignature)
			    || string.IsNullOrEmpty(ReEnterRoutingNumber)
			    || string.IsNullOrEmpty(ReEnterAccountNumber))
				return false;
			// The signature is checked only for being non-empty, so changing just the signature
			// does not count as an edit.
			if (AccountType.Equals(directDepositDetailsObj.AccountType) && Bank.Equals(directDepositDetailsObj.BankName)
			                                                           && RoutingNumber.Equals(directDepositDetailsObj.RoutingNumber)
			                                                           && AccountNumber == directDepositDetailsObj.AccountNumber
			                                                           && ReEnterRoutingNumber.Equals(directDepositDetailsObj.RoutingNumber)
			                                                           && ReEnterAccountNumber.Equals(directDepositDetailsObj.AccountNumber)
			                                                           && !string.IsNullOrEmpty(ESignature))
				return false;
			return true;
		}

		private void SetPaperCheckContactAddress()
		{
			var address = ProfileService.Instance().GetSavedFormattedAddress();
			DisplayAddress = ProfileService.Instance().FormatDisplayAddress(address, "[Street Name] \n[Line 2] \n[City] [State] [Postal Code]\n[Country]");
		}

		/// <summary>
		/// Returns true only when a profile exists and its saved preference is DirectDeposit; a
		/// null profile returns false.
		/// </summary>
		public bool HideToggleButton()
		{
			if (profileDetails == null || profileDetails.paymentPreference != PaymentPreference.DirectDeposit)
				return false;
			return true;
		}

		/// <summary>
		/// The paper check path sends only the preference and the signature, and passes on the
		/// service's success flag.
		/// </summary>
		public async Task<bool> UpdatePaperCheck(PaymentPreference paymentPreference, string eSignature)
		{
			return await ProfileService.Instance().UpdatePaperCheck(new PaperCheckDetails { paymentPreference = paymentPreference, ESignature = eSignature });
		}


		/// <summary>
		/// Shows the loading overlay with a fixed message when show is true, and hides it
		/// otherwise.
		/// </summary>
		public async Task ShowHideLoadingPageAsync(bool show)
		{
			if (show)
				await LoadingPageService.ShowLoadingPageAsync("Loading...");
			else
				await LoadingPageService.HideLoadingPageAsync();
		}
	}
}
