/*
 * Drives the support flyout: bound commands choose which support section (FAQ, send a message,
 * request a call) is shown, and they send messages or call-back requests through the support
 * controller. Every section switch goes through UpdateSupportContentVisibility, which clears all
 * visibility flags before setting the chosen section's, so at most one section is on at a time.
 * Each submission shows the loading page and calls the controller. On success it swaps the form
 * for a success view; on failure it logs, asks the user, and can fall back to composing an email.
 * The flyout page is built once and bound to this same instance, and hiding it resets the view to
 * the option list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using DraveRel.Controller.Interfaces;
using DraveRel.Core;
using DraveRel.Core.Base;
using DraveRel.Enums;
using DraveRel.Extensions;
using DraveRel.Helpers;
using DraveRel.Resources;
using DraveRel.Services.Interfaces;
using DraveRel.UI.CandidateSettings.Views;
using DraveRel.Utilities;
using DraveRel.Validation;
using DraveRel.Validation.Interfaces;
using DraveRel.Validation.ValidationRules;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraveRel.UI.Support
{
    /*
     * VIEWMODEL LOGIC
    */
    public class SupportFlyoutViewModel : BindableBase, ISupportFlyoutViewModel
    {
        //Services
        protected readonly IFlyoutPageService FlyoutPageService;
        /// <summary>
        /// Loading page service from the constructor; LoadingPageService exposes the same instance,
        /// while the methods below call gbf directly.
        /// </summary>
        protected readonly ILoadingPageService gbf;
        protected ILoadingPageService LoadingPageService => gbf;
        /// <summary>
        /// Resource lookup behind every user-facing title and message below, taken from the
        /// CustomResourceManager singleton rather than passed in.
        /// </summary>
        protected readonly ICustomResourceManager gbg = CustomResourceManager.Instance;
        /// <summary>
        /// Wraps the INavigation given to the constructor; its PushAsync returns a NavigationResult
        /// whose Success and Exception NavigateToFaqPageAsync checks.
        /// </summary>
        protected readonly IExtendedNavigation Navigation;

        private readonly ISupportController _supportController;

        //Commands
        public ICommand ShowFaqContentCommand => new Command(() => UpdateSupportContentVisibility(SupportOptionsEnum.Faq));
        public ICommand ShowSendMessageContentCommand => new Command(() => UpdateSupportContentVisibility(SupportOptionsEnum.Message));
        public ICommand ShowRequestCallContentCommand => new Command(() => UpdateSupportContentVisibility(SupportOptionsEnum.Call));
        /// <summary>
        /// The neighbouring expression-bodied commands build a new Command on every read, while
        /// this one is assigned once in the constructor and can be replaced through its setter.
        /// </summary>
        public ICommand NavigateToFaqPageCommand { get; set; }
        public ICommand SubmitMessageCommand => new Command(async () => await SubmitMessageAsync());
        public ICommand SubmitCallRequestCommand => new Command(async () => await SubmitCallRequestAsync());
        public ICommand MessageEditorUnfocusedCommand => new Command(ValidateMessage);
        public ICommand ShowHelpFlyoutCommand => new Command(async () => await DisplayHelpFlyoutAsync());
        public ICommand HideHelpFlyoutCommand => new Command(async () => await HideHelpFlyoutAsync());

        //Properties
        private bool _isSupportOptionsVisible = true;
        /// <summary>
        /// Starts true so the full option list shows before any section is chosen; afterwards
        /// UpdateSupportContentVisibility sets it true only in its default case.
        /// </summary>
        public bool IsSupportOptionsVisible
        {
            get => _isSupportOptionsVisible;
            set =>  SetProperty(ref _isSupportOptionsVisible, value);
        }

        private bool _isFaqButtonActive;
        public bool IsFaqButtonActive
        {
            get => _isFaqButtonActive;
            set => SetProperty(ref _isFaqButtonActive, value);
        }

        private bool _faqContentIsVisible;
        public bool FaqContentIsVisible
        {
            get => _faqContentIsVisible;
            set => SetProperty(ref _faqContentIsVisible, value);
        }

        private bool _isSendMessageButtonActive;
        public bool IsSendMessageButtonActive
        {
            get => _isSendMessageButtonActive;
            set => SetProperty(ref _isSendMessageButtonActive, value);
        }

        private bool _sendMessageContentIsVisible;
        public bool SendMessageContentIsVisible
        {
            get => _sendMessageContentIsVisible;
            set => SetProperty(ref _sendMessageContentIsVisible, value);
        }

        /// <summary>
        /// Replaces the message form after SubmitMessageAsync succeeds, and is cleared again by the
        /// next section switch.
        /// </summary>
        private bool _sendMessageSuccessContentIsVisible;
        public bool SendMessageSuccessContentIsVisible
        {
            get => _sendMessageSuccessContentIsVisible;
            set => SetProperty(ref _sendMessageSuccessContentIsVisible, value);
        }

        private bool _isRequestCallButtonActive;
        public bool IsRequestCallButtonActive
        {
            get => _isRequestCallButtonActive;
            set => SetProperty(ref _isRequestCallButtonActive, value);
        }

        private bool _requestCallContentIsVisible;
        public bool RequestCallContentIsVisible
        {
            get => _requestCallContentIsVisible;
            set => SetProperty(ref _requestCallContentIsVisible, value);
        }

        /// <summary>
        /// Replaces the call form after SubmitCallRequestAsync succeeds, and is cleared again by
        /// the next section switch.
        /// </summary>
        private bool _requestCallSuccessContentIsVisible;
        public bool RequestCallSuccessContentIsVisible
        {
            get => _requestCallSuccessContentIsVisible;
            set => SetProperty(ref _requestCallSuccessContentIsVisible, value);
        }

        /// <summary>
        /// The constructor replaces this instance through SetSupportValidationRules, so this
        /// initial object never carries the rules.
        /// </summary>
        private IValidatableObject<string> _supportMessageText = new ValidatableObject<string>();
        public IValidatableObject<string> SupportMessageText
        {
            get => _supportMessageText;
            set => SetProperty(ref _supportMessageText, value);
        }

        private SupportOptionsEnum _selectedSupportOption;
        public SupportOptionsEnum SelectedSupportOption
        {
            get => _selectedSupportOption;
            set => SetProperty(ref _selectedSupportOption, value);
        }

        private bool _isCondensedSupportOptionsVisible;

        public bool IsCondensedSupportOptionsVisible
        {
            get => _isCondensedSupportOptionsVisible;
            set => SetProperty(ref _isCondensedSupportOptionsVisible, value);
        }

        /// <summary>
        /// Copied from hideCondensedOptions; when true, the condensed option row stays hidden even
        /// while a section is open.
        /// </summary>
        private readonly bool _forceHideCondensedOptions;
        
        /// <summary>
        /// Created on the first DisplayHelpFlyoutAsync and reused afterwards, so the page and its
        /// bindings survive between openings.
        /// </summary>
        private SupportFlyoutPage _supportFlyout;

        /// <summary>
        /// Null services throw ArgumentNullException. The validation rules are installed before the
        /// constructor returns, so the first bound read of SupportMessageText already has its
        /// rules.
        /// </summary>
        public SupportFlyoutViewModel(IFlyoutPageService flyoutPageService, ILoadingPageService loadingPageService, INavigation navigation, ISupportController supportController, bool hideCondensedOptions = false)
        {
            FlyoutPageService = flyoutPageService ?? throw new ArgumentNullException(nameof(flyoutPageService));
            gbf = loadingPageService ?? throw new ArgumentNullException(nameof(loadingPageService));
            Navigation = new ExtendedNavigation(navigation);
            _supportController = supportController ?? throw new ArgumentNullException(nameof(supportController));
            _forceHideCondensedOptions = hideCondensedOptions;
            
            SetSupportValidationRules();

            NavigateToFaqPageCommand = new Command(async () => await NavigateToFaqPageAsync());
        }

        /// <summary>
        /// Resets every button, content and success flag, then turns on the chosen section's pair.
        /// Example: Message with _forceHideCondensedOptions false ends with
        /// IsSendMessageButtonActive, SendMessageContentIsVisible and
        /// IsCondensedSupportOptionsVisible true, and every other flag false, including both
        /// success views.
        /// </summary>
        internal void UpdateSupportContentVisibility(SupportOptionsEnum typeToShow)
        {
            IsSupportOptionsVisible = false;
            IsFaqButtonActive = FaqContentIsVisible = false;
            IsSendMessageButtonActive = SendMessageContentIsVisible = SendMessageSuccessContentIsVisible = false;
            IsRequestCallButtonActive = RequestCallContentIsVisible = RequestCallSuccessContentIsVisible = false;

            // Runs on every switch, even to a section without the message field, so errors from an
            // earlier attempt don't reappear when the form is shown again.
            SupportMessageText.ClearErrorsAndReset();

            switch (typeToShow)
            {
                case SupportOptionsEnum.Faq:
                    SelectedSupportOption = SupportOptionsEnum.Faq;
                    IsFaqButtonActive = FaqContentIsVisible = true;
                    IsCondensedSupportOptionsVisible = !_forceHideCondensedOptions;
                    IsSupportOptionsVisible = false;
                    break;
                case SupportOptionsEnum.Message:
                    SelectedSupportOption = SupportOptionsEnum.Message;
                    IsSendMessageButtonActive = SendMessageContentIsVisible = true;
                    IsCondensedSupportOptionsVisible = !_forceHideCondensedOptions;
                    IsSupportOptionsVisible = false;
                    break;
                case SupportOptionsEnum.Call:
                    SelectedSupportOption = SupportOptionsEnum.Call;
                    IsRequestCallButtonActive = RequestCallContentIsVisible = true;
                    IsCondensedSupportOptionsVisible = !_forceHideCondensedOptions;
                    IsSupportOptionsVisible = false;
                    break;
                // Any value other than Faq, Message or Call, including None, lands here. The
                // condensed row is hidden because the full option list is shown instead.
                default:
                    SelectedSupportOption = SupportOptionsEnum.None;
                    IsSupportOptionsVisible = true;
                    IsCondensedSupportOptionsVisible = false;
                    break;
            }
        }

        /// <summary>
        /// Builds a fresh ValidatableObject with a not-empty rule and a 600-character limit, and
        /// assigns it through the property setter rather than the field.
        /// </summary>
        private void SetSupportValidationRules()
        {
            SupportMessageText = new ValidatableObject<string>
            {
                Validations = new ValidationRulesCollection<string>(new List<IValidationRule<string>>
                {
                    new NotEmptyValidationRule("Please enter a value for how we can help"),
                    new MaxLengthValidationRule(600, "Please enter less than 600 characters")
                })
                , IsRequired = true
            };
        }

        /// <summary>
        /// Closes the flyout before pushing; HideHelpFlyoutAsync already waits a second and resets
        /// the sections before the push starts.
        /// </summary>
        private async Task NavigateToFaqPageAsync()
        {
            await HideHelpFlyoutAsync();
            NavigationResult result = await Navigation.PushAsync(new SupportPage(false, "I-9 Form Details", false), true);

            // A failed push is reported through HandleFailedNavigationAsync instead of being
            // rethrown here.
            if (!result.Success)
                await HandleFailedNavigationAsync(result.Exception);
        }

        /// <summary>
        /// A null title or message falls back to the generic resource strings. The loading page is
        /// hidden before the alert, then the exception goes to App Center Crashes.
        /// </summary>
        private async Task HandleFailedNavigationAsync(Exception ex, string title = null, string message = null)
        {
            await gbf.HideLoadingPageAsync();
            await AlertHelper.DisplayAlert(title ?? gbg.GetString("GenericErrorTitle"), message ?? gbg.GetString("GenericNavigationErrorMessage"), gbg.GetString("Ok"), ex);
            Crashes.TrackError(ex);
        }

        private async Task SubmitMessageAsync()
        {
            // Validation runs before the loading page appears, so an empty or over-long message
            // never reaches the controller.
            if (!SupportMessageText.Validate())
                return;

            await gbf.ShowLoadingPageAsync(gbg.GetString("SubmittingMessageRequest"));

            // The controller answers with a bool: true swaps the form for the success view, false
            // takes the logging and email fallback path.
            if (await _supportController.SendSupportMessageAsync(SupportMessageText.Value))
            {
                SendMessageContentIsVisible = false;
                SendMessageSuccessContentIsVisible = true;

                // The success path passes 700 to HideLoadingPageAsync; the failure path calls it
                // with no argument.
                await gbf.HideLoadingPageAsync(700);
            }
            else
            {
                Logger.Log("Help Email Submission", new Exception("Request support message failed"),
                                AppLogLevel.Error, ErrorInducedIn.API, false, "",
                                "SubmitMessageAsync");

                await gbf.HideLoadingPageAsync();

                var shouldSendEmail = await AlertHelper.DisplayAlert(
                                          gbg.GetString("GenericErrorTitle"),
                                          gbg.GetString("RequestCallErrorMessage"),
                                          gbg.GetString("Yes"),
                                          gbg.GetString("No"));

                // Declining ends here with the form still showing and its text kept; accepting
                // wraps the email composer in a second loading page.
                if (!shouldSendEmail)
                    return;

                await gbf.ShowLoadingPageAsync(gbg.GetString("LoadingPageText"));
                
                await SendHelpEmailAsync();
                
                await gbf.HideLoadingPageAsync();
            }
        }

        private async Task SendHelpEmailAsync()
        {
            // The recipient comes from resources, with a literal fallback only when the lookup
            // returns null.
            string toEmail = gbg.GetString("EvvatraHelpEmail") ?? "apply@helpdesk.example";
            
            var message = new EmailMessage
            {
                Subject = "I need help!",
                To = new List<string> { toEmail }
            };

            // Any exception from the composer is logged and then shown with the recipient
            // formatted into the alert text, so the user still learns where to write.
            try
            {
                await Email.ComposeAsync(message);
            }
            catch (Exception e)
            {
                Core.Logger.Log("Help Email Submission", e,
                                AppLogLevel.Error, ErrorInducedIn.API, false, "",
                                "SendHelpEmailAsync");
                
                // This alert goes straight to Application.Current.MainPage rather than through
                // AlertHelper.
                await Application.Current.MainPage.DisplayAlert(gbg.GetString("GenericErrorTitle"), string.Format(gbg.GetString("SendEmailError"), toEmail), gbg.GetString("Ok"));
            }
        }

        /// <summary>
        /// Follows the same sequence as SubmitMessageAsync but has no validation step, since a call
        /// request carries no user input.
        /// </summary>
        private async Task SubmitCallRequestAsync()
        {
            await gbf.ShowLoadingPageAsync(gbg.GetString("SubmittingCallRequest"));

            if (await _supportController.RequestSupportCallBackAsync())
            {
                RequestCallContentIsVisible = false;
                RequestCallSuccessContentIsVisible = true;

                await gbf.HideLoadingPageAsync(700);
            }
            else
            {
                Logger.Log("Help Email Submission", new Exception("Request support call back failed"),
                                AppLogLevel.Error, ErrorInducedIn.API, false, "",
                                "SubmitCallRequestAsync");

                await gbf.HideLoadingPageAsync();

                var shouldSendEmail = await AlertHelper.DisplayAlert(
                                          gbg.GetString("GenericErrorTitle"),
                                          gbg.GetString("RequestCallErrorMessage"),
                                          gbg.GetString("Yes"),
                                          gbg.GetString("No"));

                if (!shouldSendEmail)
                    return;

                await gbf.ShowLoadingPageAsync(gbg.GetString("LoadingPageText"));
                
                await SendHelpEmailAsync();
                
                await gbf.HideLoadingPageAsync();
            }
        }

        private void ValidateMessage()
        {
            // Skipped while the flyout is hidden, so an editor losing focus then raises no
            // validation errors.
            if (!FlyoutPageService.IsShowingFlyoutPage)
                return;

            SupportMessageText.Validate();
        }

        private async Task DisplayHelpFlyoutAsync()
        {
            // Built on first open with this view model as its BindingContext, so the flyout and
            // the view model share every visibility flag and the message text.
            if (_supportFlyout == null)
                _supportFlyout = new SupportFlyoutPage(false) { BindingContext = this };

            await FlyoutPageService.ShowFlyoutAsync(_supportFlyout);
        }

        private async Task HideHelpFlyoutAsync()
        {
            await FlyoutPageService.HideFlyoutAsync();
            // After the one-second wait, the reset returns the view to the full option list, with
            // the condensed row hidden, ready for the next opening.
            await Task.Delay(1000);
            UpdateSupportContentVisibility(SupportOptionsEnum.None);
        }
    }
}
