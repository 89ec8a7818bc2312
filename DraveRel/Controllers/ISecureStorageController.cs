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
        /// Returns void, so the value read is not handed back to the caller.
        /// </summary>
        void GetMealBreakStartTime(int timeSheetId, int mealBreakId);
    }
}
