/*
 * Defines the exception types the services throw, all deriving directly from Exception and adding
 * no behaviour of their own. Thirteen of them have the same pair of constructors: an empty one,
 * and one that passes the server's message to the base class. InvalidRegionException instead holds
 * an untyped payload and sets no message. ErrorNotFromExceptionException has a single constructor
 * that needs both a message and an inner exception.
 */
using System;

namespace Core
{
    // Failures the services report by status code (see ServiceAgent.ValidateResponse). They carry
    // only the server's message; callers tell them apart by type.

    public class CandidateDisabledException : Exception
    {
        /// <summary>
        /// With this constructor, Message falls back to the default text that Exception supplies.
        /// </summary>
        public CandidateDisabledException() { }
        /// <summary>
        /// The text passed here is what callers read back through Message.
        /// </summary>
        public CandidateDisabledException(string message) : base(message) { }
    }

    public class AlreadyHiredForAnotherJobException : Exception
    {
        public AlreadyHiredForAnotherJobException() { }
        public AlreadyHiredForAnotherJobException(string message) : base(message) { }
    }

    public class ShiftsOverlappingException : Exception
    {
        public ShiftsOverlappingException() { }
        public ShiftsOverlappingException(string message) : base(message) { }
    }

    public class PositionAlreadyClosedJobException : Exception
    {
        public PositionAlreadyClosedJobException() { }
        public PositionAlreadyClosedJobException(string message) : base(message) { }
    }

    public class DuplicateHireException : Exception
    {
        public DuplicateHireException() { }
        public DuplicateHireException(string message) : base(message) { }
    }

    public class SlotAlreadyFilledJobException : Exception
    {
        public SlotAlreadyFilledJobException() { }
        public SlotAlreadyFilledJobException(string message) : base(message) { }
    }

    public class AccountLockException : Exception
    {
        public AccountLockException() { }
        public AccountLockException(string message) : base(message) { }
    }

    public class InvalidCredentialsException : Exception
    {
        public InvalidCredentialsException() { }
        public InvalidCredentialsException(string message) : base(message) { }
    }

    public class ForgotPasswordInvalidUserException : Exception
    {
        public ForgotPasswordInvalidUserException() { }
        public ForgotPasswordInvalidUserException(string message) : base(message) { }
    }

    public class DataConflictException : Exception
    {
        public DataConflictException() { }
        public DataConflictException(string message) : base(message) { }
    }

    public class FailedToViewOfferException : Exception
    {
        public FailedToViewOfferException() { }
        public FailedToViewOfferException(string message) : base(message) { }
    }

    public class RemoveAccountPendingActionsException : Exception
    {
        public RemoveAccountPendingActionsException() { }
        public RemoveAccountPendingActionsException(string message) : base(message) { }
    }

    public class OrderCancelOrClosedException : Exception
    {
        public OrderCancelOrClosedException() { }
        public OrderCancelOrClosedException(string message) : base(message) { }
    }

    /// <summary>
    /// The account belongs to another region. CountryDetails holds what the server answered, from
    /// which the caller reads the country whose server it must use.
    /// </summary>
    public class InvalidRegionException : Exception
    {
        public InvalidRegionException() { }
        /// <summary>
        /// No message reaches the base class here, so Message is the Exception default text.
        /// CountryDetails can only be set through this constructor and stays null with the empty
        /// one.
        /// </summary>
        public InvalidRegionException(object countryDetails) { CountryDetails = countryDetails; }
        /// <summary>
        /// It is typed as object, so the caller must cast it to whatever shape the server answer
        /// was parsed into.
        /// </summary>
        public object CountryDetails { get; }
    }

    /// <summary>
    /// Wraps an error that was logged without an exception, so crash tracking gets one.
    /// </summary>
    public class ErrorNotFromExceptionException : Exception
    {
        /// <summary>
        /// This is its only constructor, so it cannot be built without both a message and an inner
        /// exception.
        /// </summary>
        public ErrorNotFromExceptionException(string message, Exception innerException) : base(message, innerException) { }
    }
}
