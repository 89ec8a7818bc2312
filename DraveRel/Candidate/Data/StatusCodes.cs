using DraveRel.Utilities;

namespace DraveRel.Candidate.Data
{
    /// <summary>
    /// The envelope status codes ServiceAgent.ValidateResponse maps to typed exceptions, under the
    /// names it uses; the values are the HttpErrorCodes ones.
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
        // No HttpErrorCodes counterpart: the user belongs to another region's back end.
        public const string NotFoundRegion = "421";
        // No HttpErrorCodes counterpart: the candidate is already hired for this order.
        public const string DuplicateHire = "9908";
    }
}
