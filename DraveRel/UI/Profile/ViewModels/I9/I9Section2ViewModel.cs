/*
 * Holds the state of the employer's part of an I-9 form for binding: the chosen List A, B and C
 * identity documents, the authorized representative's details and security question, and the
 * employer's organization and address. The constructor wires the representative's name changes to
 * the e-signature string and sets up the validation rules for the eleven representative and
 * employer fields in parallel, giving several of them starting values. The section checks
 * re-validate fields on demand or read the cached result, then require each field to be both
 * validated and valid. The receipt toggles ask for confirmation before switching a document type
 * to its receipt form and then re-validate the affected titles.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraveRel.Converter.I9;
using DraveRel.Core.Base;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using DraveRel.Validation.ValidationRules.I9;

namespace DraveRel.UI.Profile.ViewModels.I9
{
	public partial class I9Section2ViewModel : BindableBase, II9Section2ViewModel, ICloneable<II9Section2ViewModel>
	{
		/// <summary>
		/// One converter instance serves both directions: it turns each security question value
		/// into display text for the picker and turns the picked text back into the value.
		/// </summary>
		private readonly I9SecurityQuestionToStringConverter securityQuestionConverter = new I9SecurityQuestionToStringConverter();

		private string _authRepESign;

		private IValidatableObject<string> _authRepFirstName = new ValidatableObject<string>();

		private IValidatableObject<string> _authRepLastName = new ValidatableObject<string>();

		private IList<I9ListADocTitleDataModel> _availableListADocTypes = new List<I9ListADocTitleDataModel>();

		private IList<I9ListBDocTitleDataModel> _availableListBDocTypes = new List<I9ListBDocTitleDataModel>();

		private IList<I9ListCDocTitleDataModel> _availableListCDocTypes = new List<I9ListCDocTitleDataModel>();

		private IValidatableObject<DateTime?> _employeeFirstDay = new ValidatableObject<DateTime?>();

		private ListADocTypeEnum _listADocType;

		private II9ListADocDataViewModel _listADoc1 = new I9ListADocDataViewModel();

		private II9ListADocDataViewModel _listADoc2 = new I9ListADocDataViewModel();

		private II9ListADocDataViewModel _listADoc3 = new I9ListADocDataViewModel();

		// Doc B
		private ListBDocTypeEnum _listBDocType;

		private II9ListBDocDataViewModel _listBDoc = new I9ListBDocDataViewModel();

		// Doc C
		private ListCDocTypeEnum _listCDocType;

		private II9ListCDocDataViewModel _listCDoc = new I9ListCDocDataViewModel();

		private int _numberRequiredDocs = -1;

		private IValidatableObject<string> _organizationAddress = new ValidatableObject<string>();

		private IValidatableObject<string> _organizationCityOrTown = new ValidatableObject<string>();

		private IValidatableObject<string> _organizationName = new ValidatableObject<string>();

		private IValidatableObject<string> _organizationState = new ValidatableObject<string>();

		private IValidatableObject<string> _organizationZipCode = new ValidatableObject<string>();

		private Section2ProvidingDocTypeEnum _providedDocsType;

		private IValidatableObject<string> _securityQuestionAnswer = new ValidatableObject<string>();

		private int _securityQuestionSelectedIndex = -1;

		/// <summary>
		/// These flags are true only while a receipt toggle swaps the document type and
		/// re-validates the titles, so code running during that swap can tell it apart from an
		/// ordinary type change.
		/// </summary>
		private bool _settingListADocAsReceipt;

		private bool _settingListBDocAsReceipt;

		private bool _settingListCDocAsReceipt;

		private IValidatableObject<string> _titleOfEmployerOrAuthRep = new ValidatableObject<string>();

		private IValidatableObject<I9SecurityQuestionEnum> authRepSelectedSecurityQuestion = new ValidatableObject<I9SecurityQuestionEnum>();

		/// <summary>
		/// Each read builds a fresh five-item list in a fixed order, so an index from the picker
		/// maps to the same question every time.
		/// </summary>
		public IList<string> SecurityQuestionsItemsSource => new List<string>
		{
			securityQuestionConverter.Convert(I9SecurityQuestionEnum.MothersName),
			securityQuestionConverter.Convert(I9SecurityQuestionEnum.FathersName),
			securityQuestionConverter.Convert(I9SecurityQuestionEnum.CityBorn),
			securityQuestionConverter.Convert(I9SecurityQuestionEnum.BDayOfSon),
			securityQuestionConverter.Convert(I9SecurityQuestionEnum.BDayOfDaughter)
		};

		public int SecurityQuestionSelectedIndex
		{
			get => _securityQuestionSelectedIndex;
			// The index and the stored enum are kept apart: every new index is translated through
			// UpdateSelectedSecurityQuestion, and the enum is what gets validated.
			set => SetProperty(ref _securityQuestionSelectedIndex, value, () => UpdateSelectedSecurityQuestion(
				value));
		}

		public IValidatableObject<string> AuthRepSecurityQuestionAnswer
		{
			get => _securityQuestionAnswer;
			set => SetProperty(ref _securityQuestionAnswer, value);
		}

		public IValidatableObject<I9SecurityQuestionEnum> AuthRepSelectedSecurityQuestion
		{
			get => authRepSelectedSecurityQuestion;
			set => SetProperty(ref authRepSelectedSecurityQuestion, value);
		}

		public Section2ProvidingDocTypeEnum ProvidedDocsType
		{
			get => _providedDocsType;
			set => SetProperty(ref _providedDocsType, value);
		}

		public int NumberRequiredDocs
		{
			get => _numberRequiredDocs;
			private set => SetProperty(ref _numberRequiredDocs, value);
		}

		public CitizenshipEnum AttestedCitizenship { get; set; }

		public ListADocTypeEnum ListADocType
		{
			get => _listADocType;
			// Changing the List A document type hands UpdateListAValidationRules to SetProperty,
			// so the document slots' rules follow the chosen type; the B and C types below work
			// the same way.
			set => SetProperty(ref _listADocType, value, UpdateListAValidationRules);
		}

		public II9ListADocDataViewModel ListADoc1
		{
			get => _listADoc1;
			set => SetProperty(ref _listADoc1, value);
		}

		public II9ListADocDataViewModel ListADoc2
		{
			get => _listADoc2;
			set => SetProperty(ref _listADoc2, value);
		}

		public II9ListADocDataViewModel ListADoc3
		{
			get => _listADoc3;
			set => SetProperty(ref _listADoc3, value);
		}

		public ListBDocTypeEnum ListBDocType
		{
			get => _listBDocType;
			set => SetProperty(ref _listBDocType, value, UpdateListBValidationRules);
		}

		public II9ListBDocDataViewModel ListBDoc
		{
			get => _listBDoc;
			set => SetProperty(ref _listBDoc, value);
		}

		public ListCDocTypeEnum ListCDocType
		{
			get => _listCDocType;
			set => SetProperty(ref _listCDocType, value, UpdateListCValidationRules);
		}

		public II9ListCDocDataViewModel ListCDoc
		{
			get => _listCDoc;
			set => SetProperty(ref _listCDoc, value);
		}

		public IValidatableObject<DateTime?> EmployeeFirstDay
		{
			get => _employeeFirstDay;
			set => SetProperty(ref _employeeFirstDay, value);
		}

		public IValidatableObject<string> TitleOfEmployerOrAuthRep
		{
			get => _titleOfEmployerOrAuthRep;
			set => SetProperty(ref _titleOfEmployerOrAuthRep, value);
		}

		public IValidatableObject<string> AuthRepLastName
		{
			get => _authRepLastName;
			set => SetProperty(ref _authRepLastName, value);
		}

		public IValidatableObject<string> AuthRepFirstName
		{
			get => _authRepFirstName;
			set => SetProperty(ref _authRepFirstName, value);
		}

		public IValidatableObject<string> EmployerName
		{
			get => _organizationName;
			set => SetProperty(ref _organizationName, value);
		}

		public IValidatableObject<string> EmployerAddress
		{
			get => _organizationAddress;
			set => SetProperty(ref _organizationAddress, value);
		}

		public IValidatableObject<string> EmployerCity
		{
			get => _organizationCityOrTown;
			set => SetProperty(ref _organizationCityOrTown, value);
		}

		public IValidatableObject<string> EmployerState
		{
			get => _organizationState;
			set => SetProperty(ref _organizationState, value);
		}

		public IValidatableObject<string> EmployerZipCode
		{
			get => _organizationZipCode;
			set => SetProperty(ref _organizationZipCode, value);
		}

		public string AuthRepESign
		{
			get => _authRepESign;
			private set => SetProperty(ref _authRepESign, value);
		}

		public IList<I9ListADocTitleDataModel> AvailableListADocTypes
		{
			get => _availableListADocTypes;
			set => SetProperty(ref _availableListADocTypes, value);
		}

		public IList<I9ListBDocTitleDataModel> AvailableListBDocTypes
		{
			get => _availableListBDocTypes;
			set => SetProperty(ref _availableListBDocTypes, value);
		}

		public IList<I9ListCDocTitleDataModel> AvailableListCDocTypes
		{
			get => _availableListCDocTypes;
			set => SetProperty(ref _availableListCDocTypes, value);
		}

		public DateTime? WorkUntilDate { get; set; }

		public int CandidateId { get; set; } = -1;

		public I9Section2ViewModel()
		{
			AuthRepLastName.ValueChanged += UpdateAuthRepESign;
			AuthRepFirstName.ValueChanged += UpdateAuthRepESign;
			// Task.WaitAll blocks the constructor until all eleven setup methods finish, so the
			// object is never seen half-configured; if any of them throws, the constructor fails
			// with an AggregateException. Each method touches only its own field, so running them
			// in parallel shares no object between tasks.
			Task.WaitAll(Task.Run(SetEmployeeFirstDayValidations), Task.Run(SetTitleOfEmployerAuthRepValidations),
				Task.Run(SetAuthRepLastNameValidations), Task.Run(SetAuthRepFirstNameValidations),
				Task.Run(SetOrganizationNameValidations), Task.Run(SetOrganizationAddressValidations),
				Task.Run(SetOrganizationCityOrTownValidations), Task.Run(SetOrganizationStateValidations),
				Task.Run(SetOrganizationZipCodeValidations), Task.Run(SetAuthRepSecurityQuestionValidations),
				Task.Run(SetAuthRepSecurityAnswerValidations));
		}

		private void UpdateAuthRepESign(object sender, EventArgs e)
		{
			// Joins first and last name with one space, e.g. "A" and "B" give "A B"; a null part
			// is concatenated as empty, so an unset first name gives " B".
			AuthRepESign = AuthRepFirstName.Value + " " + AuthRepLastName.Value;
		}

		private void SetAuthRepSecurityAnswerValidations()
		{
			// The answer must be non-empty and pass the 50-character maximum; no starting value is
			// set, so it stays invalid until the user types one.
			AuthRepSecurityQuestionAnswer.IsRequired = true;
			AuthRepSecurityQuestionAnswer.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
			{
				new NotEmptyValidationRule("Please enter a value"),
				new MaxLengthValidationRule(50, "Please enter a value that is less than 50 characters")
			});
		}

		private void SetAuthRepSecurityQuestionValidations()
		{
			AuthRepSelectedSecurityQuestion.IsRequired = true;
			// Only the five real questions are accepted, so Unknown, which an out-of-range picker
			// index produces, fails with the "select a security question" message.
			AuthRepSelectedSecurityQuestion.Validations = new ValidationRulesCollection<I9SecurityQuestionEnum>(
				new List<IValidationRule<I9SecurityQuestionEnum>>
				{
					new MatchesAcceptedValuesValidationRule<I9SecurityQuestionEnum>("Please select a security question to answer",
						new List<I9SecurityQuestionEnum>
						{
							I9SecurityQuestionEnum.MothersName, I9SecurityQuestionEnum.FathersName,
							I9SecurityQuestionEnum.CityBorn, I9SecurityQuestionEnum.BDayOfSon,
							I9SecurityQuestionEnum.BDayOfDaughter
						}, false)
				});
		}

		private void UpdateSelectedSecurityQuestion(int index)
		{
			// Index -1, the starting value, or any index past the fourth falls back to Unknown
			// instead of throwing on the list lookup.
			if (index < 0 || index >= SecurityQuestionsItemsSource.Count)
			{
				AuthRepSelectedSecurityQuestion.Value = I9SecurityQuestionEnum.Unknown;
				return;
			}

			var selectedItem = SecurityQuestionsItemsSource[index];
			// For example index 2 reads the CityBorn display text, which ConvertBack maps back to
			// CityBorn.
			AuthRepSelectedSecurityQuestion.Value = securityQuestionConverter.ConvertBack(selectedItem);
		}

		private void SetOrganizationZipCodeValidations()
		{
			EmployerZipCode.IsRequired = true;
			// Rules run against the text: "1234" fails the 5-character minimum, "123456" the
			// maximum and "12a45" the numbers-only rule, so only exactly five digits pass.
			EmployerZipCode.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
			{
				new NotEmptyValidationRule("Please enter a value for zip code"),
				new NumbersOnlyValidationRule("Please enter only numbers"),
				new MinLengthValidationRule(5, "Please enter a 5 digit zip code"),
				new MaxLengthValidationRule(5, "Please enter a 5 digit zip code")
			});
			// A starting value is set and validated at once, so the field begins in a validated
			// state instead of needing validation.
			EmployerZipCode.Value = "12345";
			EmployerZipCode.Validate();
		}

		private void SetOrganizationStateValidations()
		{
			EmployerState.IsRequired = true;
			// A state must be letters only and two or three characters long, e.g. "TX" passes
			// while "T" or "Texas" does not.
			EmployerState.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
			{
				new NotEmptyValidationRule("Please enter a value for state"),
				new LettersOnlyValidationRule("Please enter a value without numbers or symbols", false),
				new MinLengthValidationRule(2, "Please enter a state abbreviation"),
				new MaxLengthValidationRule(3, "Please enter a state abbreviation")
			});
			EmployerState.Value = "TX";
			EmployerState.Validate();
		}

		private void SetOrganizationCityOrTownValidations()
		{
			EmployerCity.IsRequired = true;
			EmployerCity.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
			{
				new NotEmptyValidationRule("Please enter the city or town of the organization")
			});
			// As with the other employer fields, the starting value is validated immediately so
			// the section check sees it as already validated.
			EmployerCity.Value = "Springfield";
			EmployerCity.Validate();
		}

		private void SetOrganizationAddressValidations()
		{
			EmployerAddress.IsRequired = true;
			EmployerAddress.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
			{
				new NotEmptyValidationRule("Please enter the address of the organization")
			});
			
			EmployerAddress.Value = "100 Example Street Suite 1";
			EmployerAddress.Validate();
		}

		private void SetOrganizationNameValidations()
		{
			EmployerName.IsRequired = true;
			EmployerName.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
			{
				new NotEmptyValidationRule("Please enter the name of the organization")
			});
			EmployerName.Value = "Example Staffing";
			EmployerName.Validate();
		}

		private void SetAuthRepFirstNameValidations()
		{
			AuthRepFirstName.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
			{
				new NotEmptyValidationRule("Please enter a value for first name"),
				new RegularExpressionValidationRule("^[a-zA-Z \\-’']*$", "Please enter a value without numbers or symbols",
					false),
				new MaxLengthValidationRule(50u, "Please enter a value with less than 50 characters")
			});

			// Unlike the employer fields, the name gets no starting value and is not validated
			// here, so it stays unvalidated until the user enters it or a section check runs
			// validation.
			AuthRepFirstName.IsRequired = true;
		}

		private void SetAuthRepLastNameValidations()
		{
			AuthRepLastName.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
			{
				new NotEmptyValidationRule("Please enter a value for last name"),
				new RegularExpressionValidationRule("^[a-zA-Z \\-’']*$", "Please enter a value without numbers or symbols",
					false),
				new MaxLengthValidationRule(50u, "Please enter a value with less than 50 characters")
			});
			AuthRepLastName.IsRequired = true;
		}

		private void SetTitleOfEmployerAuthRepValidations()
		{
			TitleOfEmployerOrAuthRep.IsRequired = true;
			TitleOfEmployerOrAuthRep.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
			{
				new NotEmptyValidationRule("Please enter your title or \"Authorized Representative\"")
			});

			// The default fills in the generic title the error message suggests, so the field is
			// valid unless the user clears it.
			TitleOfEmployerOrAuthRep.Value = "Authorized Representative";
			TitleOfEmployerOrAuthRep.Validate();
		}

		private void SetEmployeeFirstDayValidations()
		{
			EmployeeFirstDay.IsRequired = true;
			EmployeeFirstDay.Validations =
				new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>
				{
					new DateMustBeInTheFutureValidationRule("Please enter a day in the future", false)
				});
			// Midnight today plus one day minus one millisecond is the last millisecond of today,
			// which is then checked against the future-date rule right away.
			EmployeeFirstDay.Value = DateTime.Now.Date.AddDays(1).AddMilliseconds(-1);
			EmployeeFirstDay.Validate();
		}

		public bool IsListADocsValid(bool runValidation = true)
		{
			// An Unknown type fails before any slot is validated, whatever runValidation says.
			if (ListADocType == ListADocTypeEnum.Unknown) return false;

			// With runValidation false the slots' cached results are used, and any slot still
			// flagged NeedsValidation counts as invalid.
			if (runValidation)
			{
				ListADoc1.Validate(true);
				ListADoc2.Validate(true);
				ListADoc3.Validate(true);
			}

			// All three List A slots must pass; the check does not vary with the selected type.
			return !ListADoc1.NeedsValidation && ListADoc1.IsValid &&
			       !ListADoc2.NeedsValidation && ListADoc2.IsValid &&
			       !ListADoc3.NeedsValidation && ListADoc3.IsValid;
		}

		public bool IsListBDocValid(bool runValidation = true)
		{
			if (ListBDocType == ListBDocTypeEnum.Unknown) return false;

			if (runValidation)
			{
				ListBDoc.Validate(true);
			}

			// Same contract as the List A check, applied to the single List B document.
			return !ListBDoc.NeedsValidation && ListBDoc.IsValid;
		}

		public bool IsAuthRepSectionValid(bool runValidation = true)
		{
			// Validating every field first also fills in error messages for display, not only the
			// returned result.
			if (runValidation)
			{
				EmployeeFirstDay.Validate();
				TitleOfEmployerOrAuthRep.Validate();
				AuthRepLastName.Validate();
				AuthRepFirstName.Validate();
				EmployerName.Validate();
				EmployerAddress.Validate();
				EmployerCity.Validate();
				EmployerState.Validate();
				EmployerZipCode.Validate();
				AuthRepSelectedSecurityQuestion.Validate();
				AuthRepSecurityQuestionAnswer.Validate();
			}

			// A field that has never been validated fails here even if its value would pass, which
			// is why the constructor validates the fields it pre-fills.
			return !EmployeeFirstDay.NeedsValidation && EmployeeFirstDay.IsValid &&
			       !TitleOfEmployerOrAuthRep.NeedsValidation && TitleOfEmployerOrAuthRep.IsValid &&
			       !AuthRepLastName.NeedsValidation && AuthRepLastName.IsValid &&
			       !AuthRepFirstName.NeedsValidation && AuthRepFirstName.IsValid &&
			       !EmployerName.NeedsValidation && EmployerName.IsValid &&
			       !EmployerAddress.NeedsValidation && EmployerAddress.IsValid &&
			       !EmployerCity.NeedsValidation && EmployerCity.IsValid &&
			       !EmployerState.NeedsValidation && EmployerState.IsValid &&
			       !EmployerZipCode.NeedsValidation && EmployerZipCode.IsValid &&
			       !AuthRepSelectedSecurityQuestion.NeedsValidation && AuthRepSelectedSecurityQuestion.IsValid &&
			       !AuthRepSecurityQuestionAnswer.NeedsValidation && AuthRepSecurityQuestionAnswer.IsValid;
		}

		/// <summary>
		/// Validates only the one sub-field named by the enum and returns that result, so a single
		/// input can be checked as the user leaves it; any field not listed, including one outside
		/// these document slots, returns false.
		/// </summary>
		public bool ValidateListField(I9Section2FullFieldsEnum field)
		{
			switch (field)
			{
				case I9Section2FullFieldsEnum.ListADoc1DocumentTitle:
					return ListADoc1.Title.Validate();
				case I9Section2FullFieldsEnum.ListADoc1IssuingAuthority:
					return ListADoc1.IssuingAuthority.Validate();
				case I9Section2FullFieldsEnum.ListADoc1DocumentNumber:
					return ListADoc1.DocNumber.Validate();
				case I9Section2FullFieldsEnum.ListADoc1ExpirationDate:
					return ListADoc1.ExpirationDate.Validate();
				case I9Section2FullFieldsEnum.ListADoc2DocumentTitle:
					return ListADoc2.Title.Validate();
				case I9Section2FullFieldsEnum.ListADoc2IssuingAuthority:
					return ListADoc2.IssuingAuthority.Validate();
				case I9Section2FullFieldsEnum.ListADoc2DocumentNumber:
					return ListADoc2.DocNumber.Validate();
				case I9Section2FullFieldsEnum.ListADoc2ExpirationDate:
					return ListADoc2.ExpirationDate.Validate();
				case I9Section2FullFieldsEnum.ListADoc3DocumentTitle:
					return ListADoc3.Title.Validate();
				case I9Section2FullFieldsEnum.ListADoc3IssuingAuthority:
					return ListADoc3.IssuingAuthority.Validate();
				case I9Section2FullFieldsEnum.ListADoc3DocumentNumber:
					return ListADoc3.DocNumber.Validate();
				case I9Section2FullFieldsEnum.ListADoc3ExpirationDate:
					return ListADoc3.ExpirationDate.Validate();
				// The List B and List C enum names carry a "Doc1" label but map to the single B
				// and C document.
				case I9Section2FullFieldsEnum.ListBDoc1DocumentTitle:
					return ListBDoc.Title.Validate();
				case I9Section2FullFieldsEnum.ListBDoc1IssuingAuthority:
					return ListBDoc.IssuingAuthority.Validate();
				case I9Section2FullFieldsEnum.ListBDoc1DocumentNumber:
					return ListBDoc.DocNumber.Validate();
				case I9Section2FullFieldsEnum.ListBDoc1ExpirationDate:
					return ListBDoc.ExpirationDate.Validate();
				case I9Section2FullFieldsEnum.ListCDoc1DocumentTitle:
					return ListCDoc.Title.Validate();
				case I9Section2FullFieldsEnum.ListCDoc1IssuingAuthority:
					return ListCDoc.IssuingAuthority.Validate();
				case I9Section2FullFieldsEnum.ListCDoc1DocumentNumber:
					return ListCDoc.DocNumber.Validate();
				case I9Section2FullFieldsEnum.ListCDoc1ExpirationDate:
					return ListCDoc.ExpirationDate.Validate();
				default:
					return false;
			}
		}

		public async Task<bool> ToggleListADocReceiptAsync()
		{
			var convertor = new ListADocIsReceiptConverter();
			// The converter reports whether the current type is already a receipt; if it is not,
			// this toggle would turn it into one.
			var isGoingToBeReceipt = !convertor.Convert(ListADocType);

			if (isGoingToBeReceipt)
			{
				// Turning into a receipt needs the user to confirm; the variable is reused so that
				// true now means the user declined.
				isGoingToBeReceipt = !await ReceiptAlertConfirmationAsync();
			}

			if (isGoingToBeReceipt)
			{
				// Declining returns false and leaves the type and flags untouched; switching back
				// from a receipt skips the prompt.
				return false;
			}

			_settingListADocAsReceipt = true;
			var start = ListADocType;
			// The toggle converter maps the current type to its receipt or non-receipt
			// counterpart; didValueChange reports false when it returns the same type.
			ListADocType = ListADocTypeReceiptToggleConverter.Convert(ListADocType);
			var didValueChange = start != ListADocType;
			// All three titles are re-validated while the flag is still set, because the type
			// change can alter which titles are valid.
			ListADoc1.Title.Validate();
			ListADoc2.Title.Validate();
			ListADoc3.Title.Validate();
			_settingListADocAsReceipt = false;

			return didValueChange;
		}

		public async Task<bool> ToggleListBDocReceiptAsync()
		{
			var convertor = new ListBDocIsReceiptConverter();
			var isGoingToBeReceipt = !convertor.Convert(ListBDocType);

			if (isGoingToBeReceipt)
			{
				// Same confirmation step as the List A toggle: only a move into receipt form asks,
				// and a refusal returns false with nothing changed.
				isGoingToBeReceipt = !await ReceiptAlertConfirmationAsync();
			}

			if (isGoingToBeReceipt)
			{
				return false;
			}

			_settingListBDocAsReceipt = true;
			var start = ListBDocType;
			ListBDocType = ListBDocTypeReceiptToggleConverter.Convert(ListBDocType);

			var didValueChange = start != ListBDocType;
			// The single List B title is re-validated before the flag is cleared.
			ListBDoc.Title.Validate();
			_settingListBDocAsReceipt = false;

			return didValueChange;
		}
	}
}
