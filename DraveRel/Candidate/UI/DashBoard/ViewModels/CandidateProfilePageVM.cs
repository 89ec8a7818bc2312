/*
 * Feeds the profile page from ProfileService. GetProfileDetailsFromServer fetches the details,
 * then ConfigureUItextBasedOnData copies the service's cached details into the bindable properties
 * and the role list. UpdateAdditionalInfoList rebuilds the section rows. The photo methods change
 * the file on disk and the "profileimageurl" setting, upload through the service, then reload
 * ProfileImageFromCache from the service. GetProgress and GetEmptySpaceHeight give the page the
 * numbers for its collapsing header.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.DashBoard.ViewModels
{
    /// <summary>
    /// The candidate's profile page: name, photo, rating and completion from the profile details,
    /// the chosen roles, and one row per profile section that opens its page.
    /// </summary>
    public class CandidateProfilePageVM : BaseViewModel
    {
        private string profileName;
        private ImageSource profileImageFromCache;
        private double profilePercentageCompletion;
        private double starRating;
        private bool isStarRatingVisible;
        private string clientName;
        private string clientDescription;
        private bool isDisclaimerVisible;

        /// <summary>
        /// Public and nullable, so readers must check it. It stays null until details with a first
        /// name are cached.
        /// </summary>
        public CandidateProfileDetails data;
        public ObservableCollection<CandidateRoles> SelectedJobList { get; } = new ObservableCollection<CandidateRoles>();
        public ObservableCollection<ProfileItem> MyAdditionalInfo { get; } = new ObservableCollection<ProfileItem>();

        public CandidateProfilePageVM()
        {
            SetUIBasedOnConfig();
        }

        public string ProfileName { get => profileName; set => SetObservableProperty(ref profileName, value); }
        public ImageSource ProfileImageFromCache { get => profileImageFromCache; set => SetObservableProperty(ref profileImageFromCache, value); }
        public double ProfilePercentageCompletion { get => profilePercentageCompletion; set => SetObservableProperty(ref profilePercentageCompletion, value); }
        public double StarRating { get => starRating; set => SetObservableProperty(ref starRating, value); }
        public bool IsStarRatingVisible { get => isStarRatingVisible; set => SetObservableProperty(ref isStarRatingVisible, value); }
        public string ClientName { get => clientName; set => SetObservableProperty(ref clientName, value); }
        public string ClientDescription { get => clientDescription; set => SetObservableProperty(ref clientDescription, value); }
        public bool UserProfileDetailsUIConfig_IsDisclaimerVisible { get => isDisclaimerVisible; set => SetObservableProperty(ref isDisclaimerVisible, value); }

        /// <summary>Fetches the leave plan so that the leave row and page start from it; a failure is only logged.</summary>
        public async void GetLeavePlanDetails()
        {
            try
            {
                await ProfileService.Instance().GetLeavePlan();
            }
            catch (Exception ex)
            {
                Logger.Log("CandidateProfilePageVM GetLeavePlanDetails", ex, AppLogLevel.Warning);
            }
        }

        public async Task GetProfileDetailsFromServer()
        {
            // Loading brackets both the fetch and the refresh of the shown fields, which are
            // rebuilt from the service's cache only after the fetch returns.
            Loading = true;
            await ProfileService.Instance().GetProfileDetails();
            ConfigureUItextBasedOnData();
            Loading = false;
        }

        /// <summary>Shows the cached profile details; data stays null while none are cached.</summary>
        public void ConfigureUItextBasedOnData()
        {
            data = ProfileService.Instance().ProfileDetails;
            // Details without a first name count as not loaded. data becomes null, and every shown
            // property keeps its earlier value.
            if (data == null || string.IsNullOrEmpty(data.FirstName))
            {
                data = null;
                return;
            }
            ProfileName = data.FirstName + " " + data.LastName;
            StarRating = (double)data.Rating;
            // The stars are hidden for a rating of zero or below.
            IsStarRatingVisible = data.Rating > 0;
            // The percentage arrives as text and is parsed with the current culture; null or
            // unparsable text shows 0, and "45.5" shows 45.5.
            ProfilePercentageCompletion = double.TryParse(data.ProfileCompletePercentage, out var percentage) ? percentage : 0;
            ProfileImageFromCache = ProfileService.Instance().GetProfileImage();
            // An empty client name or description falls back to localized default texts.
            ClientName = string.IsNullOrEmpty(data.ClientName) ? Localize.GetString("res_cand_dashboard_profile_aboutClientInfo") : data.ClientName;
            ClientDescription = string.IsNullOrEmpty(data.ClientDescription) ? Localize.GetString("res_cand_dashboard_profile_aboutClientInfoEvvatraDesc") : data.ClientDescription;
            // The same collection instance is cleared and refilled, because the property is
            // get-only and the page is bound to it. Categories whose roleDetails is null are
            // skipped, and roles keep their category order.
            SelectedJobList.Clear();
            if (data.roleCategory != null)
                foreach (var role in data.roleCategory.Where(c => c.roleDetails != null).SelectMany(c => c.roleDetails))
                    SelectedJobList.Add(role);
        }

        /// <summary>One row per profile section; the bank, leave and federal-form rows follow the country settings.</summary>
        public void UpdateAdditionalInfoList()
        {
            // Clearing first means repeated calls never duplicate rows. The order of the Add calls
            // below is the order on screen.
            MyAdditionalInfo.Clear();
            Add("res_cand_dashboard_profilevm_1", "roles.png", ItempageType.CandidateRoles);
            Add("res_cand_dashboard_profilevm_2", "homeaddress.png", ItempageType.HomeAddress);
            Add("res_cand_dashboard_profilevm_3", "availability.png", ItempageType.Availibilty);
            Add("res_cand_dashboard_profilevm_14", "leaveplan.png", ItempageType.MyLeaves);
            Add("res_cand_dashboard_profilevm_4", "languages.png", ItempageType.Languages);
            Add("res_cand_dashboard_profilevm_5", "bankdetails.png", ItempageType.BankDetails);
            Add("res_cand_dashboard_profilevm_6", "certificates.png", ItempageType.CertificateAndRefernces);
            Add("res_cand_dashboard_profilevm_7", "cv.png", ItempageType.Cv);
            Add("res_cand_dashboard_profilevm_8", "personaldetails.png", ItempageType.PersonelDetails);
            Add("res_cand_dashboard_profilevm_11", "federalform.png", ItempageType.FederalForm);
        }

        private void Add(string titleKey, string icon, ItempageType pageType)
        {
            // Each title is looked up in the localized resources when the row is built, and every
            // row shares the same background colour.
            MyAdditionalInfo.Add(new ProfileItem
            {
                Title = Localize.GetString(titleKey),
                Imageicon = icon,
                PageType = pageType,
                Color = Color.FromHex("#E6EBEF")
            });
        }

        /// <summary>
        /// How far the header is open, from 0 (folded to the top bar) to 1 (full height). The name
        /// fades with it; the top-bar label and image (nameProgress false) fade the other way.
        /// </summary>
        public double GetProgress(double headerHeight, bool nameProgress = true)
        {
            // The full header height is 30% of the screen. On an 800-unit screen that is 240, so a
            // 120-unit header gives 0.5 for both outputs, and a 60-unit header gives 0.25 for the
            // name and 0.75 for the top bar. A full height of zero or less returns 1 instead of
            // dividing. Values outside 0 to 1 are clamped.
            var fullHeight = App.ScreenHeight * 0.3;
            var progress = fullHeight <= 0 ? 1 : Math.Max(0, Math.Min(1, headerHeight / fullHeight));
            return nameProgress ? progress : 1 - progress;
        }

        /// <summary>Filler below the rows (50 units each) so that the header can always scroll away.</summary>
        public double GetEmptySpaceHeight(double screenHeight)
        {
            // On an 800-unit screen, 10 rows give 480 - 500 = -20, which is clamped to 0. On a
            // 1000-unit screen they give 600 - 500 = 100.
            return Math.Max(0, screenHeight * 0.6 - MyAdditionalInfo.Count * 50);
        }

        /// <summary>Keeps the new photo on disk so the page shows it before the upload ends.</summary>
        public void SaveImagetoDisk(DocumentRequest documentRequest)
        {
            // Only the first page's content is written. The returned path is stored before
            // ProfileImageFromCache is reloaded, so the reload runs after the new path is saved.
            var content = documentRequest.document.documentPages.FirstOrDefault()?.content;
            var url = DependencyService.Get<IsaveToDisk>().SaveImageToDisk("profileimage.jpeg", content);
            Settings.applySettings("profileimageurl", url);
            ProfileImageFromCache = ProfileService.Instance().GetProfileImage();
        }

        public void DeleteImageFromDisk()
        {
            DependencyService.Get<IsaveToDisk>().DeleteFileFromDisk("profileimage.jpeg");
            // Uses the same file name and settings key as SaveImagetoDisk and leaves the setting
            // as empty text.
            Settings.applySettings("profileimageurl", "");
            ProfileImageFromCache = ProfileService.Instance().GetProfileImage();
        }

        public async Task Upload(DocumentRequest documentRequest)
        {
            // The upload is awaited before the image reloads; if it throws, the error reaches the
            // caller and the reload is skipped.
            await ProfileService.Instance().UploadPhoto(documentRequest);
            ProfileImageFromCache = ProfileService.Instance().GetProfileImage();
        }

        /// <summary>One row of the additional-information list.</summary>
        public class ProfileItem
        {
            public string Title { get; set; }
            public string Imageicon { get; set; }
            public ItempageType PageType { get; set; }
            public Color Color { get; set; }
        }
    }
}
