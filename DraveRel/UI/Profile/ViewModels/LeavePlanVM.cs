/*
 * Backs a leave-planning screen: on construction it reads the cached leave plan and offline status
 * from ProfileService, it turns leave and client holiday records into plain date lists for a
 * calendar, and it sends chosen dates or an offline period back through the service.
 * DateSelectChanged and ModeChanged together drive EnableSave, so the save action reflects
 * whichever kind of edit is pending. GetLeavePlan replaces the cached leaveDetails with a fresh
 * fetch, and it should finish before TotalLeaves reads that plan. ResetValues writes the offline
 * state straight into the shared ProfileDetails object without raising property changes.
 */
using System;
using System.Collections.Generic;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace DraveRel.UI.Profile.ViewModels
{
    public class LeavePlanVM : BaseViewModel
    {
        public List<DateTime> clientHolidaysOftheMonth;

        /// <summary>
        /// Month number (1–12) of the local clock at construction; nothing in this class updates it
        /// afterwards.
        /// </summary>
        public int CurrentMonth;
        public LeavePlanDetails leaveDetails;

        List<DateTime> kitkatDaysSelected;
        public List<DateTime> KitkatDaysSelected
        {
            get { return kitkatDaysSelected; }
            set
            {
                if (kitkatDaysSelected != value)
                {
                    kitkatDaysSelected = value;
                }
                // Notifies even when the same list instance is assigned again, so a caller that
                // edits the list in place can reassign it to refresh bindings.
                OnPropertyChanged(nameof(KitkatDaysSelected));
            }
        }

        private bool dateSelectChanged;
        public bool DateSelectChanged
        {
            get
            {
                return dateSelectChanged;
            }
            set
            {
                dateSelectChanged = value;
                // EnableSave follows this flag only while no mode change is pending; for example,
                // with ModeChanged true, setting this to false leaves EnableSave true.
                if (!modeChanged)
                {
                    EnableSave = value;
                }
                OnPropertyChanged(nameof(DateSelectChanged));
            }
        }
        private bool modeChanged;
        public bool ModeChanged
        {
            get
            {
                return modeChanged;
            }
            set
            {
                modeChanged = value;
                // Mirrors the rule in DateSelectChanged: a pending date edit stops this setter
                // from clearing EnableSave.
                if (!dateSelectChanged)
                {
                    EnableSave = value;
                }
                OnPropertyChanged(nameof(ModeChanged));
            }
        }

        private bool enableSave;

        public bool EnableSave
        {
            get { return enableSave; }
            set
            {
                enableSave = value;
                OnPropertyChanged(nameof(EnableSave));
            }
        }

        private bool loadingIndicator;

        public bool LoadingIndicator
        {
            get { return loadingIndicator; }
            set
            {
                loadingIndicator = value;
                OnPropertyChanged(nameof(LoadingIndicator));
            }
        }

        private bool loadingIndicator1;

        public bool LoadingIndicator1
        {
            get { return loadingIndicator1; }
            set
            {
                loadingIndicator1 = value; OnPropertyChanged(nameof(LoadingIndicator1));
            }
        }

        private bool userProfileDetailsUIConfig_IsBulkOfflineVisible;
        public bool UserProfileDetailsUIConfig_IsBulkOfflineVisible
        {
            get
            {
                return userProfileDetailsUIConfig_IsBulkOfflineVisible;
            }
            set
            {
                userProfileDetailsUIConfig_IsBulkOfflineVisible = value;
                OnPropertyChanged(nameof(UserProfileDetailsUIConfig_IsBulkOfflineVisible));

            }
        }

        private bool isOffline;
        public bool IsOffline
        {
            get
            {
                return isOffline;
            }
            set
            {
                // Notifies only on an actual change, unlike most setters in this class.
                if (isOffline != value)
                {
                    isOffline = value;
                    OnPropertyChanged(nameof(IsOffline));
                }
            }
        }

        private string offlineDate;
        public string OfflineDate
        {
            get
            {
                return offlineDate;
            }
            set
            {
                offlineDate = value;
                OnPropertyChanged(nameof(OfflineDate));
            }
        }

        public LeavePlanVM()
        {
            var date = DateTime.Now;
            CurrentMonth = date.Month;
            KitkatDaysSelected = new List<DateTime>();
            leaveDetails = ProfileService.Instance().LeavePlans;
            var dateFormatString = GetDateFormat();
            // Offline details are read only when the profile is already cached; otherwise
            // IsOffline stays false and OfflineDate stays null.
            if (ProfileService.Instance().ProfileDetails != null)
            {
                IsOffline = ProfileService.Instance().ProfileDetails.IsCandidateOffline;
                if (IsOffline)
                {
                    date = ProfileService.Instance().ProfileDetails.OfflineTill.DateTime;
                    // OfflineTill.DateTime drops the offset, so the stored clock time is formatted
                    // as it is, using the country pattern from GetDateFormat.
                    OfflineDate = date.ToString(dateFormatString);
                }
            }
            SetUIBasedOnConfig();
        }


        public async Task GetLeavePlan()
        {
            leaveDetails = await ProfileService.Instance().GetLeavePlan();
        }

        /// <summary>
        /// Takes only each leave's start date, with no year filter; a null list gives an empty
        /// result.
        /// </summary>
        public List<DateTime> DatesOfLeaves(List<LeaveDateDetails> leaves)
        {
            List<DateTime> mylist = new List<DateTime>();
            if (leaves != null)
            {
                foreach (var leave in leaves)
                {
                    mylist.Add(leave.fromDateTime.DateTime);
                }
            }
            return mylist;
        }

        /// <summary>
        /// Keeps only holidays whose year matches the current local year, so a holiday falling next
        /// year is dropped; a null list gives an empty result.
        /// </summary>
        public List<DateTime> DatesOfClientHolidays(List<ClientHolidayDetails> clientHolidays)
        {
            List<DateTime> mylist = new List<DateTime>();
            if (clientHolidays != null)
            {
                foreach (var holiday in clientHolidays)
                {
                    if (DateTimeOffset.Now.Year == holiday.date.Year)
                    {
                        mylist.Add(holiday.date.DateTime);
                    }
                }
            }
            return mylist;
        }

        /// <summary>
        /// Collects the start date of each current-year leave in the cached plan, at most once per
        /// distinct start date; the inner day loop runs only when the end day-of-month is not
        /// before the start day-of-month, so a leave whose end day number is smaller adds nothing.
        /// </summary>
        public List<DateTime> TotalLeaves()
        {
            List<DateTime> Mylist = new List<DateTime>();
            if (leaveDetails.leavePlanDetails != null)
            {
                foreach (var leave in leaveDetails.leavePlanDetails)
                {
                    if (DateTimeOffset.Now.Year == leave.fromDateTime.Year)
                    {
                        for (int i = leave.fromDateTime.Day; i <= leave.toDateTime.Day; i++)
                        {
                            if (!Mylist.Contains(leave.fromDateTime.DateTime))
                            {
                                Mylist.Add(leave.fromDateTime.DateTime);
                            }
                        }
                    }
                }
            }
            return Mylist;
        }

        public async Task<bool> SaveDates(List<DateTime> datesSelected)
        {
            List<DateTimeOffset> Dates = new List<DateTimeOffset>();
            for (int i = 0; i < datesSelected.Count; i++)
            {
                // Date strips the time of day; the DateTimeOffset constructor then applies the
                // local offset unless the value's Kind is Utc.
                DateTimeOffset date = new DateTimeOffset(datesSelected[i].Date);
                Dates.Add(date);
            }
            return await SaveLeaveDates(Dates);
        }

        async Task<bool> SaveLeaveDates(List<DateTimeOffset> datesSelected)
        {
            return await ProfileService.Instance().UpdateLeavePlan(datesSelected);            
        }



        public async Task<bool> GoOffline(bool isOffline, DateTime fromTime, DateTime toDate)
        {
            return await ProfileService.Instance().GoOffline(isOffline, fromTime, toDate);
        }

        /// <summary>
        /// Updates the shared cached profile directly with no property-change notification, so
        /// IsOffline and OfflineDate on this object keep their old values until they are set
        /// separately.
        /// </summary>
        public void ResetValues(bool isOfflineStatus, DateTime toTime)
        {
            ProfileService.Instance().ProfileDetails.IsCandidateOffline = isOfflineStatus;
            ProfileService.Instance().ProfileDetails.OfflineTill = new DateTimeOffset(toTime);


        }

        public string GetDateFormat()
        {
            return DataService.Instance().GetConfigValueForCountry(CountryConfigEnum.UserProfileDetailsUIConfig_DateFormat);
        }
    }
}
