/*
 * View model for a sign-in screen that offers email, LinkedIn, Google and Apple sign-in, a
 * Facebook password-reset flow and a contact-us form for users who cannot reset. SocialSignInStep
 * selects which panel the view shows: the social sign-in list, the reset request, the "reset sent"
 * confirmation, or the contact-us form. Commands move between these steps and read or reset the
 * shared validatable fields and button-state properties. The reset step's button and entry states
 * stay in step with FacebookEmail's validation result. The constructor must install the validation
 * rules before any command runs.
 */
using Xamarin.Essentials;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Core;
using DraveRel.Core.AuthenticationClient;
using DraveRel.Enums;
using DraveRel.Helpers;
using DraveRel.Resources;
using DraveRel.Utilities;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using Xamarin.Forms;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace DraveRel.UI.Profile.ViewModels
{
    /// <summary>
    /// Exposes only commands and bindable state. Navigation for the email and social providers is
    /// delegated to one SignInOptions instance, and the Facebook reset calls go to the profile
    /// service.
    /// </summary>
    public class SocialSignInVm : global::Core.Base.BaseViewModel
    {
        /// <summary>
        /// Rules are built before the SignInOptions instance is created, so every validatable field
        /// already has its validators when the first command or binding touches it. A null email
        /// manager fails fast here rather than later when OpenEmailCommand runs.
        /// </summary>
        public SocialSignInVm(IOpenEmailManager openEmailManager)
        {
            _openEmailManager = openEmailManager ?? throw new ArgumentNullException(nameof(openEmailManager));
            CreateFacebookEmailValidationRules();
            _signInOptionsPage = new SignInOptions(string.Empty, UserSource.MainActivity) { IsPageVisible = true };
        }

        private readonly IOpenEmailManager _openEmailManager;
        /// <summary>
        /// Both services are singletons captured once, when the view model is constructed.
        /// </summary>
        private readonly ICustomResourceManager _resourceManager = CustomResourceManager.Instance;
        private readonly IProfileService _profileService = ProfileService.Instance();
        /// <summary>
        /// Created with an empty string and UserSource.MainActivity, then reused by the email,
        /// LinkedIn and Google start methods.
        /// </summary>
        private readonly SignInOptions _signInOptionsPage;

        /// <summary>
        /// Each read of a command property builds a new Command around the matching private method.
        /// </summary>
        public ICommand EmailSignInCommand
        {
            get
            {
                return new Command(async () => await StartEmailSignIn());
            }
        }

        public ICommand LinkedInSignInCommand
        {
            get
            {
                return new Command(async () => await StartLinkedInSignIn());
            }
        }
        public ICommand GoogleSignInCommand
        {
            get
            {
                return new Command(async () => await StartGoogleSignIn());
            }
        }

        public ICommand AppleSignInCommand
        {
            get
            {
                return new Command(async () => await StartAppleSignIn());
            }
        }

        /// <summary>
        /// Defaults to true. The setter skips notification when the value is unchanged.
        /// StartAppleSignIn clears it while the Apple session initializes.
        /// </summary>
        private bool _buttonsEnabled = true;
        public bool ButtonsEnabled
        {
            get => _buttonsEnabled;
            set
            {
                if (_buttonsEnabled == value) return;
                _buttonsEnabled = value;
                OnPropertyChanged(nameof(ButtonsEnabled));
            }
        }

        public ICommand SendResetLinkCommand
        {
            get
            {
                return new Command(async () => await SendPasswordResetLinkAsync());
            }
        }

        public ICommand ShowFacebookPasswordResetCommand
        {
            get
            {
                // Passing false keeps whatever email the user already typed, rather than clearing
                // it as TryAnotherEmailCommand does.
                return new Command(() => ShowFacebookPasswordReset(false));
            }
        }
        public ICommand ContactUsCommand => new Command(ShowContactUsInfoGathering);

        private IValidatableObject<string> _contactUsName = new ValidatableObject<string>();
        public IValidatableObject<string> ContactUsName
        {
            get => _contactUsName;
            set
            {
                _contactUsName = value;
                OnPropertyChanged(nameof(ContactUsName));
            }
        }

        private IValidatableObject<string> _contactUsPhoneNumber = new ValidatableObject<string>();
        public IValidatableObject<string> ContactUsPhoneNumber
        {
            get => _contactUsPhoneNumber;
            set
            {
                _contactUsPhoneNumber = value;
                OnPropertyChanged(nameof(ContactUsPhoneNumber));
            }
        }

        private IValidatableObject<string> _contactUsFacebookEmail = new ValidatableObject<string>();
        public IValidatableObject<string> ContactUsFacebookEmail
        {
            get => _contactUsFacebookEmail;
            set
            {
                _contactUsFacebookEmail = value;
                OnPropertyChanged(nameof(ContactUsFacebookEmail));
            }
        }

        private IValidatableObject<string> _facebookEmail = new ValidatableObject<string>();
        public IValidatableObject<string> FacebookEmail
        {
            get => _facebookEmail;
            set
            {
                _facebookEmail = value;
                OnPropertyChanged(nameof(FacebookEmail));
            }
        }

        /// <summary>
        /// Starts false. It is recomputed by the rule setup, ValidateFacebookEmail,
        /// ShowFacebookPasswordReset and GoBackToSocialSignIn.
        /// </summary>
        private bool _isSendResetLinkButtonEnabled;
        public bool IsSendResetLinkButtonEnabled
        {
            get => _isSendResetLinkButtonEnabled;
            set
            {
                _isSendResetLinkButtonEnabled = value;

                OnPropertyChanged(nameof(IsSendResetLinkButtonEnabled));
            }
        }

        public ICommand ValidateFacebookEmailCommand => new Command(ValidateFacebookEmail);

        /// <summary>
        /// Moves through Default, Working, Failure and Success. Success makes a later tap of the
        /// send button skip the service call and go straight to the sent step.
        /// </summary>
        private ActionButtonState _facebookPasswordResetButtonState;
        public ActionButtonState FacebookPasswordResetButtonState
        {
            get => _facebookPasswordResetButtonState;
            set
            {
                _facebookPasswordResetButtonState = value;
                OnPropertyChanged(nameof(FacebookPasswordResetButtonState));
            }
        }

        private bool _isFacebookEmailEntryEnabled = true;
        public bool IsFacebookEmailEntryEnabled
        {
            get => _isFacebookEmailEntryEnabled;
            set
            {
                _isFacebookEmailEntryEnabled = value;
                OnPropertyChanged(nameof(IsFacebookEmailEntryEnabled));
            }
        }
        public ICommand OpenEmailCommand => new Command(async () => await OpenEmailAppAsync());
        /// <summary>
        /// True clears the entered email, so the user starts over with an empty field.
        /// </summary>
        public ICommand TryAnotherEmailCommand => new Command(() => ShowFacebookPasswordReset(true));
        /// <summary>
        /// False keeps the previous email and re-enables sending if it is non-blank.
        /// </summary>
        public ICommand GoBackToSendResetLinkCommand => new Command(() => ShowFacebookPasswordReset(false));
        public ICommand GoBackToSocialSignInCommand => new Command(GoBackToSocialSignIn);

        private SocialSignInStepEnum _socialSignInStep;
        public SocialSignInStepEnum SocialSignInStep
        {
            get => _socialSignInStep;
            set
            {
                _socialSignInStep = value;
                OnPropertyChanged(nameof(SocialSignInStep));
            }
        }
        public ICommand SendContactUsFacebookPasswordResetEmailCommand =>
            new Command(async () => await SendContactUsFacebookPasswordResetEmailAsync());

        /// <summary>
        /// Validates one contact-us field as the user edits it. Enum values other than the three
        /// handled are ignored.
        /// </summary>
        public ICommand ValidateFieldCommand => new Command<SocialSignInFieldEnum>(ValidateField);

        private void ValidateField(SocialSignInFieldEnum field)
        {
            switch (field)
            {
                case SocialSignInFieldEnum.Name:
                    ContactUsName.Validate();
                    break;
                case SocialSignInFieldEnum.PhoneNumber:
                    ContactUsPhoneNumber.Validate();
                    break;
                case SocialSignInFieldEnum.FacebookEmail:
                    ContactUsFacebookEmail.Validate();
                    break;
            }
        }

        /// <summary>
        /// Does nothing until all three contact-us fields pass. The recipient comes from a
        /// resource, with a literal fallback when the lookup returns null. The body has one "label:
        /// value" line per field.
        /// </summary>
        private async Task SendContactUsFacebookPasswordResetEmailAsync()
        {
            if (!ValidateContactUsInfo())
            {
                return;
            }

            var toEmail = _resourceManager.GetString("EvvatraHelpEmail") ?? "apply@recruiting.example";
            var message = new EmailMessage
            {
                Subject = "Facebook account password reset",
                To = new System.Collections.Generic.List<string> { toEmail },
                Body = "Name: " + ContactUsName.Value + "\n" +
                       "Possible Facebook email: " + ContactUsFacebookEmail.Value + "\n" +
                       "Phone number: " + ContactUsPhoneNumber.Value
            };

            try
            {
                // Opens the platform mail composer. On any exception the error is reported and an
                // alert shows the recipient address, formatted into the SendEmailError text.
                await Email.ComposeAsync(message);
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                await Application.Current.MainPage.DisplayAlert(
                    _resourceManager.GetString("GenericErrorTitle"),
                    string.Format(_resourceManager.GetString("SendEmailError"), toEmail),
                    _resourceManager.GetString("Ok"));
            }
        }

        /// <summary>
        /// The non-short-circuit &amp; runs all three Validate calls, so every invalid field shows
        /// its error at once instead of only the first.
        /// </summary>
        private bool ValidateContactUsInfo()
        {
            return ContactUsName.Validate()
                   & ContactUsPhoneNumber.Validate()
                   & ContactUsFacebookEmail.Validate();
        }

        /// <summary>
        /// Clears prior values and errors so the form opens empty each time it is shown.
        /// </summary>
        private void ShowContactUsInfoGathering()
        {
            ContactUsName.ClearErrorsAndReset();
            ContactUsPhoneNumber.ClearErrorsAndReset();
            ContactUsFacebookEmail.ClearErrorsAndReset();

            SocialSignInStep = SocialSignInStepEnum.ContactUsInfoGathering;
        }

        /// <summary>
        /// Returns the reset step to its initial state: the entry is cleared and enabled, the send
        /// button is disabled and its state is Default. Only then does it switch to the sign-in
        /// list.
        /// </summary>
        private void GoBackToSocialSignIn()
        {
            FacebookEmail.ClearErrorsAndReset();
            FacebookPasswordResetButtonState = ActionButtonState.Default;

            IsFacebookEmailEntryEnabled = true;
            IsSendResetLinkButtonEnabled = false;

            ShowSocialSignIn();
        }

        private void ShowSocialSignIn()
        {
            SocialSignInStep = SocialSignInStepEnum.SocialSignIn;
        }
        /// <summary>
        /// Opens the email app through the injected manager, then awaits an already-completed task.
        /// </summary>
        private async Task OpenEmailAppAsync()
        {
            _openEmailManager.OpenEmailApp();

            await Task.CompletedTask;
        }

        /// <summary>
        /// The send button is enabled only when the email is valid and no longer flagged as needing
        /// validation. Otherwise the button state becomes Failure, so an invalid address visibly
        /// marks the button.
        /// </summary>
        private void ValidateFacebookEmail()
        {
            FacebookEmail.Validate();

            var isValid = FacebookEmail.IsValid && !FacebookEmail.NeedsValidation;
            IsSendResetLinkButtonEnabled = isValid;
            FacebookPasswordResetButtonState = isValid ? ActionButtonState.Default : ActionButtonState.Failure;
        }

        /// <summary>
        /// Removes any stored account under the app name and clears the Apple flag before
        /// navigating, so the email flow starts without an old session. The LinkedIn and Google
        /// start methods below do the same before navigating.
        /// </summary>
        private async Task StartEmailSignIn()
        {
            SecureStorageAccountStore.RemoveAccount(App.AppName);
            App.UserIsUsingAppleSignin = false;

            await _signInOptionsPage.GoToEmailPage();
        }

        private async Task StartLinkedInSignIn()
        {
            SecureStorageAccountStore.RemoveAccount(App.AppName);
            App.UserIsUsingAppleSignin = false;
            await _signInOptionsPage.GoToSocialSignIn(new LinkedInSignIn(), "LinkedIn");
        }

        private async Task StartGoogleSignIn()
        {
            SecureStorageAccountStore.RemoveAccount(App.AppName);
            App.UserIsUsingAppleSignin = false;
            await _signInOptionsPage.GoToSocialSignIn(new GoogleSignIn(), "google");
        }

        /// <summary>
        /// Buttons are disabled while the Apple session initializes and re-enabled only when that
        /// completes. If it throws, the error is logged as critical and the app goes back to login,
        /// with ButtonsEnabled left false.
        /// </summary>
        private async Task StartAppleSignIn()
        {
            try
            {
                ButtonsEnabled = false;
                await ProfileService.Instance().InitializeAppleSignInSession();
                ButtonsEnabled = true;
            }
            catch (Exception exception)
            {
                Core.Logger.Log("SignInOptions :- AppleSignIn_Tapped", exception, AppLogLevel.Critical);
                App.BacktoLogin();
            }
        }

        /// <summary>
        /// A second tap after a successful send only shows the confirmation step. An invalid email
        /// sets Failure without calling the service.
        /// </summary>
        private async Task SendPasswordResetLinkAsync()
        {
            if (FacebookPasswordResetButtonState == ActionButtonState.Success)
            {
                ShowResetPasswordEmailSent();
                return;
            }

            if (!FacebookEmail.Validate())
            {
                FacebookPasswordResetButtonState = ActionButtonState.Failure;
                return;
            }

            // The entry is locked and the button shows Working while the request is in flight.
            IsFacebookEmailEntryEnabled = false;
            FacebookPasswordResetButtonState = ActionButtonState.Working;
            try
            {
                await _profileService.SendPasswordResetEmailAsync(FacebookEmail.Value);
            }
            catch (Exception ex)
            {
                var title = _resourceManager.GetString("GenericErrorTitle");
                var message = _resourceManager.GetString("FacebookPasswordResetLinkError");
                // A message containing "Candidate does not exist" is treated as an unknown email.
                // It is recorded as an analytics event and shown with its own title and text; any
                // other failure goes to crash reporting with the generic texts.
                if (ex.Message.Contains("Candidate does not exist"))
                {
                    Analytics.TrackEvent("FacebookPasswordReset", new System.Collections.Generic.Dictionary<string, string>
                    {
                        { "FacebookEmailNotFound", "User attempted an email that does not exist in our system: " + FacebookEmail.Value }
                    });
                    title = _resourceManager.GetString("FacebookEmailNotFoundErrorTitle");
                    message = _resourceManager.GetString("FacebookEmailNotFoundError");
                }
                else
                {
                    Crashes.TrackError(ex);
                }
                // Unlocks the entry and resets the button before the alert, so the user can
                // correct the email and retry.
                IsFacebookEmailEntryEnabled = true;
                FacebookPasswordResetButtonState = ActionButtonState.Default;
                await AlertHelper.DisplayAlert(title, message, _resourceManager.GetString("Ok"), ex);
                return;
            }

            // Success is shown for two seconds before the view switches to the sent step, so the
            // user sees the button's success state.
            FacebookPasswordResetButtonState = ActionButtonState.Success;
            await Task.Delay(2000);
            ShowResetPasswordEmailSent();
        }

        private void ShowFacebookPasswordReset(bool resetEmail = false)
        {
            SocialSignInStep = SocialSignInStepEnum.RequestFacebookPasswordReset;

            if (resetEmail)
            {
                FacebookEmail.ClearErrorsAndReset();
                IsSendResetLinkButtonEnabled = false;
            }
            else
            {
                FacebookEmail.IsValid = true;
                FacebookEmail.NeedsValidation = true;

                if (!string.IsNullOrWhiteSpace(FacebookEmail.Value))
                {
                    IsSendResetLinkButtonEnabled = true;
                }
            }

            IsFacebookEmailEntryEnabled = true;
            FacebookPasswordResetButtonState = ActionButtonState.Default;
        }

        private void ShowResetPasswordEmailSent()
        {
            SocialSignInStep = SocialSignInStepEnum.SentFacebookPasswordReset;
        }

        /// <summary>
        /// Each field receives its own rule collection.
        /// </summary>
        private void CreateFacebookEmailValidationRules()
        {
            FacebookEmail.Validations = new ValidationRulesCollection<string>(new System.Collections.Generic.List<IValidationRule<string>>
            {
                new EmailAddressValidationRule("Please enter a valid email address", false)
            });
            // Setting NeedsValidation to true makes the next line compute false, so the send
            // button starts disabled.
            FacebookEmail.NeedsValidation = true;

            IsSendResetLinkButtonEnabled = FacebookEmail.IsValid && !FacebookEmail.NeedsValidation;

            // The name is required, must be non-empty, may contain only ASCII letters, spaces,
            // hyphens and apostrophes, and is limited by a 50-character rule.
            ContactUsName.IsRequired = true;
            ContactUsName.Validations = new ValidationRulesCollection<string>(new System.Collections.Generic.List<IValidationRule<string>>
            {
                new NotEmptyValidationRule("Please enter a value"),
                new RegularExpressionValidationRule("^[a-zA-Z \\-’']*$", 
                    "Please enter a value without numbers or symbols", false),
                new MaxLengthValidationRule(50, "Please enter a value with less than 50 characters")
            });

            // The optional prefix allows a "+" with one or two digits and a space, then three
            // digits, optionally in parentheses, three digits and four digits, with an optional
            // space, dot or hyphen between groups. For example, "(555) 123-4567" and "+1
            // 555.123.4567" both match.
            ContactUsPhoneNumber.IsRequired = true;
            ContactUsPhoneNumber.Validations = new ValidationRulesCollection<string>(new System.Collections.Generic.List<IValidationRule<string>>
            {
                new NotEmptyValidationRule("Please enter a valid phone number"),
                new RegularExpressionValidationRule("^(\\+\\d{1,2}\\s)?\\(?\\d{3}\\)?[\\s.-]?\\d{3}[\\s.-]?\\d{4}$", 
                    "Please enter a valid phone number", false)
            });

            ContactUsFacebookEmail.IsRequired = true;
            ContactUsFacebookEmail.Validations = new ValidationRulesCollection<string>(new System.Collections.Generic.List<IValidationRule<string>>
            {
                new NotEmptyValidationRule("Please enter a valid email address"),
                new RegularExpressionValidationRule("[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+" +
                                                    "(?:\\.[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+)*" +
                                                    "@(?:[a-zA-Z0-9](?:[a-zA-Z0-9-]*[a-zA-Z0-9])?\\.)+" +
                                                    "[a-zA-Z0-9](?:[a-zA-Z0-9-]*[a-zA-Z0-9])?", 
                    "Please enter a valid email address", true)
            });
        }
    }
}
