/*
 * Server result codes kept as strings, so a match needs the exact text. Two lists group some of
 * the codes so callers can check membership.
 */
using System.Collections.Generic;

namespace DraveRel.Utilities
{
    public static class HttpErrorCodes
    {
        public const string NotFoundErr = "404";
        public const string SuccessCode = "200";
        public const string Found = "302";
        public const string FailToViewOffer = "111";
        public const string InterviewSlotFilled = "600";
        public const string JobPositionClosed = "605";
        public const string JobPositionFilled = "-999";
        public const string JobAlreadyHired = "9907";
        public const string DataConflict = "409";
        public const string RemoveAccountPendingActions = "14";
        public const string ShiftsOverlapping = "412";
        public const string ForgotPassInvalidUser = "406";
        public const string PassMismatchEx = "401";
        public const string I9FormServerError = "414";
        public const string CandidateDisabledError = "522";
        public const string OverlappingShiftConflict = "4092";
        public const string AccountLock = "1000";
        public const string InvalidCredentials = "1001";
        /// <summary>
        /// List Contains compares strings ordinally, so "200" matches SuccessCode but " 200" does
        /// not.
        /// </summary>
        public static List<string> ExcludedCodes { get; } = new List<string>()
        {
            SuccessCode,
            Found,
            FailToViewOffer
        };
        /// <summary>
        /// Built once when the type is first used. The getter blocks reassignment, but entries can
        /// still be added or removed, and every caller sees that change.
        /// </summary>
        public static List<string> TracedErrorCodes { get; } = new List<string>()
        {
            JobAlreadyHired,
            JobPositionClosed,
            JobPositionFilled,
            InterviewSlotFilled
        };
    }
}
