/*
 * Exposes five sign-in commands for a view to bind, each running an async start method. The email,
 * Facebook, LinkedIn and Google paths remove the stored account for App.AppName and clear
 * App.UserIsUsingAppleSignin. They then hand off to one SignInOptions page built in the
 * constructor. The Apple path calls the profile service instead and toggles ButtonsEnabled around
 * that call. On failure it logs and returns to login.
 */
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Core;
using DraveRel.Core.AuthenticationClient;
using DraveRel.Helpers;
using DraveRel.Utilities;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels
{
    public class SocialSignInVM : BaseViewModel
    {
        private SignInOptions _signInOptionsPage;

        public ICommand EmailSignInCommand { get; private set; }
        public ICommand FacebookSignInCommand { get; private set; }
        public ICommand LinkedInSignInCommand { get; private set; }
        public ICommand GoogleSignInCommand { get; private set; }
        public ICommand AppleSignInCommand { get; private set; }

        /// <summary>
        /// Raises the change notification only when the value actually changes, so bound controls
        /// update once per toggle.
        /// </summary>
        public bool ButtonsEnabled
        {
            get => _buttonsEnabled;
            set
            {
                if (_buttonsEnabled == value)
                    return;
                _buttonsEnabled = value;
                OnPropertyChanged(nameof(ButtonsEnabled));
            }
        }

        /// <summary>
        /// Starts true so the buttons are usable before any sign-in has run.
        /// </summary>
        private bool _buttonsEnabled = true;

        public SocialSignInVM()
        {
            // Each command runs its start method in an async lambda, so Execute returns before the
            // sign-in finishes.
            EmailSignInCommand = new Command(async () => await StartEmailSignIn());
            FacebookSignInCommand = new Command(async () => await StartFacebookSignIn());
            LinkedInSignInCommand = new Command(async () => await StartLinkedInSignIn());
            GoogleSignInCommand = new Command(async () => await StartGoogleSignIn());
            AppleSignInCommand = new Command(async () => await StartAppleSignIn());

            // Built once with an empty string and the candidate source, then reused by four of the
            // five commands.
            _signInOptionsPage = new SignInOptions(string.Empty, UserSource.Candidate)
            {
                IsPageVisible = true
            };
        }

        private async Task StartEmailSignIn()
        {
            // Removing the stored account first means the new sign-in does not begin with a
            // previously saved account.
            SecureStorageAccountStore.RemoveAccount(App.AppName);
            App.UserIsUsingAppleSignin = false;
            await _signInOptionsPage.GoToEmailPage();
        }

        private async Task StartFacebookSignIn()
        {
            SecureStorageAccountStore.RemoveAccount(App.AppName);
            App.UserIsUsingAppleSignin = false;
            await _signInOptionsPage.GoToSocialSignIn(new FacebookSignIn(), "Facebook");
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

        private async Task StartAppleSignIn()
        {
            try
            {
                // Disabling the buttons for the whole session setup keeps them from starting
                // another sign-in meanwhile.
                ButtonsEnabled = false;
                await ProfileService.Instance().InitializeAppleSignInSession();
                ButtonsEnabled = true;
            }
            catch (Exception ex)
            {
                // On an exception the buttons are not re-enabled here; after logging,
                // App.BacktoLogin takes over.
                Logger.Log("SignInOptions :- AppleSignIn_Tapped", ex, AppLogLevel.Error, ErrorInducedIn.Code);
                App.BacktoLogin();
            }
        }
    }
}
