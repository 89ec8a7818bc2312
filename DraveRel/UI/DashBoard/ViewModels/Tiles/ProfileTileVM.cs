/*
 * Drives the dashboard profile tile that prompts the candidate for the next missing profile item.
 * Profile data either comes through the constructor or is loaded by Init from the profile service,
 * which falls back to the service's cache; both paths then apply UI config and call
 * SetProfileCard. SetProfileCard picks the visible button from the leave-plan and
 * pending-verification flags. It then checks photo, CV and availability in that order to set the
 * prompt text and CurrentState, and finally SetProfileTileAssets picks a background using the same
 * order.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.UI.DashBoard.Views;
using Core.Base;
using DraveRel.Candidate.Models;
using Newtonsoft.Json;
using DraveRel.Utilities;

namespace DraveRel.UI.DashBoard.ViewModels.Tiles
{
    public class ProfileTileVM : BaseViewModel
    {
        private bool _isPendingVerification;
        private CandidateProfileDetails _profileData;

        /// <summary>
        /// SetProfileCard only assigns Picture, Resume or Availability; nothing here selects
        /// VideoIntro.
        /// </summary>
        public enum ProfileTileStates
        {
            Picture = 0,
            VideoIntro,
            Resume,
            Availability,
        }

        /// <summary>
        /// Leaves the profile data unset until Init loads it.
        /// </summary>
        public ProfileTileVM()
        {
        }

        public ProfileTileVM(CandidateProfileDetails profileData)
        {
            _profileData = profileData;

            // Config is applied before SetProfileCard, which reads the leave-plan flag when
            // choosing the buttons.
            SetUIBasedOnConfig();

            SetProfileCard();
        }

        private bool _userProfileDetailsUIConfig_IsNavigationToLeavePlanVisible;

        public bool UserProfileDetailsUIConfig_IsNavigationToLeavePlanVisible
        {
            get { return _userProfileDetailsUIConfig_IsNavigationToLeavePlanVisible; }
            set { _userProfileDetailsUIConfig_IsNavigationToLeavePlanVisible = value; OnPropertyChanged("UserProfileDetailsUIConfig_IsNavigationToLeavePlanVisible"); }
        }

        public bool _ispendingbutton;
        public bool _isprofilebutton;

        public bool IsPendingButton
        {
            get {
                return _ispendingbutton;
            }
            set {
                this._ispendingbutton = value;
                OnPropertyChanged(nameof(this.IsPendingButton));
            }
        }

        public bool IsProfileButton
        {
            get {
                return this._isprofilebutton;
            }
            set {
                this._isprofilebutton = value;
                OnPropertyChanged(nameof(this.IsProfileButton));
            }
        }

        public ProfileTileStates CurrentState { get; private set; }

        private string _nextPercentageStep = string.Empty;

        /// <summary>
        /// Notifies only on an actual change, like the other compare-first setters in this class,
        /// whereas the flag setters notify on every assignment.
        /// </summary>
        public string NextPercentageStep
        {
            get { return _nextPercentageStep; }
            set
            {
                if (_nextPercentageStep != value)
                {
                    _nextPercentageStep = value;
                    OnPropertyChanged(nameof(NextPercentageStep));
                }
            }
        }

        private Xamarin.Forms.ImageSource _cardBackground = string.Empty;
        public Xamarin.Forms.ImageSource CardBackground
        {
            get { return _cardBackground; }
            set
            {
                _cardBackground = value;
                OnPropertyChanged(nameof(CardBackground));
            }
        }

        private void SetProfileCard()
        {
            // Buttons follow a priority: visible leave-plan navigation hides both, otherwise
            // pending verification shows the pending button, otherwise the profile button shows.
            if (UserProfileDetailsUIConfig_IsNavigationToLeavePlanVisible)
            {
                IsPendingButton = false;
                IsProfileButton = false;
            }
            else if (_isPendingVerification)
            {
                IsPendingButton = true;
                IsProfileButton = false;
            }
            else
            {
                IsPendingButton = false;
                IsProfileButton = true;
            }
            
                // The first missing item wins: no photo beats no CV, and with both present the
                // tile prompts for availability.
                if (IsEmptyProfilePicture())
            {
                NextPercentageStep = Localize.GetString("res_cand_activedashboard_profileBtn_takePic_Text");
                CurrentState = ProfileTileStates.Picture;
            }
            else if (!_profileData.IsCVPresent)
            {
                NextPercentageStep = Localize.GetString("res_can_dash_proNoDiploma_btnText");
                CurrentState = ProfileTileStates.Resume;
            }
            else
            {
                NextPercentageStep = Localize.GetString("res_can_dashboard_availability");
                CurrentState = ProfileTileStates.Availability;
            }


            // The background repeats the same photo-then-CV test, so prompt and artwork stay in
            // step.
            SetProfileTileAssets();
        }
        private string _profileTileAligmentStyle;

        public string ProfileTileAligmentStyle
        {
            get { return _profileTileAligmentStyle; }
            set
            {
                if (_profileTileAligmentStyle == value)
                    return;

                _profileTileAligmentStyle = value;
                OnPropertyChanged(nameof(ProfileTileAligmentStyle));
            }
        }        
        
        #region Card Items

        /// <summary>
        /// A photo that is still uploading counts as present, so the tile moves on to the CV
        /// prompt. If the check throws, the error is logged and false is returned, so the photo is
        /// then treated as present.
        /// </summary>
        public bool IsEmptyProfilePicture()
        {
            try
            {
                // With no profile data the picture counts as missing, so the CV check is not reached.
                return _profileData == null || (string.IsNullOrEmpty(_profileData.ProfilePhoto) && !ProfileService.Instance().photoUploadInProgress);
            }
            catch (Exception ex)
            {
                Logger.Log("Profile Tile - IsEmptyProfilePicture", ex);
            }
            return false;
        }
        
        private Xamarin.Forms.ImageSource _profileTileIcon = string.Empty;

        public Xamarin.Forms.ImageSource ProfileTileIcon
        {
            get { return _profileTileIcon; }
            set {
                if (_profileTileIcon == value)
                    return;
                
                _profileTileIcon = value; 
                OnPropertyChanged(nameof(ProfileTileIcon));
            }
        }

        public bool IsEmptyProfileVideo()
        {
            return false;
        }

        /// <summary>
        /// Reads the profile data without the null handling that IsEmptyProfilePicture has, so the
        /// data must already be loaded.
        /// </summary>
        public bool IsEmptyCV()
        {
            return !_profileData.IsCVPresent;
        }

        #endregion

        /// <summary>
        /// Chooses one of three image files: the shape background when the photo is missing, waves
        /// when only the CV is missing, and the second shape once both are present.
        /// </summary>
        public void SetProfileTileAssets()
        {
            if (IsEmptyProfilePicture())
            {
                CardBackground = Xamarin.Forms.ImageSource.FromFile("Shape_Background.png");
            }
            else if (!_profileData.IsCVPresent)
            {
                CardBackground = Xamarin.Forms.ImageSource.FromFile("Waves_Background.png");
            }
            else
            {
                CardBackground = Xamarin.Forms.ImageSource.FromFile("background_shape2.png");
            }
        }

        private string _promptMessage = string.Empty;

        public string PromptMessage
        {
            get { return _promptMessage; }
            set
            {
                if (_promptMessage != value)
                {
                    _promptMessage = value;
                    OnPropertyChanged(nameof(PromptMessage));
                }
            }
        }

        private bool _userProfileDetailsUIConfig_IsDidYouKnowTemplateTwoVisible;
        public bool UserProfileDetailsUIConfig_IsDidYouKnowTemplateTwoVisible
        {
            get { return _userProfileDetailsUIConfig_IsDidYouKnowTemplateTwoVisible; }
            set { _userProfileDetailsUIConfig_IsDidYouKnowTemplateTwoVisible = value; OnPropertyChanged("UserProfileDetailsUIConfig_IsDidYouKnowTemplateTwoVisible"); }
        }

        private bool _countryConfig_IsPaystream;
        public bool CountryConfig_IsPaystream
        {
            get { return _countryConfig_IsPaystream; }
            set { _countryConfig_IsPaystream = value; OnPropertyChanged("CountryConfig_IsPaystream"); }
        }

        /// <summary>
        /// Does nothing when profile data already exists, as when the constructor received it, so
        /// on that path config and card are only set by the constructor.
        /// </summary>
        public async Task Init()
        {
            if (_profileData != null)
                return;

            try
            {
                _profileData = ProfileService.Instance().ProfileDetails;

                // The cache is consulted when the live details are missing or lack a first name,
                // and it only replaces them when it returns an object, so a null cache result
                // keeps whatever the service held.
                if (_profileData == null || string.IsNullOrEmpty(_profileData.FirstName))
                {
                    var cachedDetails = await ProfileService.Instance().GetProfileDetailsCache();
                    if (cachedDetails is object)
                    {
                        _profileData = cachedDetails;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from either source are logged, and the card is still built below.
                Logger.Log("Profile tile - Init", ex);
            }

            // If both sources fail, _profileData stays null and SetProfileCard relies on
            // IsEmptyProfilePicture reporting the picture as missing.
            SetUIBasedOnConfig(typeof(ActiveCandidateDashboardVM));
            SetProfileCard();
        }
    }
}
