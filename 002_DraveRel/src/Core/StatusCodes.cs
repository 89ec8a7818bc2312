using DraveRel.Utilities;

namespace Core
{
    /// <summary>
    /// Status codes of the services' responses under the names ServiceAgent checks, taken from
    /// HttpErrorCodes. NotFoundRegion and DuplicateHire have no entry there.
    /// </summary>
    public static class StatusCodes
    {
        public const string SuccessCode = HttpErrorCodes.SuccessCode;
        public const string NotFoundRecord = HttpErrorCodes.NotFoundErr;
        public const string DataConflict = HttpErrorCodes.DataConflict;
        public const string CandidateNotEligible = HttpErrorCodes.CandidateDisabledError;
        public const string ShiftOverlapping = HttpErrorCodes.OverlappingShiftConflict;
        public const string OverlappingShift = HttpErrorCodes.ShiftsOverlapping;
        public const string RemoveAccountPendingActionException = HttpErrorCodes.RemoveAccountPendingActions;
        public const string ForgotPassInvalidUsername = HttpErrorCodes.ForgotPassInvalidUser;
        public const string AlreadyHiredJob = HttpErrorCodes.JobAlreadyHired;
        public const string PositionAlreadyClosedJob = HttpErrorCodes.JobPositionClosed;
        public const string SlotAlreadyFilledJob = HttpErrorCodes.InterviewSlotFilled;
        public const string NotSelectedCandidate = HttpErrorCodes.FailToViewOffer;
        public const string AccountLockedCode = HttpErrorCodes.AccountLock;
        public const string InvalidCredentialsCode = HttpErrorCodes.InvalidCredentials;
        public const string NotFoundRegion = "4041";
        public const string DuplicateHire = "4091";
    }
}
