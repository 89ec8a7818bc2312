/*
 * Keeps the candidate's profile state in memory and in sync with the server and the local cache,
 * and tears that state down at logout. Most update methods follow one pattern: send a request
 * through profileServiceAgent, then, if it succeeds, mirror the same values into profileDetails or
 * another cached field so the UI sees them without a refetch. Read methods load lazily: they call
 * the server only while the in-memory field is null, then keep reusing the result. Several JSON
 * cache files hold the cross-session copies that GetProfileDetailsCache,
 * GetPaymentPreferenceDataFromCache and UpdateLocalCertificate read and write. LogOut resets all
 * of this state, plus state held by other services, back to empty defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Base;
using Core.Exceptions;
using Core.SQLite.Providers;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using DraveRel.Models;
using DraveRel.Utilities;
using Microsoft.AppCenter;
using Xamarin.Forms;
using static Core.Common;
using static DraveRel.Utilities.Configuration;

namespace DraveRel.Candidate.Business
{
    public partial class ProfileService : IProfileService
    {
        public async Task DeleteI9VerificationFormDocument(string documentId)
        {
            // The request carries only the document id; nothing local is updated, so any cached
            // copy of the I-9 document list is left as it is.
            FormI9DocumentDeleteRequest i9DocumentDeleteRequest = new FormI9DocumentDeleteRequest
            {
                documentId = documentId
            };
            await mediaServiceAgent.DeleteI9VerificationFormDocument(i9DocumentDeleteRequest);
        }
        
        public void UpdateVideoUploadedFlag()
        {
            // Only the in-memory flag changes; nothing is sent or cached here.
            profileDetails.IsVideoPresent = true;
        }
        
        public void SaveDiploma(profileDocuments diplomadoc)
        {
            profileDetails.IsDiplomaPresent = true;
            // The diploma is appended without a duplicate check, so saving the same document twice
            // adds two entries.
            profileDetails.profileDocumentsUrlList.Add(diplomadoc);
        }

        public async Task UpdateLocalCertificate(string certName, int status, string docUrl)
        {
            // Looks up the certificate by DocumentName and takes the first match. When there is no
            // match, a new entry is created whose certName sits only under the "DiplomaCode"
            // attribute, and it is added to the same list that holds diplomas.
            var localCertificate = profileDetails.profileDocumentsUrlList.Where(x => x.DocumentName == certName).FirstOrDefault();
            if (localCertificate == null)
            {
                localCertificate = new profileDocuments();
                localCertificate.DocumentAttributes = new Dictionary<string, string>()
                {
                    { "DiplomaCode", certName }
                };
                profileDetails.profileDocumentsUrlList.Add(localCertificate);
            }
            // Status and Url are set on the entry whether it was found or just created, so calling
            // again with the same name updates it in place.
            localCertificate.Status = status;
            localCertificate.Url = docUrl;

            // The whole document list, diplomas included, is written to "localCerts.json". The
            // list is reached through Instance().ProfileDetails rather than the local field.
            await cacheAgent.SaveDataToCache("localCerts.json", Instance().ProfileDetails.profileDocumentsUrlList);
        }

        public async Task SaveCV(string blobUrl)
        {
            // An empty or null url skips the local update, but the profile is still refetched
            // below.
            if (!string.IsNullOrEmpty(blobUrl))
            {
                profileDetails.IsCVPresent = true;
                // The CV list is replaced, not appended to, so the profile holds at most one CV
                // url after this step.
                profileDetails.profilCvUrls = new List<DocumentUrl>();

                // Get the thumbnail url and original 'Url' and add into profile document urls and assign back.
                string thumbnailUrl = string.Empty;
                DocumentUrl docUrl = new DocumentUrl();
                // The extension is everything from the last '.' on. A url with no '.' gives -1
                // here, and the Substring call then throws.
                int lastIndex = blobUrl.LastIndexOf('.');
                string extension = blobUrl.Substring(lastIndex, blobUrl.Length - lastIndex);
                if (string.Equals(extension, ".jpeg", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".jpg", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".png", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".bmp", StringComparison.OrdinalIgnoreCase))
                {
                    // Image CVs get a thumbnail url beside the original, e.g. "blob/cv.PNG" gives
                    // "blob/cv_thumbnail.PNG" because the comparisons ignore case. Other types,
                    // such as ".pdf", keep an empty ThumbnailUrl.
                    thumbnailUrl = $"{blobUrl.Substring(0, lastIndex)}_thumbnail{extension}";
                }
                docUrl.Url = blobUrl;
                docUrl.ThumbnailUrl = thumbnailUrl;
                // Add the document urls into profile object
                profileDetails.profilCvUrls.Add(docUrl);
            }
            // The refetch replaces profileDetails with the server's object, so the flags set above
            // last only until it succeeds. If the fetch fails with a handled exception, the local
            // changes remain.
            await GetProfileDetails();
        }

        public void RemoveDiploma(profileDocuments diplomadoc)
        {
            // Matches by Url, not by reference, and removes only the first matching entry.
            var diplomadocToRemove = profileDetails.profileDocumentsUrlList.Where(t => t.Url == diplomadoc.Url).FirstOrDefault();

            if (diplomadocToRemove != null)
            {
                profileDetails.profileDocumentsUrlList.Remove(diplomadocToRemove);
            }

            // IsDiplomaPresent is cleared only when the shared list is empty, so certificates
            // added by UpdateLocalCertificate keep the flag set.
            if (profileDetails.profileDocumentsUrlList.Count < 1)
            {
                profileDetails.IsDiplomaPresent = false;
            }
        }

        public void RemoveCV(string localUrl)
        {
            // Matches the CV by its Url. When nothing matches, both the list and IsCVPresent are
            // left unchanged.
            var doc = profileDetails.profilCvUrls.Where(t => t.Url == localUrl).FirstOrDefault();

            if (doc!=null)
            {
                if (profileDetails.profilCvUrls.Contains(doc))
                {
                    profileDetails.profilCvUrls.Remove(doc);
                }

                if (profileDetails.profilCvUrls.Count < 1)
                {
                    profileDetails.IsCVPresent = false;
                }
            }
        }

        public async Task<CandidateProfileDetails> GetProfileDetailsCache()
        {
            try
            {
                // Restores the profile saved in "Profile.json" without calling the server, e.g. at
                // app start.
                profileDetails = await cacheAgent.ReadDataFromCache<CandidateProfileDetails>("Profile.json");
                if (profileDetails != null)
                {
                    // These steps run only when a cached profile exists. They tag AppCenter with
                    // the stored candidate id, load the UI configuration for the candidate's user
                    // type, and rebuild the slide-out menu.
                    AppCenter.SetUserId(Settings.getSettings("candidateId"));
                    UserProfileConfigFrameWork.Instance().UpdateCandidatePayrollTypeDetails(UserProfileDetailsUIConfigProvider.Instance().GetAppUIConfigBasedOnCandidateType(profileDetails.CandidateUserType));
                    UpdateSlideOut();
                }
                
                return profileDetails;
            }
            catch (Exception e)
            {
                // Any failure is logged and null is returned. If the read itself threw,
                // profileDetails keeps whatever value it held before.
                Logger.Log("GetProfileDetailsCache", e);
            }

            return null;
        }

        private void UpdateSlideOut()
        {
            // The hidden-page list is rebuilt from scratch on each call, so pages hidden by an
            // earlier call reappear unless this call adds them again.
            var appHiddenFunctions = new List<ItemPageType>();
            // MyShifts is hidden only when a profile is loaded and IsShiftEnabled is false. With
            // no profile, nothing is hidden.
            if (Instance().ProfileDetails != null && !Instance().ProfileDetails.IsShiftEnabled)
            {
                appHiddenFunctions.Add(ItemPageType.MyShifts);
            }

            // This writes straight into the menu view model's singleton, so it takes effect for
            // whichever menu instance is shown.
            Candidate.UI.DashBoard.ViewModels.SlideOutMenuVM.Instance().PagesToBeHidden = appHiddenFunctions;
        }

        public async Task<bool> GetProfileDetails()
        {
            var candidateId = Settings.getSettings("candidateId");
            try
            {
                var profileRoleCount = 0;
                // Replaces the whole in-memory profile with the server copy, discarding unsaved
                // local edits.
                profileDetails = await profileServiceAgent.GetProfileDetails(candidateId);
                // Counts roles across all categories, skipping null or empty role lists. Two
                // categories with 3 and 2 roles give SelectedRoleCount 5.
                if (profileDetails!=null && profileDetails.roleCategory!=null && profileDetails.roleCategory.Count>0)
                {
                    foreach (var item in profileDetails.roleCategory)
                    {
                        if(item.roleDetails!=null && item.roleDetails.Count>0)
                        {
                            profileRoleCount += item.roleDetails.Count;
                        }
                    }
                }
                SelectedRoleCount = profileRoleCount;

                UpdateSlideOut();
            }
            catch (Exception e)
            {
                // Exact type comparison, so subclasses of these exceptions are rethrown. On a
                // handled exception, profileDetails and SelectedRoleCount keep their previous
                // values and the method still returns true.
                if (e.GetType() == typeof(VersionNotFoundException))
                {
                    // Subscribers to "AppVersionExp" receive the exception message;
                    // "SessionExpired" is sent without a payload.
                    MessagingCenter.Send(this, "AppVersionExp", e.Message);
                }
                else if (e.GetType() == typeof(UnauthorizedAccessException))
                {
                    MessagingCenter.Send(this, "SessionExpired");
                }
                else
                {
                    throw;
                }
            }

            // Runs after the try block, so it also runs after a handled failure, using whatever
            // profile is in memory. It copies the video url into settings only for a logged-in
            // candidate who has a video.
            if (Settings.getSettings("isAlreadyLoggedIn").Equals("1") && profileDetails != null && profileDetails.IsVideoPresent == true)
            {
                Settings.applySettings("VideoUrl", profileDetails.profileVideourl);
                Settings.applySettings("VideoUploadedFlag", "true");
            }

            // Returns true on every path that does not throw.
            return true;
        }

        public void UpdateStatusOfTaxFormsInProfileDetails(string formName, PayrollStatus payrollStatus)
        {
            if (ProfileDetails!=null && ProfileDetails.taxForms != null && ProfileDetails.taxForms.Count() > 0 )
            {
                // Only the first form with a matching name is updated, and only in memory; nothing
                // is sent to the server.
                var taxform = ProfileDetails.taxForms.Where(t => t.formName == formName).FirstOrDefault();
                if(taxform!=null)
                {
                    taxform.status = payrollStatus;
                }
            }
        }
        
        public async Task<List<NotificationSettings>> GetNotificationAlertSettings()
        {
            // Cached after the first successful load. A null response leaves the field null, so
            // the next call asks the server again.
            if (notificationAlertSettings==null)
            {
                notificationAlertSettings =  await profileServiceAgent.GetSettingAlert();    
            }
            
            return notificationAlertSettings;
        }
        
        public async Task SaveNotificationAlertSettings(string settingValue)
        {
            // The server save comes first. If it throws, the local settings are not touched.
            await profileServiceAgent.SaveCandidateSettings(settingValue);
            try
            {
                // Only the first "JobOffer" entry is updated in the cached list. If the list was
                // never loaded, the resulting exception is logged and ignored, and the local cache
                // stays stale until it is reloaded.
                foreach (NotificationSettings item in notificationAlertSettings)
                {
                    if (item.SettingsType.Equals("JobOffer"))
                    {
                        item.SettingsValue = settingValue;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log("Ignored Exception",
                    e);
            }
        }

        public async Task SaveGeoLocationAllowedPreference(string settingValue)
        {
            // When no service agent is set, the preference is silently not saved.
            if(profileServiceAgent!= null)
                await profileServiceAgent.SaveCandidateGeoLocAllowedPreference(settingValue);
        }
        public async Task<bool> UpdateRoleExperienceDetails(List<RoleCollection> RoleExperience)
        {
            CurrencyInfo currencyInfo = DataService.Instance().GetCurrencyInfo();
            var roleExp = new CandidateRoleExperience
            {
                RoleCollection = RoleExperience,
                candidateID = Convert.ToInt32(Settings.getSettings("candidateId"))
            };
            bool status = await profileServiceAgent.UpdateExperienceDetails(roleExp, currencyInfo.code);
            // SelectedRoleCount takes the request's count even when the server reports failure.
            SelectedRoleCount = RoleExperience.Count;
            // Enumerates a copy made by ToList so that categories can be removed from
            // ProfileCategory inside the loop.
            foreach (RoleCategory category in ProfileCategory.ToList())
            {
                // Roles with ExperienceLevelId 0 are dropped, and a category left with no roles is
                // removed entirely.
                category.roleDetails.RemoveAll(r => r.ExperienceLevelId == 0);
                if (category.roleDetails.Count() == 0)
                {
                    ProfileCategory.Remove(category);
                }
            }
            // ProfileDetails.roleCategory is rebuilt from ProfileCategory as fresh objects, so
            // later edits to ProfileCategory do not change the profile. This happens whatever
            // status the server returned.
            ProfileDetails.roleCategory = new List<RoleCategory>();
            if(ProfileCategory!=null && ProfileCategory.Count()>0)
            {
                foreach (RoleCategory roleCategory in ProfileCategory)
                {
                    var role = new RoleCategory();
                    role.categoryName = roleCategory.categoryName;
                    role.roleCategory = roleCategory.roleCategory;
                    role.roleDetails = new List<CandidateRoles>();
                    foreach (var item in roleCategory.roleDetails)
                    {
                        var cadrole = new CandidateRoles();
                        cadrole.HighLightImageUrl = item.HighLightImageUrl;
                        cadrole.ImageUrl = item.ImageUrl;
                        cadrole.MaxAllowedExperienceLevel = item.MaxAllowedExperienceLevel;
                        cadrole.MinAllowedExperienceLevel = item.MinAllowedExperienceLevel;
                        // Every copied role is marked Active, whatever status it had in
                        // ProfileCategory.
                        cadrole.RoleStatus = (int)PreferredRoleStatus.Active;
                        cadrole.RoleID = item.RoleID;
                        cadrole.RoleName = item.RoleName;
                        cadrole.ExperienceLevelId = item.ExperienceLevelId;
                        cadrole.roleExperience = new List<Models.RoleExperience>();
                        foreach (var expItem in item.roleExperience)
                        {
                            Models.RoleExperience exp = new Models.RoleExperience
                            {
                                experienceLevelId = expItem.experienceLevelId,
                                description = expItem.description,
                                name = expItem.name,
                                SelectedExperience = expItem.experienceLevelId
                            };
                            cadrole.roleExperience.Add(exp);
                        }
                        role.roleDetails.Add(cadrole);
                    }
                    ProfileDetails.roleCategory.Add(role);
                }
            }
            return status;
        }
        public async Task<bool> UpdateLanguageDetails(List<LanguageProficiencyModel> updatedLanguagesList)
        {
            var status = await profileServiceAgent.UpdateLanguageDetails(updatedLanguagesList);
            if(status)
            {
                // The caller's list is stored by reference and only after a successful update; on
                // failure the previous languages stay.
                CandidateLanguages = updatedLanguagesList;
            }
            return status;
        }
        public async Task<BankDetails> GetBankDetails()
        {
            // Fetched once and then served from profileDetails until the field is reset.
            if (profileDetails.bankDetailsList == null)
            {
                profileDetails.bankDetailsList = null;
                profileDetails.bankDetailsList = await profileServiceAgent.GetBankAccountDetails();
            }
            return profileDetails.bankDetailsList;
        }
        public async Task<bool> UpdateBankDetails()
        {
            // The request is built from the staged CandidateBankDetails, which must be filled in
            // before this call.
            var reqObj = new BankDetails();
            reqObj.accountHolderName = CandidateBankDetails.accountHolderName;
            reqObj.IBAN = CandidateBankDetails.IBAN;
            reqObj.AHVNumber = CandidateBankDetails.AHVNumber;
            reqObj.civilStatus = CandidateBankDetails.civilStatus;
            reqObj.nationality = CandidateBankDetails.nationality;
            reqObj.EventType = CandidateBankDetails.EventType;
            reqObj.Channel = CandidateBankDetails.Channel;
            reqObj.OtpTransactionReferenceId = CandidateBankDetails.OtpTransactionReferenceId;
            reqObj.candidateId = CandidateBankDetails.candidateId;
            reqObj.expiryDate = CandidateBankDetails.expiryDate;
            reqObj.permit = CandidateBankDetails.permit;
            reqObj.nin = CandidateBankDetails.nin;
            reqObj.sortCode = CandidateBankDetails.sortCode;
            reqObj.roleReferenceNumber = CandidateBankDetails.roleReferenceNumber;
            var status = await profileServiceAgent.UpdateBankAccountDetails(reqObj);
            if (status)
            {
                // A successful update switches the payment preference to DirectDeposit and mirrors
                // the bank fields into profileDetails. EventType, Channel,
                // OtpTransactionReferenceId and candidateId are sent but not copied locally.
                profileDetails.paymentPreference = PaymentPreference.DirectDeposit;
                profileDetails.bankDetailsList = profileDetails.bankDetailsList == null ? new BankDetails() : profileDetails.bankDetailsList;
                profileDetails.bankDetailsList.accountHolderName = CandidateBankDetails.accountHolderName;
                profileDetails.bankDetailsList.IBAN = CandidateBankDetails.IBAN;
                profileDetails.bankDetailsList.AHVNumber = CandidateBankDetails.AHVNumber;
                profileDetails.bankDetailsList.civilStatus = CandidateBankDetails.civilStatus;
                profileDetails.bankDetailsList.nationality = CandidateBankDetails.nationality;
                profileDetails.bankDetailsList.expiryDate = CandidateBankDetails.expiryDate;
                profileDetails.bankDetailsList.permit = CandidateBankDetails.permit;
                profileDetails.bankDetailsList.sortCode = CandidateBankDetails.sortCode;
                profileDetails.bankDetailsList.nin = CandidateBankDetails.nin;
                profileDetails.bankDetailsList.roleReferenceNumber = CandidateBankDetails.roleReferenceNumber;
            }
            return status;
        }

        public async Task<PaymentPreferenceDetails> GetDirectDepositDetails(bool forceUpdate=false)
        {
            // A forced or first call loads fresh data and rewrites the cache file; other calls
            // reload from the file.
            if(forceUpdate || paymentPreferenceDetails==null)
            {
                if (profileDetails.paymentPreference == PaymentPreference.DirectDeposit)
                {
                    paymentPreferenceDetails = await profileServiceAgent.GetDirectDepositDetails();
                }
                else
                {
                    paymentPreferenceDetails = new PaymentPreferenceDetails
                    {
                        paymentPreference = profileDetails.paymentPreference,
                        BankName = String.Empty,
                        RoutingNumber = String.Empty,
                        AccountNumber = String.Empty
                    };
                }
                await cacheAgent.SaveDataToCache("PaymentPreferenceData.json", paymentPreferenceDetails);
            }
            else
            {
                // This path reads the file back into paymentPreferenceDetails, so the in-memory
                // value is replaced by the cached copy.
                await GetPaymentPreferenceDataFromCache();
            }
            return paymentPreferenceDetails;
        }

        public void SaveDirectDepositDetails(PaymentPreferenceDetails _candidateDirectDepositDetails)
        {
            // Stages the details for UpdateDirectDepositDetails, which sends
            // CandidateDirectDepositDetails. The fields are copied, so later edits to the caller's
            // object are not picked up.
            if (CandidateDirectDepositDetails == null)
                CandidateDirectDepositDetails = new PaymentPreferenceDetails();
            CandidateDirectDepositDetails.AccountType = _candidateDirectDepositDetails.AccountType;
            CandidateDirectDepositDetails.BankName = _candidateDirectDepositDetails.BankName;
            CandidateDirectDepositDetails.RoutingNumber = _candidateDirectDepositDetails.RoutingNumber;
            CandidateDirectDepositDetails.AccountNumber = _candidateDirectDepositDetails.AccountNumber;
            CandidateDirectDepositDetails.ESignature = _candidateDirectDepositDetails.ESignature;
            CandidateDirectDepositDetails.paymentPreference = _candidateDirectDepositDetails.paymentPreference;
        }

        public async Task<bool> UpdateDirectDepositDetails()
        {
            var status =  await profileServiceAgent.UpdateDirectDepositDetails(CandidateDirectDepositDetails);
            // On success the memory copy and "PaymentPreferenceData.json" are updated together, so
            // a later non-forced GetDirectDepositDetails reads the new values.
            if(status)
            {
                profileDetails.paymentPreference = CandidateDirectDepositDetails.paymentPreference;
                paymentPreferenceDetails = paymentPreferenceDetails == null ? new PaymentPreferenceDetails() : paymentPreferenceDetails;
                paymentPreferenceDetails.AccountType = CandidateDirectDepositDetails.AccountType;
                paymentPreferenceDetails.AccountNumber = CandidateDirectDepositDetails.AccountNumber;
                paymentPreferenceDetails.BankName = CandidateDirectDepositDetails.BankName;
                paymentPreferenceDetails.RoutingNumber = CandidateDirectDepositDetails.RoutingNumber;
                paymentPreferenceDetails.ESignature = CandidateDirectDepositDetails.ESignature;
                paymentPreferenceDetails.paymentPreference = CandidateDirectDepositDetails.paymentPreference;
                await cacheAgent.SaveDataToCache("PaymentPreferenceData.json", paymentPreferenceDetails);
            }

            return status;
        }

        public async Task<PaymentPreferenceDetails> GetPaymentPreferenceDataFromCache()
        {
            paymentPreferenceDetails = await cacheAgent.ReadDataFromCache<PaymentPreferenceDetails>("PaymentPreferenceData.json");
            return paymentPreferenceDetails;
        }

        public bool GetIdCardSubtypeDocuments(string Subtype)
        {
            // True only when an ID document exists, has at least one page, and its subType equals
            // Subtype exactly, with case counting.
            if (profileDetails.profileIDDocument != null && profileDetails.profileIDDocument.documentPages.Count() > 0 && profileDetails.profileIDDocument.subType.Equals(Subtype))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Calls service agent method to update the personal details
        /// </summary>
        public async Task<bool> UpdatePersonalDetails(DraveRel.Candidate.Models.Channel channel)
        {
            // These fields are written into personalDetails before the request and stay there even
            // if the update fails.
            profileDetails.personalDetails.OtpTransactionReferenceId = ProfileDetails.OtpTransactionReferenceId;
            profileDetails.personalDetails.EventType = numDetails.EventType;
            profileDetails.personalDetails.Channel = channel;
            // The SSN is kept in maskedSSN first. When ValidateMaskedSSN returns 4, the request
            // carries a null SSN, and the kept value is written back to profileDetails.SSN after
            // success. personalDetails.SSN itself stays null.
            var status = ValidateMaskedSSN(profileDetails.personalDetails.SSN);
            var maskedSSN = profileDetails.personalDetails.SSN;

            if(status == 4)
            {
                profileDetails.personalDetails.SSN = null;
            }
            var isProfileUpdateSucceeded =  await profileServiceAgent.UpdatePersonalDetails(profileDetails.personalDetails);
            if (isProfileUpdateSucceeded)
            {
                profileDetails.FirstName = profileDetails.personalDetails.FirstName;
                profileDetails.LastName = profileDetails.personalDetails.LastName;
                profileDetails.MiddleName = profileDetails.personalDetails.MiddleName;
                // Extension and number are joined with no separator, e.g. extension 41 and number
                // "791234567" give "41791234567".
                profileDetails.phoneNumberWithExtension = profileDetails.personalDetails.PhoneExtension.ToString()+ profileDetails.personalDetails.PhoneNumber;
                profileDetails.phoneCode = profileDetails.personalDetails.PhoneExtension;
                profileDetails.phoneNumberWithoutExtension = profileDetails.personalDetails.PhoneNumber;
                // The date is stored as text in the form "yyyy-MM-dd", e.g. "1990-03-07".
                profileDetails.DateOfBirth = profileDetails.personalDetails.DateOfBirth.ToString("yyyy-MM-dd");
                profileDetails.SSN = maskedSSN;
            }
            return isProfileUpdateSucceeded;
        }
        public void UpdatePersonalDetailsObject(CandidatePersonalDetails obj)
        {
            // Stores the caller's object by reference; UpdatePersonalDetails later sends this same
            // object.
            profileDetails.personalDetails = obj;
        }
        public async Task SaveCandidateAvailability(DraveRel.Candidate.Models.Availability availability)
        {
            try
            {
                var availabilityRequest = new AvailabilityRequest();
                availabilityRequest.candidateID = availability.candidateID;
                availabilityRequest.listOfShifts = new List<CandidateShiftDetailRequest>();
                // The server is called only when at least one shift is given. An empty
                // availability is still stored locally and sets both flags.
                if (availability.listOfShifts != null && availability.listOfShifts.Count > 0)
                {
                    foreach (var shift in availability.listOfShifts)
                    {
                        // Each day's shift list is copied into a new List<int>, so the request
                        // does not share lists with the caller's object.
                        availabilityRequest.listOfShifts.Add(new CandidateShiftDetailRequest() { day = shift.day, shifts = new List<int>(shift.shifts) });
                    }
                    await profileServiceAgent.SaveCandidateAvailability(availabilityRequest);
                }
                // Reached only if the request did not throw. The caller's object is stored by
                // reference, and both preference flags are set.
                profileDetails.candidateAvailability = availability;
                profileDetails.IsWorkLocationPresent = true;
                profileDetails.IsAvailabilityPreferencePresent = true;
            }
            catch (Exception e)
            {
                DraveRel.Core.Logger.Log("Rethrown Exception, ProfileService", e);
                throw e;
            }
        }
        public async Task<DraveRel.Candidate.Models.Availability> GetCandidateAvailability()
        {
            try
            {
                // Fetched once and then returned from profileDetails. If the response has no
                // details, the field stays null and the next call asks again.
                if (profileDetails.candidateAvailability == null)
                {
                    int candidateId;
                    // If the setting does not parse, candidateId stays 0 and is sent as is.
                    int.TryParse(Settings.getSettings("candidateId"), out candidateId);
                    var response = await profileServiceAgent.GetCandidateAvailability(candidateId);
                    if (response != null && response.availabilityDetails != null)
                    {
                        profileDetails.candidateAvailability = new DraveRel.Candidate.Models.Availability();
                        profileDetails.candidateAvailability.candidateID = response.availabilityDetails.candidateID;
                        profileDetails.candidateAvailability.listOfShifts = new List<Models.AvailabilityDetails>();
                        foreach (var shift in response.availabilityDetails.listOfShifts)
                        {
                            profileDetails.candidateAvailability.listOfShifts.Add(new DraveRel.Candidate.Models.AvailabilityDetails() { day = shift.day, shifts = new List<int>(shift.shifts) });
                        }
                    }
                }
                return profileDetails.candidateAvailability;
            }
            catch (Exception e)
            {
                DraveRel.Core.Logger.Log("Rethrown Exception, ProfileService", e);
                throw e;
            }
        }

        /// <summary>
        /// Calls service agent method to change the password
        /// </summary>
        public async Task ChangeOldPassword()
        {
            // Sends the ChangePassword model, which must already be filled in by the caller.
            await profileServiceAgent.ChangeOldPassword(ChangePassword);
        }

        public async Task ChangeForgotPassword()
        {
            // Sends ForgottPassword, so ForgotPasswordDetails has to run first to fill it in.
            await profileServiceAgent.ChangeForgotPassword(ForgottPassword);
        }

        /// <summary>
        /// Calls service agent method to validate the Forgot Password required details
        /// </summary>
        /// <param name="email">Email Address</param>
        /// <param name="dob">Date Of Birth</param>
        public async Task<string> ValidateForgotPasswordDetails(string email, string dob)
        {
            // The value returned by the server is kept in ProfileDetails.phoneNumberWithExtension
            // as well as returned.
            ProfileDetails.phoneNumberWithExtension = await profileServiceAgent.ValidateForgotPasswordDetails(email, dob);
            return ProfileDetails.phoneNumberWithExtension;
        }

        public void ForgotPasswordDetails(ForgetPasswordModel forgetpswdDetails)
        {
            ForgottPassword.DateOfBirth = forgetpswdDetails.DateOfBirth;
            ForgottPassword.EmailId = forgetpswdDetails.EmailId;
            ForgottPassword.Password = forgetpswdDetails.Password;
            ForgottPassword.PhoneNumber = forgetpswdDetails.PhoneNumber;
        }

        /// <summary>
        /// Calls API to logout
        /// </summary>
        public async Task LogOut(bool isSoftLogout = false)
        {
            // The server logout runs only for a hard logout of a logged-in user. It must come
            // before ClearCachedDataFromHelper, which calls Settings.ClearAppSettings, and before
            // the request headers are reset.
            if (!isSoftLogout && Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
            {
                await profileServiceAgent.LogOut();
            }
            ClearSelectedJobDetails();
            profileServiceAgent.ClearCachedFiles();
            await ChatService.Instance().ClearChatCache();
            profileServiceAgent.ClearAndSetRestClientHeaders();
            ClearCachedDataFromHelper();
            ClearCachedDataFromConfiguration();
            ClearCachedDataFromKeyChain();
            ClearBusinesObjects();
            DataService.Instance().ClearMasterConsentDocsfromCache();
            DataService.Instance().ClearMasterCompliance();
            JobOfferService.Instance().ClearCandidateJobOffer();
            // Collections are replaced with new empty instances rather than null, so code that
            // reads them after logout sees empty data.
            profileDetails = new CandidateProfileDetails();
            candidateComplianceList = new List<CandidateTags>();
            tempAddressForRegisteration = new DraveRel.Candidate.Models.FormattedAddress();
            ProfileCategory = new List<RoleCategory>();
            WithdrawalReasonsList = new List<WithdrawReason>();
            DeclineReasonsList = new List<WithdrawReason>();
            CandidateShiftCancelReasonList = new List<WithdrawReason>();
            CandidatePassReasonList = new List<WithdrawReason>();
            NotificationTimeList = new List<NotificationDuration>();
            StateLevelDocumentsList = new List<StateLevelDocuments>();
            InterviewQuestionnaireList = new List<InterviewQuestionnaire>();
            SubmitInterviewData = new SubmitInterviewModel();
            surveyQuestionsList = new List<MutipleSurveyQuestions>();
            try
            {
                // A failure while disabling chat is logged and does not stop the remaining
                // cleanup.
                ChatService.DisableChatService();
            }
            catch (Exception ex)
            {
                Logger.Log("Profileservice","Soft logout done" + ex);
            }
            ClearBadge();
            Logger.ClearErrorLog();
            ClearFeedBackCodesOnLogout();
            ClearNewUserDetails();
            ClearEnrollmentSourceSelection();
            // A soft logout only adds a log entry; otherwise both kinds of logout clear the same
            // state.
            if (isSoftLogout)
            {
                Logger.Log("Profileservice", "Soft logout done");
            }
        }

        public async Task RemoveCandidateAccount()
        {
            var candidateId = Settings.getSettings("candidateId");
            await profileServiceAgent.RemoveCandidateAccount(candidateId);
            // A soft logout skips the server logout call, so only local state is cleared after the
            // account removal request.
            await LogOut(true);
        }

        public void ClearBadge()
        {
            try
            {
                // Any exception from the platform badge service is logged and swallowed, so logout
                // continues.
                DependencyService.Get<INotificationDependancy>().ClearNotificationBadge();
            }
            catch (Exception ex)
            {
                DraveRel.Core.Logger.Log("Badgel Clearing ProfileService", ex);
            }
        }

        public void ClearBusinesObjects()
        {
            // Resets state held by other service singletons, including this service's leave plans.
            TimeSheetService.Instance().ClearShiftsObject();
            JobOfferService.Instance().ClearJobOffers();
            DataService.Instance().ClearData();
            ActiveCandidateDashboardService.Instance().ResetDashBoardModels();
            ClearLeavePlans();
        }
        public void ClearLeavePlans()
        {
            // Leave plans are replaced with an empty instance rather than set to null.
            LeavePlans = new LeavePlanDetails();
        }
        public void ClearCachedDataFromHelper()
        {
            Settings.ClearAppSettings();
        }

        public void ClearCachedDataFromConfiguration()
        {
            DraveRel.Utilities.Configuration.ClearConfigurationValue();
        }

        public void ClearChatDataBase()
        {
            // LogOut does not call this, so chat tables survive a logout unless it is called
            // separately.
            Database.Instance().ResetAllChatTable();
        }
    }
}
