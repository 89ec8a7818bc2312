/*
 * Backs a form that collects a candidate's name, SSN, birth date, driver's license number and
 * issuing state, and submits them with a tag definition id through the profile service. The
 * constructor fills the state list from the per-state license criteria and installs each field's
 * validation rules. As the view validates one field at a time through ValidateFieldCommand,
 * choosing a state swaps in that state's license-number patterns, and the submit button follows
 * the cached validity flags. SubmitCommand validates every field again, asks the service to check
 * the license against the state, and only then sends the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Controller.Interfaces;
using DraveRel.Core;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.Models.Request;
using DraveRel.Models.Response;
using DraveRel.Services.Interfaces;
using DraveRel.UI.Controls;
using DraveRel.UI.Resources;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using Xamarin.Forms;

namespace DraveRel.UI.JobOffers.ViewModels
{
    public class DrivingRecordInfoPageViewModel : V3BaseViewModel
    {
        #region Fields

        private IValidatableObject<DateTime?> _dateOfBirth = new ValidatableObject<DateTime?>();
        private IValidatableObject<string> _driversLicenseNumber = new ValidatableObject<string>();
        private bool _emailCopy;
        private IValidatableObject<string> _firstName = new ValidatableObject<string>();
        private bool _isSubmitButtonEnabled;
        private IValidatableObject<string> _lastName = new ValidatableObject<string>();
        private IValidatableObject<string> _middleName = new ValidatableObject<string>();
        private IValidatableObject<string> _ssn = new ValidatableObject<string>();
        private IValidatableObject<string> _stateOfIssuance = new ValidatableObject<string>();
        private List<string> _statesList = new List<string>();
        private readonly Guid _mvrTagDefinitionId;
        private readonly IProfileService _profileService;
        /// <summary>
        /// Serves two roles: its State values fill StatesList, and the entry whose State matches
        /// the chosen state supplies the license-number patterns and the criteria text shown in
        /// error messages.
        /// </summary>
        private readonly List<ValidDriverLicenseCriteria> _driversLicenceValidationCriteria;

        #endregion

        #region Properties

        public IValidatableObject<DateTime?> DateOfBirth
        {
            get => _dateOfBirth;
            set => SetProperty(ref _dateOfBirth, value);
        }

        public IValidatableObject<string> DriversLicenseNumber
        {
            get => _driversLicenseNumber;
            set => SetProperty(ref _driversLicenseNumber, value);
        }
        public bool EmailCopy
        {
            get => _emailCopy;
            set => SetProperty(ref _emailCopy, value);
        }

        public IValidatableObject<string> FirstName
        {
            get => _firstName;
            set => SetProperty(ref _firstName, value);
        }

        public bool IsSubmitButtonEnabled
        {
            get => _isSubmitButtonEnabled;
            set => SetProperty(ref _isSubmitButtonEnabled, value);
        }

        public IValidatableObject<string> LastName
        {
            get => _lastName;
            set => SetProperty(ref _lastName, value);
        }
        public IValidatableObject<string> MiddleName
        {
            get => _middleName;
            set => SetProperty(ref _middleName, value);
        }

        public IValidatableObject<string> Ssn
        {
            get => _ssn;
            set => SetProperty(ref _ssn, value);
        }

        public IValidatableObject<string> StateOfIssuance
        {
            get => _stateOfIssuance;
            set => SetProperty(ref _stateOfIssuance, value);
        }

        public List<string> StatesList
        {
            get => _statesList;
            set => SetProperty(ref _statesList, value);
        }

        /// <summary>
        /// Builds a new Command on every read, so each binding gets its own instance around
        /// SubmitInfoAsync.
        /// </summary>
        public ICommand SubmitCommand => new Command(async () => await SubmitInfoAsync());

        /// <summary>
        /// The view passes which field to check, usually when that field changes or loses focus;
        /// ValidateFieldAsync then refreshes IsSubmitButtonEnabled.
        /// </summary>
        public ICommand ValidateFieldCommand => new Command<DrivingRecordInfoFieldsEnum>(async field => await ValidateFieldAsync(field));

        #endregion

        #region Constructors

        /// <summary>
        /// Throws ArgumentNullException for null license criteria or profile service. First and
        /// last name start with the profile's values, and SetValidationRules runs last, after the
        /// fields hold those values.
        /// </summary>
        public DrivingRecordInfoPageViewModel(IFlyoutPageService flyoutPageService, ILoadingPageService loadingPageService, INavigation navigation, ISupportController supportController, List<ValidDriverLicenseCriteria> driversLicenseRegexs, CandidateProfileDetails profileDetails, IProfileService profileService, Guid mvrTagDefinitionId, bool hideCondensedOptions = false) : base(flyoutPageService, loadingPageService, navigation, supportController, hideCondensedOptions)
        {
            _driversLicenceValidationCriteria = driversLicenseRegexs ?? throw new ArgumentNullException(nameof(driversLicenseRegexs));
            FirstName.Value = profileDetails.FirstName;
            LastName.Value = profileDetails.LastName;
            _profileService = profileService ?? throw new ArgumentNullException(nameof(profileService));
            _mvrTagDefinitionId = mvrTagDefinitionId;
            // The picker order follows the criteria list, and duplicate states are kept.
            StatesList = _driversLicenceValidationCriteria.Select(x => x.State).ToList();

            SetValidationRules();
        }

        #endregion

        #region Methods

        /// <summary>
        /// With runValidation false, this only reads the state each field already holds, with no
        /// rules run and no service call; ValidateFieldAsync uses this mode to enable the button.
        /// With true, every rule runs and the server check follows.
        /// </summary>
        private async Task<bool> AreFieldsValidAsync(bool runValidation = false)
        {
            if (!runValidation)
            {
                //This is needed to make sure all validations have been 
                //triggered at least once before allowing for a submit.
                return FirstName.IsValid &&
                       !FirstName.NeedsValidation &&
                       MiddleName.IsValid &&
                       !MiddleName.NeedsValidation &&
                       LastName.IsValid &&
                       !LastName.NeedsValidation &&
                       Ssn.IsValid &&
                       !Ssn.NeedsValidation &&
                       DateOfBirth.IsValid &&
                       !DateOfBirth.NeedsValidation &&
                       DriversLicenseNumber.IsValid &&
                       !DriversLicenseNumber.NeedsValidation &&
                       StateOfIssuance.IsValid &&
                       !StateOfIssuance.NeedsValidation;
            }

            // The non-short-circuit & makes all seven Validate calls run, so every invalid field
            // shows its error at once; with && a failing FirstName would leave the other six
            // unchecked.
            bool validateReturn = FirstName.Validate() & MiddleName.Validate() & LastName.Validate() & Ssn.Validate() & DateOfBirth.Validate() & DriversLicenseNumber.Validate() & StateOfIssuance.Validate();

            // Local rule failures return false before the server is called, so the service only
            // gets a number and state that passed the local rules.
            if (!validateReturn)
            {
                return false;
            }

            try
            {
                ValidateDriverLicenseResponse driversLicenseResult = await _profileService.ValidateDriversLicenseAsync(DriversLicenseNumber.Value, StateOfIssuance.Value);

                // A server rejection is written onto DriversLicenseNumber, so the error shows
                // under that field even though its local rules passed.
                if (!driversLicenseResult.IsValid)
                {
                    DriversLicenseNumber.IsValid = false;
                    // With criteria text, the message reads "Value does not meet selected state's
                    // requirements:" plus that text on a new line; without it, a generic message.
                    DriversLicenseNumber.ErrorMessage = !string.IsNullOrWhiteSpace(driversLicenseResult.ValidationCriteria) ? $"Value does not meet selected state's requirements:\n{driversLicenseResult.ValidationCriteria}" : "Driver's license number is not valid for selected state";
                }

                return driversLicenseResult.IsValid;
            }
            catch (Exception ex)
            {
                Logger.Log("Attempted to validate driver's license number but the validation failed", ex);
                //if there is an exception in the validation we will ignore the result and submit with whatever is provided.
                return true;
            }
        }

        /// <summary>
        /// Each field gets a rule list; fields marked IsRequired have a not-empty or not-null rule
        /// first.
        /// </summary>
        private void SetValidationRules()
        {
            FirstName.IsRequired = true;
            // The name pattern accepts ASCII letters and digits, the accented Latin ranges,
            // hyphen, both apostrophe forms, period, comma and space. Its * quantifier also
            // matches an empty string, so emptiness is caught by NotEmptyValidationRule alone.
            FirstName.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
            {
                new NotEmptyValidationRule("Please enter a value"),
                //Accent, Latin
                new RegularExpressionValidationRule(@"^[a-zA-Z0-9ªµºÀ-ÖØ-öø-ÿ\-’'., ]*$", "Please enter a valid value")
            });
            FirstName.NeedsValidation = false;

            MiddleName.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
            {
                //Accent, Latin
                new RegularExpressionValidationRule(@"^[a-zA-Z0-9ªµºÀ-ÖØ-öø-ÿ\-’'., ]*$", "Please enter a valid value", true)
            });
            
            LastName.IsRequired = true;
            LastName.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
            {
                new NotEmptyValidationRule("Please enter a value"),
                //Accent, Latin
                new RegularExpressionValidationRule(@"^[a-zA-Z0-9ªµºÀ-ÖØ-öø-ÿ\-’'., ]*$", "Please enter a valid value")
            });
            LastName.NeedsValidation = false;

            Ssn.IsRequired = true;
            // The SSN pattern accepts nine digits with or without hyphens, rejecting an area of
            // 000 or 666 or one starting with 9, a group of 00 and a serial of 0000. Example:
            // "123-45-6789" and "123456789" pass; "900-12-3456" and "123-00-6789" fail.
            Ssn.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
            {
                new NotEmptyValidationRule("Please enter a value"),
                //Short SSN 123-45-6789 or 123456789
                new RegularExpressionValidationRule(@"^(?!(000|666|9))\d{3}-(?!00)\d{2}-(?!0000)\d{4}$|^(?!(000|666|9))\d{3}(?!00)\d{2}(?!0000)\d{4}$", "Please enter a valid value")
            });

            DateOfBirth.IsRequired = true;
            DateOfBirth.Validations = new ValidationRulesCollection<DateTime?>(new List<IValidationRule<DateTime?>>
            {
                new NotNullValidationRule("Please select a date"),
                new MustBe18YearsOldValidationRule("You must be at least 18 years old")
            });

            DriversLicenseNumber.IsRequired = true;
            // Only the not-empty rule is set here; the state-specific pattern rule is added later
            // by UpdateDriversLicenseNumberValidation once a state is chosen.
            DriversLicenseNumber.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
            {
                new NotEmptyValidationRule("Please enter a value")
            });

            StateOfIssuance.IsRequired = true;
            // A valid state is 2 or 3 letters only; "TX" passes, "T1" fails the letters rule and
            // "T" the minimum length.
            StateOfIssuance.Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
            {
                new NotEmptyValidationRule("Please make a selection"),
                new LettersOnlyValidationRule("Please enter a value without numbers or symbols"),
                new MinLengthValidationRule(2, "Please enter a state abbreviation"),
                new MaxLengthValidationRule(3, "Please enter a state abbreviation")
            });
        }

        /// <summary>
        /// The loading page is shown first and then hidden on each exit: after a validation
        /// failure, after an exception, and before the success alert.
        /// </summary>
        private async Task SubmitInfoAsync()
        {
            try
            {
                await LoadingPageService.ShowLoadingPageAsync(ResourceLoader.GetString("res_cand_submit_loading_message"));

                // Passing true runs every rule and the server license check, rather than reading
                // the flags that enabled the button.
                if (!await AreFieldsValidAsync(true))
                {
                    await LoadingPageService.HideLoadingPageAsync();
                    return;
                }

                // First and last name go only into Signature as "First Last", e.g. "Ana Ruiz"; the
                // tag list holds the single id passed to the constructor.
                var request = new CandidateVerificationRequest
                {
                    MiddleName = MiddleName.Value,
                    Ssn = Ssn.Value,
                    DateOfBirth = DateOfBirth.Value,
                    DriversLicenseNumber = DriversLicenseNumber.Value,
                    StateOfIssuance = StateOfIssuance.Value,
                    EmailCopyToCandidate = EmailCopy,
                    Signature = $"{FirstName.Value} {LastName.Value}",
                    TagDefinitionId = new List<Guid> { _mvrTagDefinitionId }
                };

                await _profileService.SubmitMvrAsync(request);
            }
            catch (Exception ex)
            {
                await LoadingPageService.HideLoadingPageAsync();
                await AlertHelper.DisplayAlert(ResourceLoader.GetString("GenericErrorTitle"), ResourceLoader.GetString("GenericErrorMessage"), ResourceLoader.GetString("Ok"), ex);
                return;
            }

            await LoadingPageService.HideLoadingPageAsync();
            await AlertHelper.DisplayAlert(ResourceLoader.GetString("SubmittedSuccessfully"), ResourceLoader.GetString("MVRSubmittedMessage"), ResourceLoader.GetString("Ok"));
            // Reached only after SubmitMvrAsync completes without throwing.
            App.ActiveDashBoard();
        }

        //This method adjusts the drivers license number's validation criteria based on the selected state
        private void UpdateDriversLicenseNumberValidation()
        {
            // Matches the state string exactly, so the chosen value must equal a criteria State as
            // given in StatesList.
            ValidDriverLicenseCriteria regexs = _driversLicenceValidationCriteria.FirstOrDefault(x =>
                x.State == StateOfIssuance.Value);

            // With no match, the log is written and the license keeps whatever rules it had,
            // including an earlier state's pattern rule if one was added.
            if (regexs == null)
            {
                Logger.Log("Missing regex", $"Attempting to get the driver's license regex for '{StateOfIssuance.Value}', but was unable to find it in the list of regexs.");
                return;
            }

            //We need to remove previous validations added before setting it to the Validations property again.
            List<IValidationRule<string>> validationsList = DriversLicenseNumber.Validations.ToList();
            // The type is compared exactly, so only a MultipleRegularExpressionValidationRule is
            // removed. Each call removes one before adding one, so this method alone never leaves
            // more than one on the list.
            IValidationRule<string> regularExpressionValidation = validationsList.FirstOrDefault(x => x.GetType() == typeof(MultipleRegularExpressionValidationRule));
            if (regularExpressionValidation != null)
            {
                validationsList.Remove(regularExpressionValidation);
            }

            // The new rule takes every pattern listed for the state; its message follows the same
            // criteria-text-or-generic choice as the server check.
            validationsList.Add(new MultipleRegularExpressionValidationRule(regexs.ValidRegexExpressions,
                !string.IsNullOrWhiteSpace(regexs.ValidationCriteria) ? $"Value does not meet selected state's requirements:\n{regexs.ValidationCriteria}" : "Driver's license number is not valid for selected state"));

            // The edited copy replaces the collection as a whole, through the Validations setter.
            DriversLicenseNumber.Validations = new ValidationRulesCollection<string>(validationsList);
        }

        private async Task ValidateFieldAsync(DrivingRecordInfoFieldsEnum field)
        {
            switch (field)
            {
                case DrivingRecordInfoFieldsEnum.FirstName:
                    FirstName.Validate();
                    break;
                case DrivingRecordInfoFieldsEnum.MiddleName:
                    MiddleName.Validate();
                    break;
                case DrivingRecordInfoFieldsEnum.LastName:
                    LastName.Validate();
                    break;
                case DrivingRecordInfoFieldsEnum.Ssn:
                    Ssn.Validate();
                    break;
                case DrivingRecordInfoFieldsEnum.DateOfBirth:
                    DateOfBirth.Validate();
                    break;
                case DrivingRecordInfoFieldsEnum.DriversLicenseNumber:
                    DriversLicenseNumber.Validate();
                    break;
                case DrivingRecordInfoFieldsEnum.StateOfIssuance:
                    // The license rule is swapped only when the state passes its own rules; an
                    // invalid state leaves the earlier pattern in place.
                    if (StateOfIssuance.Validate())
                    {
                        UpdateDriversLicenseNumberValidation();

                        //If driver's license already has a value, trigger its validation whenever the state changes.
                        if (!string.IsNullOrWhiteSpace(DriversLicenseNumber.Value))
                        {
                            DriversLicenseNumber.Validate();
                        }
                    }
                    break;
                default:
                    Logger.Log("Not Implemented Field Validation", $"Attempting to validate field {field} but it is not implemented");
                    break;
            }
            
            // This checks the cached flags without running rules, so the button stays disabled
            // until every field has been validated and is currently valid.
            IsSubmitButtonEnabled = await AreFieldsValidAsync();
        }

        #endregion
    }
}
