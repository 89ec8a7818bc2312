/*
 * Wraps Xamarin.Essentials Preferences, storing the candidate id and per-meal-break start times as
 * strings; values go to Preferences, not SecureStorage.
 */
using System;
using System.Globalization;
using Xamarin.Essentials;

namespace DraveRel.Controllers
{
    public class SecureStorageController : ISecureStorageController
    {
        /// <summary>
        /// Clears the storage.
        /// </summary>
        public void ClearStorage()
        {
            // Removes every key in the default preferences, not only the candidate id and
            // meal-break times.
            Preferences.Clear();
        }

        /// <summary>
        /// Get CandidateId from preferences
        /// </summary>
        /// <returns>The candidate identifier.</returns>
        public string GetCandidateId()
        {
            // Returns an empty string when no id was saved.
            return Preferences.Get("candidateId", string.Empty);
        }

        /// <summary>
        /// Save candidate id to preferences.
        /// </summary>
        /// <param name="candidateId">candidate id</param>
        public void SaveCandidateId(string candidateId)
        {
            Preferences.Set("candidateId", candidateId);
        }

        public void SaveMealBreakStartTime(int timeSheetId, int mealBreakId, DateTime startTime)
        {
            // The key holds both ids, e.g. timesheet 12 and break 3 give
            // "mealBreakStartTime_12_3"; the "o" format keeps the DateTime Kind for the read side.
            Preferences.Set($"mealBreakStartTime_{timeSheetId}_{mealBreakId}", startTime.ToString("o", CultureInfo.InvariantCulture));
        }
        public DateTime GetMealBreakStartTime(int timeSheetId, int mealBreakId)
        {
            var startTime = Preferences.Get($"mealBreakStartTime_{timeSheetId}_{mealBreakId}", string.Empty);
            // A missing key gives DateTime.MinValue; RoundtripKind restores Utc, Local or
            // Unspecified from the stored text.
            return string.IsNullOrEmpty(startTime) ? DateTime.MinValue : DateTime.Parse(startTime, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }
    }
}
