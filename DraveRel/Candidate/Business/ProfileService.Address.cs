/*
 * Keeps a candidate's address, leave plan, password deep-link data and role selections in the
 * shared ProfileService state, and passes lookups and updates through profileServiceAgent. Address
 * methods read and write the FormattedAddress on profileDetails, and a separate registration
 * address lives in tempAddressForRegisteration until GenerateMasterContract sends it.
 * ValidateDeepLink or ValidateDeepLinkForgetPassword fills validateDeepLinkModel, which
 * ChangePasswordWithLink later sends, so one of them has to run first. Leave-plan methods try the
 * server and fall back to the "LeavePlanData.json" cache file, and they rewrite that file after a
 * successful update. UpdateRolesList rebuilds ProfileCategory from the input, and
 * DeleteCandidateRole marks a role in that list as removed instead of taking it out.
 */
namespace DraveRel.Candidate.Business
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using DraveRel.Candidate.Data;
    using DraveRel.Candidate.Models;
    using DraveRel.Candidate.ServiceModels;
    using DraveRel.Core;
    using DraveRel.Helpers;
using SuggestionList = DraveRel.Candidate.Models.SuggestionList;

    public partial class ProfileService : IProfileService
    {
        /// <summary>
        /// Replaces the address held on the profile. GetSavedFormattedAddress reads it back from
        /// the same profile object.
        /// </summary>
        public void SaveAddressAndLocation(FormattedAddress address)
        {
            ProfileDetails.FormattedAddress = address;
        }

        public async Task<SuggestionList> GetSuggestionList(string SearchString)
        {
            return await profileServiceAgent.GetSuggestionListQuery(SearchString);
        }

        /// <summary>
        /// Returns the agent's task without awaiting it, so any failure surfaces when the caller
        /// awaits.
        /// </summary>
        public Task<FormattedAddress> GetGoogelPlacesNearbySearchLocation(string searchLoaction, string country)
        {
            return profileServiceAgent.GetPlaceAndLocation(searchLoaction, country);
        }
        /// <summary>
        /// The key is passed to the agent unchanged. This method does not check or store it.
        /// </summary>
        public async Task<FormattedAddress> GetLocation(string address, string key)
        {
            return await profileServiceAgent.GetLocation(address, key);
        }
        public async Task<FormattedAddress> GetAddress(string latLong)
        {
            return await profileServiceAgent.GetAddress(latLong);
        }
        /// <summary>
        /// Builds a new FormattedAddress field by field, so setting properties on the result leaves
        /// the stored address unchanged. When no profile or no address is loaded it returns an
        /// empty object, so callers always get a non-null result.
        /// </summary>
        public FormattedAddress GetSavedFormattedAddress()
        {
            if (profileDetails == null || profileDetails.FormattedAddress == null)
                return new FormattedAddress();
            else
            {
                return new FormattedAddress()
                {
                    City = profileDetails.FormattedAddress.City,
                    Country = profileDetails.FormattedAddress.Country, 
                    CountryCode = profileDetails.FormattedAddress.CountryCode,
                    Latitude = profileDetails.FormattedAddress.Latitude,
                    Line1 = profileDetails.FormattedAddress.Line1,
                    Line2 = profileDetails.FormattedAddress.Line2,
                    Longitude = profileDetails.FormattedAddress.Longitude,
                    placeId = profileDetails.FormattedAddress.placeId,
                    PostCode = profileDetails.FormattedAddress.PostCode,
                    State = profileDetails.FormattedAddress.State,
                    status = profileDetails.FormattedAddress.status,
                    UnFormattedAddress = profileDetails.FormattedAddress.UnFormattedAddress,
                    StateCode = profileDetails.FormattedAddress.StateCode,
                    County = profileDetails.FormattedAddress.County,
                };
            }
        }
        /// <summary>
        /// Sends the edit to the server first, then mirrors it into the loaded profile. The
        /// distance is sent only to the server and is not kept locally.
        /// </summary>
        public async Task<bool> UpdateCandidateAddress(FormattedAddress editAddress, string distance)
        {
            var result = await profileServiceAgent.UpdateCandidateAddress(editAddress, distance);
            // When no profile is loaded, only the server is updated and nothing local changes.
            if (ProfileDetails != null)
            {
                profileDetails.FormattedAddress = editAddress;
                // Runs after the address is replaced, so IsOutsideRegion is read once the new
                // address is in place.
                ProfileDetails.IsOutsideRegion = IsCandidateOutsideRegion;
            }
            return result;
        }
        public async Task<SASUrlModel> GetSASDocumentUrls(DocumentUrlList documentList)
        {
            return await profileServiceAgent.GetSASDocumentUrls(documentList);
        }
        /// <summary>
        /// The email is written to the shared model before the await, so it is recorded even if the
        /// agent call throws. The phone number and candidate id are copied from the response for
        /// ChangePasswordWithLink to send later.
        /// </summary>
        public async Task<ValidateDeepLinkModel> ValidateDeepLink(string email, string token)
        {
            validateDeepLinkModel.EmailId = email;
            var response = await profileServiceAgent.ValidateDeepLink(email, token);
            validateDeepLinkModel.PhoneNumber = response.PhoneNumber;
            validateDeepLinkModel.CandidateId = response.CandidateId;
            return response;
        }
        /// <summary>
        /// Writes the same shared model as ValidateDeepLink, so whichever of the two runs last
        /// decides what ChangePasswordWithLink sends.
        /// </summary>
        public async Task<ValidateDeepLinkModel> ValidateDeepLinkForgetPassword(string email, string token, string pageId)
        {
            validateDeepLinkModel.EmailId = email;
            var response = await profileServiceAgent.ValidateDeepLinkForgetPassword(email, token, pageId);
            validateDeepLinkModel.PhoneNumber = response.PhoneNumber;
            validateDeepLinkModel.CandidateId = response.CandidateId;
            return response;
        }
        public async Task<bool> ValidateReferralDeepLink(string email, string token)
        {
            return await profileServiceAgent.ValidateReferralDeepLink(email, token);
        }

        /// <summary>
        /// Consents are read when the request is sent, not when the link was validated, and are
        /// attached to the model before it goes to the agent.
        /// </summary>
        public async Task ChangePasswordWithLink()
        {
            validateDeepLinkModel.UserConsents = GetUserConsents();
            await profileServiceAgent.ChangeOldPasswordWithLink(validateDeepLinkModel);
        }
        /// <summary>
        /// Returns true when no profile is loaded, when the first name is null or empty, or when
        /// the applied flag is set. For example, a profile with FirstName "" and IsCandidateApplied
        /// false still returns true.
        /// </summary>
        public bool CheckIfCandidateApplied()
        {
            return (profileDetails == null
                || string.IsNullOrEmpty(profileDetails.FirstName)
                || profileDetails.IsCandidateApplied);
        }
        /// <summary>
        /// Does nothing when no profile is loaded, so the flag is only kept on a loaded profile.
        /// </summary>
        public void UpdateCandidateUpdateStatus(bool status)
        {
            if (profileDetails != null)
                profileDetails.IsCandidateApplied = status;
        }
        public async Task<bool> ForgetPasswordGoToDeepLink(string email, string pageid)
        {
            return await profileServiceAgent.ForgetPasswordGoToDeepLink(email, pageid);
        }
        /// <summary>
        /// Asks the server first. A non-null plan is written to the cache and kept in LeavePlans. A
        /// null reply falls back to the cached copy, which can also be null.
        /// </summary>
        public async Task<LeavePlanDetails> GetLeavePlan()
        {
            LeavePlans = await profileServiceAgent.GetLeavePlan();
            if (LeavePlans != null)
            {
                await cacheAgent.SaveDataToCache("LeavePlanData.json", LeavePlans, true);
                return LeavePlans;
            }
            else
            {
                LeavePlans = await GetLeavePlanFromCache();
                return LeavePlans;
            }
        }

        /// <summary>
        /// Any exception while reading the cache is logged at Critical level and turned into null.
        /// GetLeavePlan therefore yields null when both the server and the cache fail.
        /// </summary>
        public async Task<LeavePlanDetails> GetLeavePlanFromCache()
        {
            try
            {
                return await cacheAgent.ReadDataFromCache<LeavePlanDetails>("LeavePlanData.json", true);
            }
            catch (Exception ex) 
            {
                Logger.Log("ProfileService :- GetLeavePlan", ex, Utilities.AppLogLevel.Critical);
                return null;
            };
        }
        /// <summary>
        /// Turns each picked date into one entry that starts at the picked time and ends at the
        /// last tick of that calendar day. For example, 09:00 on a day gives 09:00 to
        /// 23:59:59.9999999 of the same day. An empty list sends a request with no dates.
        /// </summary>
        public async Task<bool> UpdateLeavePlan(List<DateTimeOffset> dateTimes)
        {
            LeavePlanRequest leavePlanRequest = new LeavePlanRequest();
            // The candidate id comes from app settings, not from the loaded profile.
            leavePlanRequest.candidateId = Settings.getSettings("candidateId");
            leavePlanRequest.calendarDates = new List<LeavePlanDate>();
            foreach (var item in dateTimes)
            {
                leavePlanRequest.calendarDates.Add(new LeavePlanDate()
                {
                    fromDateTime = item,
                    toDateTime = item.Date.AddDays(1).AddTicks(-1),
                    isMuted = 0,
                    remarks = string.Empty,
                    status = string.Empty
                });
            }
            // The cache is rewritten only after the server accepts the plan, so a failed update
            // leaves the cached plan as it was.
            var status = await profileServiceAgent.UpdateLeavePlan(leavePlanRequest);
            if (status)
            {
                await SaveLeavePlanToCache(leavePlanRequest);
            }
            return status;
        }
        /// <summary>
        /// Sends a single muted entry that covers the offline span. The offline flag on the profile
        /// is set before the call and restored to its previous value if the server rejects the
        /// request.
        /// </summary>
        public async Task<bool> GoOffline(bool isOffline, DateTime fromtime, DateTime toTime)
        {
            LeavePlanRequest leavePlanRequest = new LeavePlanRequest();
            leavePlanRequest.candidateId = Settings.getSettings("candidateId");
            leavePlanRequest.calendarDates = new List<LeavePlanDate>();
            LeavePlanDate leavePlanDate = new LeavePlanDate();
            // When going back online, both times stay at their default values and only the mute
            // entry is sent.
            if (isOffline)
            {
                leavePlanDate.fromDateTime = fromtime;
                // Rounds the end up to the last tick of its day. For example, 14:30 becomes
                // 23:59:59.9999999 of that day.
                leavePlanDate.toDateTime = toTime.Date.AddDays(1).AddTicks(-1);
            }
            // This entry is sent with isMuted 1, while UpdateLeavePlan entries are sent with 0.
            leavePlanDate.isMuted = 1;
            leavePlanDate.remarks = string.Empty;
            leavePlanDate.status = string.Empty;

            leavePlanRequest.calendarDates.Add(leavePlanDate);
            // Set before the server call, so code that reads the profile during the await already
            // sees the requested state.
            ProfileDetails.IsCandidateOffline = isOffline;
            if (await profileServiceAgent.UpdateLeavePlan(leavePlanRequest))
            {
                // OfflineTill keeps the exact toTime passed in, not the end-of-day value that was
                // sent to the server.
                ProfileDetails.OfflineTill = toTime;
                // The whole profile is written to "Profile.json" only on success, so the cached
                // profile never holds an offline state the server refused.
                await cacheAgent.SaveDataToCache("Profile.json", ProfileDetails, true);
                return true;
            }
            else
            {
                // Restores the opposite of the requested value. This matches the previous state
                // when the caller asked for a change.
                ProfileDetails.IsCandidateOffline = !isOffline;
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the cached plan from the dates just sent. The earlier leave entries are
        /// dropped, not merged, and only the client holidays are carried over.
        /// </summary>
        private async Task SaveLeavePlanToCache(LeavePlanRequest leavePlanRequest)
        {
            if (leavePlanRequest != null)
            {
                LeavePlanDetails leaveplanmodel = new LeavePlanDetails();
                leaveplanmodel.leavePlanDetails = new List<LeaveDateDetails>();
                // Client holidays are read from the LeavePlans of the object returned by
                // Instance(). When that plan is null, the new plan has no holidays.
                if (Instance().LeavePlans != null)
                {
                    leaveplanmodel.clientHolidays = Instance().LeavePlans.clientHolidays;
                }
                foreach (var item in leavePlanRequest.calendarDates)
                { 
                    var leave = new LeaveDateDetails();
                    leave.fromDateTime = item.fromDateTime;
                    leave.toDateTime = item.toDateTime;
                    // The status is left empty because the request carries no server-assigned
                    // status.
                    leave.status = string.Empty;
                    leaveplanmodel.leavePlanDetails.Add(leave);
                }
                // The file is written before LeavePlans is replaced, so the cache and the
                // in-memory plan end up holding the same object.
                await cacheAgent.SaveDataToCache("LeavePlanData.json", leaveplanmodel, true);
                LeavePlans = leaveplanmodel;
            }
        }

        /// <summary>
        /// Sends the current ResetPasswordWithDeepLink model to the agent, which needs its fields
        /// filled in before this call.
        /// </summary>
        public async Task ResetPasswordWithLink()
        {
            await profileServiceAgent.ResetPasswordWithLink(ResetPasswordWithDeepLink);
            ResetPasswordWithDeepLink.EmailId = resetPasswordWithDeepLink.EmailId;
        }
        public async Task<SuggestionList> GetSuggestionListFromLatLong(string SearchLatLong)
        {
            return await profileServiceAgent.GetSuggestionListFromLatitudeLongitude(SearchLatLong);
        }   
        /// <summary>
        /// A null or empty postcode becomes an empty string, and any other value is trimmed. For
        /// example, "  X1 " is sent as "X1".
        /// </summary>
        public async Task<UKAddressAPIAddressModel> GetSuggestionListForUK(string postCode)
        {
            if (string.IsNullOrEmpty(postCode))
                postCode = string.Empty;
            else
                postCode = postCode.Trim();
            return await profileServiceAgent.GetSuggestionListForUK(postCode);
        }
        /// <summary>
        /// Holds the address picked during registration apart from the profile's own address until
        /// GenerateMasterContract sends it.
        /// </summary>
        public void SaveTempAddressForRegisteration(FormattedAddress address)
        {
            tempAddressForRegisteration = address;
        }
        /// <summary>
        /// Returns the stored registration address, or a new empty one so callers never get null.
        /// </summary>
        public FormattedAddress GetTempAddressForRegisteration()
        {
            if (tempAddressForRegisteration != null) return tempAddressForRegisteration;
            else return new FormattedAddress();
        }

        /// <summary>
        /// Needs a loaded profile for the name and email, and uses whatever registration address
        /// was last saved or changed by ResetLatLong.
        /// </summary>
        public async Task GenerateMasterContract()
        {
            await profileServiceAgent.GenerateMasterContract(profileDetails.FirstName, profileDetails.LastName, profileDetails.Email, tempAddressForRegisteration);
        }

        /// <summary>
        /// Clears only the coordinates and keeps the rest of the address. Does nothing when no
        /// registration address is stored.
        /// </summary>
        public void ResetLatLong()
        {
            if (tempAddressForRegisteration != null)
            {
                tempAddressForRegisteration.Latitude = null;
                tempAddressForRegisteration.Longitude = null;
            }
        }

        /// <summary>
        /// Compares trimmed text with ordinal, case-sensitive Equals. " High St" matches "High St
        /// ", but "high st" does not, and a mismatch clears the stored coordinates. An empty stored
        /// Line1 returns false and leaves the coordinates as they are.
        /// </summary>
        public bool CheckifSameStreet(string street)
        {
            if (!string.IsNullOrEmpty(tempAddressForRegisteration.Line1))
            {
                if (tempAddressForRegisteration.Line1.Trim().Equals(street.Trim()))
                {
                    return true;
                }
                else
                {
                    ResetLatLong();
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Works like CheckifSameStreet on the postcode. A trimmed mismatch clears the stored
        /// coordinates, and an empty stored postcode returns false without clearing them.
        /// </summary>
        public bool CheckifSamePostcode(string postcode)
        {
            if (!string.IsNullOrEmpty(tempAddressForRegisteration.PostCode))
            {
                if (tempAddressForRegisteration.PostCode.Trim().Equals(postcode.Trim()))
                {
                    return true;
                }
                else
                {
                    ResetLatLong();
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds ProfileCategory from the given list. The first time a category id appears, a
        /// new RoleCategory is added with its roles. A later entry with the same category id merges
        /// its roles into the stored one. Within a category, a role id seen again updates that
        /// role's stored experience instead of adding a second copy.
        /// </summary>
        public void UpdateRolesList(List<AddCategoryRoleModel> addCatRoleexperience)
        {
            if (ProfileCategory != null)
                ProfileCategory.Clear();
            foreach (var catList in addCatRoleexperience)
            {
                RoleCategory roleCat = new RoleCategory();
                // Categories are matched on the numeric roleCategory id, not on the name.
                if (!ProfileCategory.Exists(p => p.roleCategory == catList.RoleCategory))
                {
                    roleCat.categoryName = catList.CategoryName;
                    roleCat.roleCategory = catList.RoleCategory;
                    // The category is added before its role list is created, but the list is set
                    // on the next line, before the inner loop looks the category up again through
                    // Find.
                    ProfileCategory.Add(roleCat);
                    roleCat.roleDetails = new List<CandidateRoles>();

                    foreach (var role in catList.RoleDetails)
                    {
                        // A role with a null or empty RoleExperience gets experience level 0 and
                        // an empty experience list.
                        bool hasRoleExperience = role.RoleExperience != null && role.RoleExperience.Count > 0;
                        if (!ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails.Exists(p => p.RoleID == role.RoleId))
                        {
                            CandidateRoles candRole = new CandidateRoles();
                            candRole.HighLightImageUrl = role.HighLightImageUrl;
                            candRole.ImageUrl = role.ImageUrl;
                            candRole.MaxAllowedExperienceLevel = role.MaxAllowedExperienceLevel;
                            candRole.MinAllowedExperienceLevel = role.MinAllowedExperienceLevel;
                            candRole.RoleCategory = catList.CategoryName;
                            candRole.RoleID = role.RoleId;
                            candRole.RoleName = role.RoleName;
                            candRole.ExperienceLevelId = hasRoleExperience ? role.RoleExperience[0].ExperienceLevelId : 0;
                            // A RoleStatus of 1 marks the role as active. DeleteCandidateRole
                            // later sets it to 0.
                            candRole.RoleStatus = 1;
                            candRole.roleExperience = new List<RoleExperience>();

                            // Only the first experience entry is copied, because the loop breaks
                            // after one pass. A null RoleExperience skips the loop.
                            if (hasRoleExperience)
                            foreach (var exp in role.RoleExperience)
                            {
                                RoleExperience roleExp = new RoleExperience();
                                roleExp.description = exp.Description;
                                roleExp.experienceLevelId = exp.ExperienceLevelId;
                                roleExp.name = exp.Name;
                                roleExp.SelectedExperience = exp.ExperienceLevelId;
                                candRole.roleExperience.Add(roleExp);
                                break;
                            }
                            roleCat.roleDetails.Add(candRole);
                        }
                        else
                        {
                            // Reached when the same role id appears twice under one category. The
                            // stored role's experience is overwritten with the input's first
                            // experience entry, or with 0 and empty strings when there is none.
                            var roleExperience = ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails.Find(y => y.RoleID == role.RoleId).roleExperience.Find(z => z.experienceLevelId == z.experienceLevelId);
                            roleExperience.SelectedExperience = hasRoleExperience ? role.RoleExperience[0].ExperienceLevelId : 0; 
                            roleExperience.experienceLevelId = hasRoleExperience ? role.RoleExperience[0].ExperienceLevelId : 0;
                            roleExperience.name = hasRoleExperience ? role.RoleExperience[0].Name : string.Empty;
                            roleExperience.description = hasRoleExperience ? role.RoleExperience[0].Description : string.Empty;
                            ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails.Find(x => x.RoleID == role.RoleId).ExperienceLevelId = hasRoleExperience ? role.RoleExperience[0].ExperienceLevelId : 0;
                        }
                    }
                }
                else
                {
                    // For a repeated category, new roles are collected in a throwaway
                    // RoleCategory. Each one is also appended once to the stored category.
                    roleCat.roleDetails = new List<CandidateRoles>();
                    // Roles not yet under the stored category are built the same way as in the
                    // first branch.
                    foreach (var role in catList.RoleDetails)
                    {
                        bool hasRoleExperience = role.RoleExperience != null && role.RoleExperience.Count > 0;
                        if (!ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails.Exists(p => p.RoleID == role.RoleId))
                        {
                            CandidateRoles candRole = new CandidateRoles();
                            candRole.HighLightImageUrl = role.HighLightImageUrl;
                            candRole.ImageUrl = role.ImageUrl;
                            candRole.MaxAllowedExperienceLevel = role.MaxAllowedExperienceLevel;
                            candRole.MinAllowedExperienceLevel = role.MinAllowedExperienceLevel;
                            candRole.RoleCategory = catList.CategoryName;
                            candRole.RoleID = role.RoleId;
                            candRole.RoleName = role.RoleName;
                            candRole.ExperienceLevelId = hasRoleExperience ? role.RoleExperience[0].ExperienceLevelId : 0;
                            candRole.RoleStatus = 1;
                            candRole.roleExperience = new List<RoleExperience>();

                            if (hasRoleExperience)
                            foreach (var exp in role.RoleExperience)
                            {
                                RoleExperience roleExp = new RoleExperience();
                                roleExp.description = exp.Description;
                                roleExp.experienceLevelId = exp.ExperienceLevelId;
                                roleExp.name = exp.Name;
                                roleExp.SelectedExperience = exp.ExperienceLevelId;
                                candRole.roleExperience.Add(roleExp);
                                break;
                            }
                            roleCat.roleDetails.Add(candRole);
                            // Adding the same object to the stored category is what makes the role
                            // part of ProfileCategory.
                            ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails.Add(candRole);
                        }
                        else
                        {
                            if (ProfileCategory != null && ProfileCategory.Count > 0)
                            {
                                if (ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails != null)
                                {
                                    if (ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails.Count > 0)
                                    {
                                        if (ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails.Find(y => y.RoleID == role.RoleId).roleExperience != null)
                                        {
                                            if (ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails.Find(z => z.RoleID == role.RoleId).roleExperience.Count > 0)
                                            {
                                                foreach (var exp in ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails.Find(y => y.RoleID == role.RoleId).roleExperience)
                                                {
                                                    var roleExperience = ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails.Find(y => y.RoleID == role.RoleId).roleExperience.Find(z => z.experienceLevelId == exp.experienceLevelId);
                                                    // Stored experience entries are only overwritten
                                                    // when the input role has experience, so a role sent
                                                    // with no experience keeps its current level.
                                                    if (role.RoleExperience != null && role.RoleExperience.Count > 0)
                                                    {
                                                        roleExperience.SelectedExperience = hasRoleExperience ? role.RoleExperience[0].ExperienceLevelId : 0;
                                                        roleExperience.experienceLevelId = hasRoleExperience ? role.RoleExperience[0].ExperienceLevelId : 0;
                                                        roleExperience.name = hasRoleExperience ? role.RoleExperience[0].Name : string.Empty;
                                                        roleExperience.description = hasRoleExperience ? role.RoleExperience[0].Description : string.Empty;
                                                        ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails.Find(y => y.RoleID == role.RoleId).ExperienceLevelId = hasRoleExperience ? role.RoleExperience[0].ExperienceLevelId : 0;
                                                    }
                                                }
                                                // Sets the role back to active, which undoes an
                                                // earlier DeleteCandidateRole. This only runs when
                                                // the stored role has at least one experience entry.
                                                ProfileCategory.Find(x => x.roleCategory == catList.RoleCategory).roleDetails.Find(y => y.RoleID == role.RoleId).RoleStatus = 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the role as removed by setting RoleStatus to 0 and zeroing its experience values,
        /// so it stays in ProfileCategory. The category, the role and the experience entry must all
        /// exist, because each Find result is used directly and a null would throw.
        /// </summary>
        public void DeleteCandidateRole(int catId, int RoleId, int roleExperienceId)
        {
            ProfileCategory.Find(t => t.roleCategory == catId).
                roleDetails.Find(f => f.RoleID == RoleId).RoleStatus = 0;
            // The experience entry is found by experienceLevelId, so SelectedExperience has to be
            // cleared before that id is zeroed. Once the id is 0, the next lookup finds the same
            // entry only if roleExperienceId was also 0.
            ProfileCategory.Find(t => t.roleCategory == catId).
                roleDetails.Find(f => f.RoleID == RoleId && f.RoleStatus == 0).
                roleExperience.Find(r => r.experienceLevelId == roleExperienceId).SelectedExperience = 0;
            //2 - Default value should be 0 while deleting
            ProfileCategory.Find(t => t.roleCategory == catId).
                roleDetails.Find(f => f.RoleID == RoleId && f.RoleStatus == 0).
                roleExperience.Find(r => r.experienceLevelId == roleExperienceId).experienceLevelId = 0;
            //3 - Default value should be 0 while deleting
            ProfileCategory.Find(t => t.roleCategory == catId).
                roleDetails.Find(f => f.RoleID == RoleId && f.RoleStatus == 0).ExperienceLevelId = 0;
            //4 - Default value should be 0 while deleting
        }
    }
}
