using System;

namespace DraveRel.Controllers
{
    public interface ISecureStorageController
    {
        void ClearStorage();
        void SaveCandidateId(string candidateId);
        string GetCandidateId();

        /// <summary>
        /// A start time is stored per timesheet id and meal break id pair.
        /// </summary>
        void SaveMealBreakStartTime(int timeSheetId,int mealBreakId,DateTime startTime);

        /// <summary>
        /// Returns the start time saved for the pair, or DateTime.MinValue when none was saved.
        /// </summary>
        DateTime GetMealBreakStartTime(int timeSheetId, int mealBreakId);
    }
}
