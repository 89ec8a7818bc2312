/*
 * Holds a candidate's weekly shift availability while it is edited and reports whether it differs
 * from what was loaded. GetAvailability must run first: it fills candidateAvailability from the
 * cached profile or the service, and builds candidateAvailabilityCopy as a separate baseline.
 * SetAvailability and ApplyToAll edit candidateAvailability in place, and SetAvailability
 * recomputes IsAvailabilityChanged against the baseline. Week indexes 0 to 6 map to stored day
 * numbers as index plus one, with index 6 wrapping to day 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.Utilities;
using Xamarin.Forms;
using AppLogLevel = DraveRel.Utilities.AppLogLevel;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    public class CandidateAvailabilityViewModel : BaseViewModel
    {
        private IList<Button> selectedWeekButtons;
        /// <summary>
        /// Currently shown day, 0 to 6; GetAvailabilityForSelectedWeek, and through it ApplyToAll,
        /// use it to pick the entry.
        /// </summary>
        private int selectedWeekIndex = 0;
        private IList<BoxView> boxviewlist;
        /// <summary>
        /// The availability being edited. After GetAvailability returns normally it is not null,
        /// because an empty Availability replaces a missing one.
        /// </summary>
        public Availability candidateAvailability;
        /// <summary>
        /// Baseline for change detection, built from new objects and lists so edits to
        /// candidateAvailability leave it unchanged.
        /// </summary>
        public Availability candidateAvailabilityCopy;
        public bool isAvailabilityChanged = false;
        public IList<Button> SelectedWeekButtons
        {
            get { return selectedWeekButtons; }
            set
            {
                selectedWeekButtons = value;
            }
        }
        public int SelectedWeekIndex
        {
            get { return selectedWeekIndex; }
            set
            {
                selectedWeekIndex = value;
            }
        }
        public IList<BoxView> BoxViewList
        {
            get { return boxviewlist; }
            set
            {
                boxviewlist = value;
            }
        }

        /// <summary>
        /// Unlike the other properties, this one raises a change notification, and does so on every
        /// set.
        /// </summary>
        public bool IsAvailabilityChanged
        {
            get { return isAvailabilityChanged; }
            set
            {
                isAvailabilityChanged = value;
                OnPropertyChanged("IsAvailabilityChanged");
            }
        }
        public CandidateAvailabilityViewModel()
        {

        }

        public async Task SaveAvailability()
        {

            await ProfileService.Instance().SaveCandidateAvailability(candidateAvailability);
        }
        public async Task GetAvailability()
        {
            try
            {

                // The availability held in the cached profile is used first; the service is asked
                // only when that is null.
                candidateAvailability = ProfileService.Instance().ProfileDetails.candidateAvailability;
                if (candidateAvailability == null)
                {
                    candidateAvailability = await ProfileService.Instance().GetCandidateAvailability();
                }

                // Each day entry and its shift list are copied into new objects, so the baseline
                // keeps the loaded values. If nothing was loaded, the baseline's list stays empty,
                // which checkChangesinAvailability treats as having no baseline.
                candidateAvailabilityCopy = new Availability();
                candidateAvailabilityCopy.listOfShifts = new List<AvailabilityDetails>();
                if (candidateAvailability != null && candidateAvailability.listOfShifts != null)
                {
                    var list = candidateAvailability.listOfShifts.ToList();
                    foreach (var item in list)
                    {
                        AvailabilityDetails shiftDetail = new AvailabilityDetails();
                        shiftDetail.day = item.day;
                        shiftDetail.shifts = item.shifts.ToList();
                        candidateAvailabilityCopy.listOfShifts.Add(shiftDetail);
                    }
                    candidateAvailabilityCopy.candidateID = candidateAvailability.candidateID;
                }

                // An empty object replaces a missing result so the editing methods have a root
                // object to work on.
                if (candidateAvailability == null)
                {
                    candidateAvailability = new Availability();
                }
            }
            catch (Exception e)
            {
                // Logged here and rethrown so the caller still sees the failure.
                Logger.Log("(Rethrown) CandidateAvailabilityViewModel", e, AppLogLevel.error);
                throw e;
            }
        }

        public void ApplyToAll()
        {

            // With no entry for the selected day, the stored shifts stay as they are, yet the
            // changed flag is still set below.
            var currentAvailability = GetAvailabilityForSelectedWeek();
            if (currentAvailability != null)
            {
                // Replaces every day with seven entries, days 0 to 6, each with its own copy of
                // the shift list, so a later edit to one day does not alter the others.
                candidateAvailability.listOfShifts = new List<AvailabilityDetails>();
                for (int i = 0; i < 7; i++)
                {
                    candidateAvailability.listOfShifts.Add(new AvailabilityDetails() { day = i, shifts = new List<int>(currentAvailability) });
                }
            }

            IsAvailabilityChanged = true;

        }

        public void SetAvailability(int weekIndex, int _availability, bool remove)
        {
            if (candidateAvailability == null)
            {
                candidateAvailability = new Availability();
            }
            if (candidateAvailability.listOfShifts == null)
            {
                candidateAvailability.listOfShifts = new List<AvailabilityDetails>();
            }
            // Day number for weekIndex: 6 becomes 0 and the rest add one, e.g. weekIndex 0 gives
            // day 1. Only the first matching entry is taken.
            var availabilityDetail = candidateAvailability.listOfShifts.Where(x => x.day == (weekIndex == 6 ? 0 : weekIndex + 1)).FirstOrDefault();
            if (availabilityDetail == null)
            {
                availabilityDetail = new AvailabilityDetails();
            }
            if (availabilityDetail.shifts == null)
            {
                availabilityDetail.shifts = new List<int>();
            }

            // The shift is first made present and then removed when remove is true, so remove=true
            // leaves it absent and remove=false leaves it present.
            if (!availabilityDetail.shifts.Contains(_availability))
            {
                availabilityDetail.shifts.Add(_availability);
            }
            if (remove && availabilityDetail.shifts.Contains(_availability))
            {
                availabilityDetail.shifts.Remove(_availability);
            }
            availabilityDetail.day = weekIndex == 6 ? 0 : weekIndex + 1;
            // Removes every entry for this day, including the edited one and any duplicates, then
            // adds back the single edited entry, so this day ends with exactly one entry.
            candidateAvailability.listOfShifts.RemoveAll(x => x.day == (weekIndex == 6 ? 0 : weekIndex + 1));
            candidateAvailability.listOfShifts.Add(availabilityDetail);
            // Uses the real comparison, so undoing an edit clears the flag again.
            IsAvailabilityChanged = checkChangesinAvailability();
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so a caller's changes alter
        /// candidateAvailability directly; null when nothing is stored for the selected day.
        /// </summary>
        public List<int> GetAvailabilityForSelectedWeek()
        {
            if (candidateAvailability != null && candidateAvailability.listOfShifts != null)
            {
                var availableDays = candidateAvailability.listOfShifts.Where(x => x.day == (selectedWeekIndex == 6 ? 0 : selectedWeekIndex + 1)).ToList().FirstOrDefault();
                if (availableDays != null)
                {
                    return availableDays.shifts;
                }
                return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Compares each baseline day with the current entry for the same day, using set
        /// differences in both directions, so order and repeats are ignored. For example, baseline
        /// {1, 2} against current {2, 1} is unchanged, while current {1} leaves {2} in the second
        /// difference and returns true. A current day absent from the baseline counts as a change
        /// only if it has shifts. With an empty or missing baseline, any current day with shifts
        /// counts as a change.
        /// </summary>
        public bool checkChangesinAvailability()
        {
            if ((candidateAvailabilityCopy != null && candidateAvailabilityCopy.listOfShifts != null) && candidateAvailabilityCopy.listOfShifts.Count > 0)
            {
                foreach (var updatedItem in candidateAvailabilityCopy.listOfShifts)
                {
                    foreach (var availableItem in candidateAvailability.listOfShifts)
                    {
                        if (availableItem.day == updatedItem.day)
                        {
                            List<int> difference1 = availableItem.shifts.Except(updatedItem.shifts).ToList();
                            List<int> difference2 = updatedItem.shifts.Except(availableItem.shifts).ToList();
                            if (difference1.Count > 0 || difference2.Count > 0)
                            {
                                return true;
                            }
                        }
                        else if (!candidateAvailabilityCopy.listOfShifts.Any(y => y.day == availableItem.day) && availableItem.shifts.Count > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            else if ((candidateAvailability != null && candidateAvailability.listOfShifts != null) && candidateAvailability.listOfShifts.Count > 0)
            {
                foreach (var updatedItem in candidateAvailability.listOfShifts)
                {
                    if (updatedItem.shifts != null && updatedItem.shifts.Count > 0)
                    {
                        return true;
                    }
                }

            }
            return false;
        }
    }
}
