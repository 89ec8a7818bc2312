/*
 * Copies the profile's personal fields into a new details object that the page binds to, so edits
 * land on that object, not on the profile. On save it checks the mandatory fields, hands the
 * object to the profile service, flags the edit as personal, asks for an SMS code for the edited
 * number and opens the code screen; any failure clears the flag and shows an alert. How the page
 * was opened decides what the back button does.
 */
using System;
using System.Globalization;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Candidate.UI.Profile.Views
{
    /// <summary>
    /// Edits the candidate's name, phone number and date of birth. Saving asks for a code by SMS;
    /// the OTP screen then sends the details (OTPEventType.EditPersonalDetail).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonelDetails : BaseView
    {
        /// <summary>
        /// Set once at construction: true makes back pop a modal page, false returns through normal
        /// navigation.
        /// </summary>
        private readonly bool isModal;
        private readonly CandidatePersonalDetails details;

        public PersonelDetails(bool isModal = false)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            this.isModal = isModal;
            var profile = ProfileService.Instance().ProfileDetails;
            // The birth date text is parsed with the invariant culture; null or unreadable text
            // falls back to today's date.
            BindingContext = details = new CandidatePersonalDetails
            {
                FirstName = profile.FirstName,
                MiddleName = profile.MiddleName,
                LastName = profile.LastName,
                PhoneNumber = profile.phoneNumberWithoutExtension,
                PhoneExtension = profile.phoneCode,
                EmailAddress = profile.Email,
                SSN = profile.SSN,
                CountryId = profile.CountryId,
                DateOfBirth = DateTime.TryParse(profile.DateOfBirth, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dob) ? dob : DateTime.Today
            };
            LeftBarButton.Clicked += async (sender, e) =>
            {
                if (this.isModal)
                    await Navigation.PopModalAsync();
                else
                    await NavigateBackToPreviousPage();
            };
        }

        private async void OnSaveClicked(object sender, EventArgs e)
        {
            // The middle name is optional, and text of only spaces counts as empty.
            if (string.IsNullOrWhiteSpace(details.FirstName) || string.IsNullOrWhiteSpace(details.LastName)
                || string.IsNullOrWhiteSpace(details.PhoneNumber))
            {
                cand_personalDetails_validationerror.Text = Localize.GetString("res_can_profile_addNewHomeAddress_fillAllMandatoryPopup");
                cand_personalDetails_validationerror.IsVisible = true;
                return;
            }
            cand_personalDetails_validationerror.IsVisible = false;
            try
            {
                ProfileService.Instance().UpdatePersonalDetailsObject(details);
                // Set before the code screen is built, whose view model reads it to cover code
                // entry; the catch resets it so a failed request does not leave it set.
                App.EditsArePersonalOrBank = true;
                // The number is the extension followed by the digits, so extension 1 and
                // 5551234567 give 15551234567.
                await ProfileService.Instance().RequestOTP(OTPEventType.EditPersonalDetail,
                    details.PhoneExtension + details.PhoneNumber, false);
                await NavigateToNextPage(new OTPSingleScreen(false));
            }
            catch (Exception ex)
            {
                App.EditsArePersonalOrBank = false;
                await HandleExceptionAlert(ex, false);
            }
        }
    }
}
